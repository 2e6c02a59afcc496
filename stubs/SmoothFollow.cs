// Stand-in for the SmoothFollow script of Unity's Standard Assets (no registry serves it): only the
// distance that GlobeCameraController reads, writes and keeps between minDist and maxDist.
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
	public float distance = 10f;
}

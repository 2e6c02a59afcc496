/*
 * Drives a globe view: each frame it turns mouse drags (in the editor only) or touch drags into a
 * rotation velocity, and pinches, the scroll wheel or keys into zoom through Scale. It then holds
 * the camera's distance from the world origin inside limits, rotates the earth and camera, and
 * decays the velocity. MoveTo hands in a target whose "Main Camera" and "globus_newnew" children
 * the camera and earth glide toward. Start must run first, since it fetches SmoothFollow and fills
 * the lists SetMaterial searches.
 */
using UnityEngine;
using System.Collections.Generic;

public class GlobeCameraController : MonoBehaviour {
	
	public float maxDist;
	public float minDist;
	public float speed;
	public float rotSpeed;
	private float prevDist;
	
	private SmoothFollow fol;
	
	public Transform earth;
	
	/// <summary>
	/// Input is read only once this exceeds ignoreDelay; MoveTo resets it to zero, muting input for
	/// ignoreDelay seconds.
	/// </summary>
	public float ignoreTimer;
	public float ignoreDelay=0.5f;
	
	
	private float scaleTimer;
	public float scaleDelay=0.5f;

	/// <summary>
	/// Reset by any touch or held button; after autoRotationDelay seconds without input the earth
	/// spins slowly on its own.
	/// </summary>
	private float autoRotationTimer;
	public float autoRotationDelay=5;
	
	/// <summary>
	/// A touch ending before this reaches fastTapDelay counts as a tap; a move over 2 pixels adds a
	/// whole fastTapDelay, so any drag disqualifies it.
	/// </summary>
	private float fastTapTimer;
	public float fastTapDelay=0.3f;

	private float loadTimer;
	public float loadDelay=1;
	
	
	public Vector4 q;
	
	public List<GameObject> MapObjs;
	public List<string> MapObjsNames;
	public List<Texture> MapObjMats;
	public List<string> MapObjsMatsNames;
	
	public float materialTimer;
	public float materialDelay=10;
	public Material mat;
	
	private bool isSmoothlyMoving;
	public GameObject earthSave;
	
	/// <summary>
	/// x spins the earth about world Y, y orbits the camera about world X.
	/// </summary>
	public Vector2 currentVelocity;
	private Vector3 lastMousePosition;
	private Vector2 lastTouchPosition;

	public float distance;	
	// Use this for initialization
	void Start () {
		fol=GetComponent<SmoothFollow>();
		
		MapObjs=new List<GameObject>();
		MapObjsNames=new List<string>();
		
		MapObjMats=new List<Texture>();
		
		LoadMapObjects();
		LoadMaterials();
		
		ignoreTimer=ignoreDelay;
		SetMaterial("default");
	}
	
	/// <summary>
	/// Matches by name and assigns the texture at the same index in MapObjMats, so both lists must
	/// stay index-aligned; with duplicate names the last match wins, and no match leaves the
	/// texture as it was.
	/// </summary>
	public void SetMaterial(string matName)
	{
		for(int i=0;i<MapObjsMatsNames.Count;i++)
		{
			if(MapObjsMatsNames[i]==matName)
			{
				mat.SetTexture("_Detail", MapObjMats[i]);
			}
		}
	}
	
	private void LoadMapObjects()
	{
		Object[] objs=Resources.LoadAll("Map_Objects/Continents");
		for(int i=0;i<objs.Length;i++)
		{
			// A non-GameObject asset is added as null, but its name is still added, keeping
			// indices aligned.
			MapObjs.Add(objs[i] as GameObject);
			MapObjsNames.Add(objs[i].name);
		}
	}
	
	private void LoadMaterials()
	{
		Object[] objs=Resources.LoadAll("Map_Objects/Areas");
		for(int i=0;i<objs.Length;i++)
		{
			MapObjMats.Add(objs[i] as Texture);
			MapObjsMatsNames.Add(objs[i].name);
		}
	}
	
	
	// Update is called once per frame
	void Update () 
	{
		if(ignoreTimer>ignoreDelay)
		{
			if(Application.isEditor)
			{
					if(Input.GetMouseButtonDown(0)) 
					{
						lastMousePosition = Input.mousePosition; 
					}
					
					if(Input.GetMouseButton(0))
				    {
                            // Drags within two button widths plus 30 pixels of the left edge while
                            // ObjectChoose is set leave currentVelocity untouched.
                            if(UserInterface.instance.ObjectChoose && Input.mousePosition.x <= UserInterface.instance.defaultButtonSizeX * 2 + 30)
							{
							}
							else
							{
								currentVelocity = Input.mousePosition - lastMousePosition;
								
								// The delta is negated and scaled by screen size, then only its
								// direction is kept: a drag of (10,0) pixels gives (-rotSpeed,0)
								// whatever its speed.
								currentVelocity=new Vector2(-currentVelocity.x/Screen.width*500,-currentVelocity.y/Screen.height*500);
								
								currentVelocity=currentVelocity.normalized*rotSpeed;
								
								lastMousePosition = Input.mousePosition;
							}
					}
					
					Scale(-Input.GetAxis("Mouse ScrollWheel"));
			}
			
			if(Input.touches.Length>=2)
			{
				// Spreading the fingers makes dist more negative, so dist-prevDist is negative and
				// Scale zooms in.
				float dist=-speed*Vector2.Distance(Input.touches[1].position,Input.touches[0].position)/Mathf.Min(Screen.height,Screen.width)*500;
				
				// Zero marks a new pinch (reset when no finger is down), so the first frame only
				// records a baseline.
				if(prevDist==0)
				{
					prevDist=dist;
				}
				
				if(prevDist!=dist)
				{
					Scale((dist-prevDist)*Time.smoothDeltaTime);			
					prevDist=dist;
					
					scaleTimer=0;
				}
			}
			else if(Input.touches.Length==1)
			{
// проверка на touch по кнопке
				if(UserInterface.instance.ObjectChoose && Input.touches[0].position.x<=UserInterface.instance.defaultButtonSizeX*2+30)
				{
					
				}
				else
				{
					currentVelocity=new Vector2(-Input.touches[0].deltaPosition.x/Screen.width*500,-Input.touches[0].deltaPosition.y/Screen.height*500);
				
					currentVelocity=currentVelocity.normalized*rotSpeed;
				}
				
				
				if(Input.touches[0].phase==TouchPhase.Began)
				{
					fastTapTimer = 0;
					lastTouchPosition = Input.touches[0].position;
				}
				else
				{
					if(Input.touches[0].phase == TouchPhase.Moved && Vector2.Distance(lastTouchPosition,Input.touches[0].position) > 2)
					{
						fastTapTimer+=fastTapDelay;						
					}
					fastTapTimer+=Time.smoothDeltaTime;
				}
				
				// Returning here skips the clamping, rotation and decay below for this frame while
				// a tooltip is shown.
				if(UserInterface.instance.showToolTip)
					return;
				if(Input.touches[0].phase == TouchPhase.Ended && fastTapTimer < fastTapDelay )
				{
					Ray ray=Camera.main.ScreenPointToRay(Input.touches[0].position);
					RaycastHit hit = new RaycastHit();	
					if(Physics.Raycast(ray,out hit))
					{
						if(hit.transform.tag=="Map_Marker")
						{
							UserInterface.instance.ShowToolTip(hit.transform.name);
						}
					}
				}
			}
			else if(Input.touches.Length==0)
			{
				prevDist=0;
			}
			
			// Any input cancels MoveTo's glide and restarts the idle timer.
			if(Input.touches.Length!=0 || Input.GetMouseButton(0))
			{
				isSmoothlyMoving=false;
				
				autoRotationTimer=0;
			}
		}
		
		ignoreTimer+=Time.smoothDeltaTime;

		if(Input.GetKey(KeyCode.Y))
		{
			Scale(10f);
		}
		if(Input.GetKey(KeyCode.T))
		{
			Scale(-10f);
		}
		
		distance=Vector3.Distance(Vector3.zero,transform.position);
		
		if(fol.distance>maxDist)
		{
			fol.distance=maxDist;
		}
		
		if(fol.distance<minDist)
		{
			fol.distance=minDist;
		}
		
		// An out-of-range camera is nudged back at 5 units per second; under 50 units it jumps 5
		// units outward each frame.
		if(distance>maxDist)
		{
			transform.Translate(transform.position.normalized*-5*Time.smoothDeltaTime,Space.World);
		}
		
		if(distance<minDist)
		{			
			transform.Translate(transform.position.normalized*5*Time.smoothDeltaTime,Space.World);
		}
		
		if(distance<50)
		{			
			transform.Translate(transform.position.normalized*5,Space.World);
		}
		
		if(isSmoothlyMoving)
		{
			// Lerping by frame time closes only a fraction of the gap each frame, so the glide
			// slows as it nears the target and ends only when input clears isSmoothlyMoving.
			transform.position=Vector3.Lerp(transform.position,earthSave.transform.FindChild("Main Camera").position,Time.smoothDeltaTime);
			transform.rotation=Quaternion.Lerp(transform.rotation,earthSave.transform.FindChild("Main Camera").rotation,Time.smoothDeltaTime);
	
			earth.position=Vector3.Lerp(earth.position,earthSave.transform.FindChild("globus_newnew").position,Time.smoothDeltaTime);
			earth.rotation=Quaternion.Lerp(earth.rotation,earthSave.transform.FindChild("globus_newnew").rotation,Time.smoothDeltaTime);
			
			Camera.main.orthographicSize=Mathf.Lerp(Camera.main.orthographicSize,earthSave.transform.FindChild("Main Camera").camera.orthographicSize,Time.smoothDeltaTime);
		}

		if(autoRotationTimer>autoRotationDelay)
		{
			earth.Rotate(0f,Time.smoothDeltaTime*4,0f,Space.World);
		}
		else
		{
			// Rotation scales with orthographic size, so a zoomed-out view turns faster.
			earth.Rotate(0f,currentVelocity.x*0.01f*Camera.main.orthographicSize,0f,Space.World);
			transform.RotateAround(Vector3.zero,new Vector3(1f,0,0),currentVelocity.y*0.01f*Camera.main.orthographicSize);
		}
		autoRotationTimer+=Time.smoothDeltaTime;
		
		// At 60 fps the velocity loses about 1.7% per frame.
		currentVelocity=Vector2.Lerp(currentVelocity,Vector2.zero,Time.smoothDeltaTime);
		
		// Once past materialDelay after MoveTo, the default texture is reapplied every frame.
		if(materialTimer > materialDelay)
		{
			SetMaterial("default");
		}
		else
		{
			materialTimer += Time.smoothDeltaTime;
		}
	}
	
	
	/// <summary>
	/// Orthographic cameras change size, clamped to 4..100 (98 plus 5 gives 100); otherwise the
	/// follow distance changes and the camera moves along its position vector only while distance
	/// lies within minDist..maxDist.
	/// </summary>
	private void Scale(float val)
	{
		if(Camera.main.isOrthoGraphic)
		{
			Camera.main.orthographicSize+=val;
			
			if(Camera.main.orthographicSize<4)
			{
				Camera.main.orthographicSize=4;
			}
			else if(Camera.main.orthographicSize>100)
			{
				Camera.main.orthographicSize=100;
			}			
		}
		else
		{
			if(val<0 && fol.distance>=minDist)
			{
				fol.distance+=val;
			}
			
			if(val>0 && fol.distance<=maxDist)
			{
				fol.distance+=val;
			}
			
			if(distance>=minDist && distance<=maxDist)
			{
				transform.Translate(transform.position.normalized*val,Space.World);
			}
		}
	}
	
	/// <summary>
	/// Switches the texture by the target's name and restarts the material and input-ignore timers.
	/// </summary>
	public void MoveTo(GameObject target)
	{
		earthSave=target;
		SetMaterial(target.name);
		materialTimer=0;
		ignoreTimer=0;
		
		isSmoothlyMoving=true;
	}
}

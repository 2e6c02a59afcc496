// Stand-in for the Unity engine (not Unity's code): objects, game objects, components and the
// components that the game's scripts and the example's scenes use, written from what they call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private string objectName;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		// Clones a game object, or a component's game object with all its components, into the scene.
		public static Object Instantiate(Object original)
		{
			Component component = original as Component;
			GameObject source = component != null ? component.gameObject : (GameObject)original;
			GameObject clone = source.Clone(null);
			return component != null ? clone.components[source.components.IndexOf(component)] : clone;
		}

		public static Object FindObjectOfType(Type type)
		{
			return Engine.Find<Component>().FirstOrDefault(type.IsInstanceOfType);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		/// <summary>
		/// Any string is accepted as a tag here, unlike Unity, which throws when a tag is set that
		/// the project does not define.
		/// </summary>
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			Engine.scene.Add(this);
		}

		public Transform transform
		{
			get { return (Transform)components[0]; }
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		private Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type needed in required.types)
					if (!components.Any(needed.IsInstanceOfType))
						AddComponent(needed);
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			// as Unity's serializer does, a public list or array that is still null is made empty
			foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				Type list = field.FieldType;
				if (field.GetValue(component) == null && list.IsArray)
					field.SetValue(component, Array.CreateInstance(list.GetElementType(), 0));
				else if (field.GetValue(component) == null && list.IsGenericType && list.GetGenericTypeDefinition() == typeof(List<>))
					field.SetValue(component, Activator.CreateInstance(list));
			}
			components.Add(component);
			if (!Engine.building && component is MonoBehaviour)
				((MonoBehaviour)component).Call("Awake");
			return component;
		}

		internal GameObject Clone(Transform parent)
		{
			GameObject clone = new GameObject(parent == null ? name + "(Clone)" : name) { tag = tag };
			clone.transform.parent = parent;
			clone.transform.localPosition = transform.localPosition;
			clone.transform.localRotation = transform.localRotation;
			foreach (Component component in components.Skip(1))
				clone.components.Add(component.CopyTo(clone));
			foreach (Transform child in transform.children.ToList())
				child.gameObject.Clone(clone.transform);
			if (!Engine.building)
				foreach (MonoBehaviour behaviour in clone.components.OfType<MonoBehaviour>())
					behaviour.Call("Awake");
			return clone;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public string tag
		{
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public Camera camera
		{
			get { return GetComponent<Camera>(); }
		}

		public AudioSource audio
		{
			get { return GetComponent<AudioSource>(); }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal Component CopyTo(GameObject owner)
		{
			// This is a shallow copy, so the clone shares arrays and lists with the original and
			// keeps its started flag: a clone of a behaviour that has started never gets Start
			// here. Unity copies serialized arrays and lists and calls Start on the clone.
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type[] types;

		public RequireComponent(params Type[] types)
		{
			this.types = types;
		}
	}

	public class Behaviour : Component
	{
		public virtual bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		// Awake, Start, Update and OnGUI are the scripts' private methods, called by name.
		internal void Call(string method)
		{
			MethodInfo found = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (found != null)
				found.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public enum Space { World, Self }

	public sealed class Transform : Component
	{
		private Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		internal Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;

		// Keeps the world position and rotation, as Unity does.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public void Translate(Vector3 translation, Space relativeTo)
		{
			position += relativeTo == Space.World ? translation : rotation * translation;
		}

		public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo)
		{
			Quaternion turn = Quaternion.Euler(xAngle, yAngle, zAngle);
			rotation = relativeTo == Space.World ? turn * rotation : rotation * turn;
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion turn = Quaternion.AngleAxis(angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}

		public Transform FindChild(string name)
		{
			return children.FirstOrDefault(child => child.name == name);
		}
	}

	public sealed class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public bool isOrthoGraphic;

		public static Camera main
		{
			get { return Engine.Find<Camera>().FirstOrDefault(camera => camera.enabled && camera.tag == "MainCamera"); }
		}

		// For the orthographic camera: through the screen point, along the camera's forward.
		public Ray ScreenPointToRay(Vector3 position)
		{
			// The ray is built this way whatever isOrthoGraphic holds; a perspective camera in
			// Unity gives rays that spread out from the camera's position.
			float x = (position.x / Screen.width - 0.5f) * 2f * orthographicSize * Screen.width / Screen.height;
			float y = (position.y / Screen.height - 0.5f) * 2f * orthographicSize;
			Quaternion turn = transform.rotation;
			return new Ray(transform.position + turn * new Vector3(x, y, 0f), turn * new Vector3(0f, 0f, 1f));
		}
	}

	public sealed class SphereCollider : Component
	{
		public float radius = 0.5f;
	}

	// Plays its clip for clip.length seconds of unscaled time (for ever when loop); the sound itself is not made.
	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool mute;
		private bool playing;
		private float playedTime;

		public bool isPlaying
		{
			get { return playing; }
		}

		public override bool enabled
		{
			get { return base.enabled; }
			set
			{
				base.enabled = value;
				if (!value)
					Stop();
			}
		}

		public void Play()
		{
			if (!enabled || clip == null)
				return;
			playing = true;
			playedTime = 0f;
			Engine.Tell(name + " plays " + clip.name);
		}

		public void Stop()
		{
			if (!playing)
				return;
			playing = false;
			Engine.Tell(name + " stops " + clip.name);
		}

		internal void Tick()
		{
			if (playing && !loop && (playedTime += Engine.Frame) >= clip.length - 0.0001f)
				Stop();
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			// Nothing is created or played here, unlike Unity, which makes a temporary game object
			// with an AudioSource and destroys it after the clip.
			Engine.Tell(clip.name + " played once");
		}
	}

	public sealed class AudioClip : Object
	{
		public float length;
	}

	public class Texture : Object
	{
	}

	public sealed class Texture2D : Texture
	{
	}

	public sealed class Material : Object
	{
		private readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

		public void SetTexture(string propertyName, Texture texture)
		{
			textures[propertyName] = texture;
		}

		public Texture GetTexture(string propertyName)
		{
			Texture texture;
			textures.TryGetValue(propertyName, out texture);
			return texture;
		}
	}

	public sealed class GUIText : Behaviour
	{
		public string text;
	}
}

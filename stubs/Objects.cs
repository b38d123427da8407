// Stand-in for the Unity engine (UnityEngine): game objects, components, transforms and assets,
// with only the members that the game's scripts and the host call. Not Unity's code.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		static bool Alive(Object o) { return (object)o!=null && !o.destroyed; }
		// As in Unity, a destroyed object is false and equals null.
		public static implicit operator bool(Object o) { return Alive(o); }
		public static bool operator ==(Object a,Object b) { return Alive(a)||Alive(b) ? ReferenceEquals(a,b) : true; }
		public static bool operator !=(Object a,Object b) { return !(a==b); }
		public override bool Equals(object other) { return base.Equals(other); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static T Instantiate<T>(T original) where T : Object { return Instantiate(original,null); }
		public static T Instantiate<T>(T original,Transform parent) where T : Object
		{
			// Instantiate here casts the original to GameObject, so cloning a component throws;
			// Unity's Instantiate accepts any Object.
			return (T)(Object)Engine.Clone((GameObject)(Object)original,parent);
		}
		/// <summary>The game's scripts destroy only components.</summary>
		public static void Destroy(Object obj)
		{
			// Destroy here casts to Component and removes it at once, so a GameObject throws;
			// Unity destroys both, after the current frame's updates.
			Component c=(Component)obj;
			c.gameObject.components.Remove(c);
			c.destroyed=true;
		}
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(System.Type type)
		{
			foreach (GameObject go in Engine.All())
			{
				if (go.activeInHierarchy)
				{
					foreach (Component c in go.components)
					{
						if (type.IsInstanceOfType(c)) return c;
					}
				}
			}
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components=new List<Component>();
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }

		/// <summary>A new object is a root of the loaded scene.</summary>
		public GameObject(string name)
		{
			this.name=name;
			activeSelf=true;
			transform=AddComponent<Transform>();
			Engine.Roots.Add(this);
		}
		public T AddComponent<T>() where T : Component,new()
		{
			T c=new T();
			Attach(c);
			return c;
		}
		internal void Attach(Component c)
		{
			c.gameObject=this;
			components.Add(c);
		}
		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (c is T found) return found;
			}
			return default(T);
		}
		/// <summary>
		/// SetActive here only sets the flag; Unity also sends OnEnable or OnDisable to the
		/// object's scripts.
		/// </summary>
		public void SetActive(bool value) { activeSelf=value; }
		internal bool activeInHierarchy { get { return activeSelf && (transform.parent==null || transform.parent.gameObject.activeInHierarchy); } }
		internal void Kill()
		{
			destroyed=true;
			foreach (Component c in components) c.destroyed=true;
			foreach (Transform t in transform.children) t.gameObject.Kill();
		}
	}

	public class Component : Object
	{
		internal bool started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component
	{
		/// <summary>Calls the named method after that many seconds of scaled game time.</summary>
		public void Invoke(string methodName,float time) { Engine.Invoke(this,methodName,time); }
		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		internal Transform parent;
		internal readonly List<Transform> children=new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale=Vector3.one;
		// Rotation and scale of parents are not applied: positions add up, nothing more.
		public Quaternion rotation=Quaternion.identity;

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public Vector3 position
		{
			get { return parent==null ? localPosition : parent.position+localPosition; }
			set { localPosition=parent==null ? value : value-parent.position; }
		}
		public void SetParent(Transform newParent)
		{
			if (parent!=null) parent.children.Remove(this);
			else Engine.Roots.Remove(gameObject);
			parent=newParent;
			if (parent!=null) parent.children.Add(this);
			else Engine.Roots.Add(gameObject);
		}
		public void Rotate(float xAngle,float yAngle,float zAngle) { rotation=rotation*Quaternion.Euler(xAngle,yAngle,zAngle); }
	}

	public class Camera : Component
	{
		/// <summary>
		/// Camera.main here gives the first active camera; Unity gives one tagged MainCamera.
		/// </summary>
		public static Camera main { get { return FindObjectOfType<Camera>(); } }
	}

	public class Renderer : Component
	{
		public Material sharedMaterial;
		bool instanced;
		/// <summary>The renderer's own copy of its shared material, made on first use.</summary>
		public Material material
		{
			get
			{
				if (!instanced)
				{
					sharedMaterial=new Material { name=sharedMaterial.name+" (Instance)",mainTexture=sharedMaterial.mainTexture };
					instanced=true;
				}
				return sharedMaterial;
			}
		}
	}

	public class Material : Object { public Texture mainTexture; }
	public class Texture : Object { }
	public class Sprite : Object { }

	[System.AttributeUsage(System.AttributeTargets.Field)]
	public class SerializeField : System.Attribute { }
	[System.AttributeUsage(System.AttributeTargets.Field)]
	public class HideInInspector : System.Attribute { }
}

// Stand-in for the Unity engine's player loop and static services (UnityEngine): scenes, frames,
// messages sent by reflection, Invoke, time, application and resources. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The host's side of the engine: it hands in the scene builders and runs the frames.</summary>
	public static class Engine
	{
		public static readonly List<Action> Scenes=new List<Action>();
		public static readonly List<GameObject> Roots=new List<GameObject>();
		public static bool Quit;
		internal static int loadedLevel,pendingLevel=-1;
		internal static readonly Dictionary<string,GameObject> prefabs=new Dictionary<string,GameObject>();
		static float now;
		static readonly List<(MonoBehaviour target,string method,float due)> invokes=new List<(MonoBehaviour,string,float)>();

		/// <summary>Takes an object out of the scene as an asset that Resources.Load finds by name.</summary>
		public static void Prefab(GameObject prefab)
		{
			Roots.Remove(prefab);
			prefabs[prefab.name]=prefab;
		}
		/// <summary>Destroys the loaded scene, builds scene index and sends Awake.</summary>
		public static void LoadScene(int index)
		{
			foreach (GameObject go in Roots) go.Kill();
			Roots.Clear();
			invokes.Clear();
			LeanTween.tweens.Clear();
			loadedLevel=index;
			Console.WriteLine("[scene "+index+" loaded]");
			Scenes[index]();
			foreach (Component c in Components()) Send(c,"Awake");
		}
		/// <summary>One frame: Start where due, the player's input, Update, tweens, Invokes, then a
		/// scene load asked for during the frame.</summary>
		public static void Frame(Action input=null)
		{
			now+=Time.deltaTime;
			foreach (Component c in Components())
			{
				if (!c.started && Live(c))
				{
					c.started=true;
					Send(c,"Start");
				}
			}
			if (input!=null) input();
			foreach (Component c in Components())
			{
				if (c.started && Live(c)) Send(c,"Update");
			}
			LeanTween.Tick();
			foreach (var call in invokes.Where(i => i.due<=now).ToList())
			{
				invokes.Remove(call);
				if (call.target) Send(call.target,call.method);
			}
			if (pendingLevel>=0)
			{
				int level=pendingLevel;
				pendingLevel=-1;
				LoadScene(level);
			}
		}
		internal static void Invoke(MonoBehaviour target,string method,float delay) { invokes.Add((target,method,now+delay)); }

		static bool Live(Component c) { return !c.destroyed && c.gameObject.activeInHierarchy; }
		static void Send(Component c,string message)
		{
			MethodInfo m=c.GetType().GetMethod(message,BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic,null,Type.EmptyTypes,null);
			if (m!=null) m.Invoke(c,null);
		}
		static List<Component> Components() { return All().SelectMany(go => go.components).ToList(); }
		internal static List<GameObject> All()
		{
			List<GameObject> all=new List<GameObject>();
			foreach (GameObject root in Roots.ToList()) Walk(root,all);
			return all;
		}
		static void Walk(GameObject go,List<GameObject> all)
		{
			all.Add(go);
			foreach (Transform t in go.transform.children) Walk(t.gameObject,all);
		}

		/// <summary>Copies an object with its children and components; references into the original
		/// point into the copy. The copy gets Awake at once.</summary>
		internal static GameObject Clone(GameObject original,Transform parent)
		{
			Dictionary<Object,Object> map=new Dictionary<Object,Object>();
			GameObject copy=Copy(original,parent,map);
			copy.name=original.name+"(Clone)";
			foreach (KeyValuePair<Object,Object> pair in map.Where(p => p.Key is Component))
			{
				for (Type t=pair.Key.GetType();t!=typeof(Component);t=t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic|BindingFlags.DeclaredOnly))
					{
						if (f.IsPublic || f.IsDefined(typeof(SerializeField)))
						{
							object value=f.GetValue(pair.Key);
							if (value is Object o && map.ContainsKey(o)) value=map[o];
							f.SetValue(pair.Value,value);
						}
					}
				}
			}
			foreach (Object c in map.Values.Where(v => v is Component)) Send((Component)c,"Awake");
			return copy;
		}
		static GameObject Copy(GameObject original,Transform parent,Dictionary<Object,Object> map)
		{
			GameObject copy=new GameObject(original.name);
			copy.transform.SetParent(parent);
			copy.SetActive(original.activeSelf);
			map[original]=copy;
			map[original.transform]=copy.transform;
			foreach (Component c in original.components.Skip(1))
			{
				Component cc=(Component)Activator.CreateInstance(c.GetType());
				copy.Attach(cc);
				map[c]=cc;
			}
			foreach (Transform child in original.transform.children) Copy(child.gameObject,copy.transform,map);
			return copy;
		}
	}

	public static class Application
	{
		public static int loadedLevel { get { return Engine.loadedLevel; } }
		public static int levelCount { get { return Engine.Scenes.Count; } }
		/// <summary>Loads the scene when the current frame ends.</summary>
		public static void LoadLevel(int index) { Engine.pendingLevel=index; }
		public static void OpenURL(string url) { Console.WriteLine("[OpenURL "+url+"]"); }
		public static void Quit()
		{
			Console.WriteLine("[Quit]");
			Engine.Quit=true;
		}
	}

	public static class Resources
	{
		public static Object Load(string path) { return Engine.prefabs.TryGetValue(path,out GameObject prefab) ? prefab : null; }
	}

	public static class Time
	{
		public static float timeScale=1;
		/// <summary>Frames are 1/60 s of real time.</summary>
		public static float deltaTime { get { return timeScale/60f; } }
	}

	public static class Screen { public static int sleepTimeout; }
	public static class SleepTimeout { public const int NeverSleep=-1; }

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: "+message); }
	}
}

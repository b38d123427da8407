using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: loads the main menu, then takes typed commands, one a line:
/// "Type.Method [arg]" presses a button, "wait S" runs S seconds of frames, "show [name]" prints
/// the scene's active objects.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Engine.LoadScene(1);
		Engine.Frame();
		string line;
		while (!Engine.Quit && (line=Console.ReadLine())!=null)
		{
			try
			{
				Command(line.Trim());
			}
			catch (Exception e)
			{
				Console.WriteLine("Error: "+e.GetBaseException().Message);
			}
		}
		// Unity writes PlayerPrefs when the application quits.
		PlayerPrefs.Save();
	}

	public static void Command(string line)
	{
		string[] words=line.Split(' ',2,StringSplitOptions.RemoveEmptyEntries);
		string arg=words.Length>1 ? words[1] : null;
		if (words.Length==0)
		{
			return;
		}
		if (words[0]=="wait")
		{
			for (int f=(int)(float.Parse(arg,CultureInfo.InvariantCulture)*60);f>0;f--)
			{
				Engine.Frame();
			}
		}
		else if (words[0]=="show")
		{
			foreach (GameObject root in Engine.Roots.ToList())
			{
				Show(root,arg,0);
			}
		}
		else
		{
			Press(words[0],arg);
		}
	}

	/// <summary>Calls the public method on the loaded scene's component of that type, with the
	/// argument as an int, bool or string, during one frame.</summary>
	static void Press(string button,string arg)
	{
		string[] typeMethod=button.Split('.');
		Type type=typeof(MainMenu).Assembly.GetType(typeMethod[0]);
		UnityEngine.Object target=type==null || typeMethod.Length!=2 ? null : UnityEngine.Object.FindObjectOfType(type);
		MethodInfo method=target ? type.GetMethods().FirstOrDefault(m => m.Name==typeMethod[1] && m.GetParameters().Length==(arg==null ? 0 : 1)) : null;
		if (method==null)
		{
			Console.WriteLine("No button "+button+" here; commands: Type.Method [arg], wait S, show [name]");
			return;
		}
		object[] args=arg==null ? null : new[] { Convert.ChangeType(arg,method.GetParameters()[0].ParameterType,CultureInfo.InvariantCulture) };
		Engine.Frame(() => method.Invoke(target,args));
	}

	/// <summary>Prints an active object and its subtree, or only the subtree of the named one.</summary>
	static void Show(GameObject go,string name,int depth)
	{
		if (!go.activeSelf)
		{
			return;
		}
		Transform t=go.transform;
		if (name==null || go.name==name)
		{
			Text text=go.GetComponent<Text>();
			Button button=go.GetComponent<Button>();
			Image image=go.GetComponent<Image>();
			Renderer renderer=go.GetComponent<Renderer>();
			Console.WriteLine(new string(' ',depth*2)+go.name
				+(text ? " text=\""+text.text+"\"" : "")
				+(button ? " interactable="+button.interactable : "")
				+(image && image.sprite ? " sprite="+image.sprite.name : "")
				+(renderer && renderer.sharedMaterial.mainTexture ? " texture="+renderer.sharedMaterial.mainTexture.name : "")
				+(t.localPosition!=new Vector3() ? " position="+t.localPosition : "")
				+(t.localScale!=Vector3.one ? " scale="+t.localScale : "")
				+(t.rotation.w!=1 ? " rotation="+t.rotation : ""));
			name=null;
			depth++;
		}
		for (int c=0;c<t.childCount;c++)
		{
			Show(t.GetChild(c).gameObject,name,depth);
		}
	}
}

// Stand-in for Unity's UI components (UnityEngine.UI), holding only what the game's scripts set;
// nothing is drawn. Not Unity's code.
namespace UnityEngine.UI
{
	public class Button : Component { public bool interactable=true; }
	public class Image : Component { public Sprite sprite; }
	public class Text : Component { public string text; }
}

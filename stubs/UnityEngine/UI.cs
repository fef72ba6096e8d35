// Part of the plain stand-in for the Unity engine: the UI Text.
namespace UnityEngine.UI;

public class Text : Component {
	public string text;
}

// Stand-in for Unity's UI (UnityEngine.UI): the text and image components the game's scripts set.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
	}
}

// Stand-in for Unity's UI (UnityEngine.UI): a label's string and an image's colour, which is all
// that the game sets. There is no renderer here; host/ prints what they show.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Color color = Color.white;
	}
}

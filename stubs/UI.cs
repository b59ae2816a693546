// Stand-in for Unity's UI components (UnityEngine.UI): only the members the game's scripts call.
// Nothing is drawn.
namespace UnityEngine.UI
{
	public class Image : Behaviour {
	}

	public class Text : Behaviour {
		public string text = "";
	}
}

// Stand-in for Unity's UI (UnityEngine.UI): Image, Text, Button, Slider and CanvasScaler hold
// what the scripts set; nothing is drawn.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Color color = Color.white;
		public Sprite sprite;
		public float fillAmount = 1f;
	}

	public class Text : Behaviour
	{
		public string text = string.Empty;
		public Color color = Color.white;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}

	public class Slider : Behaviour { }

	public class CanvasScaler : Behaviour
	{
		public Vector2 referenceResolution = new Vector2(800, 600);
	}
}

// Stand-in for Unity's UI components: Text, Toggle, Slider and Image hold their values; the host
// prints them, as nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
		public Font font;
	}

	public class Toggle : MonoBehaviour
	{
		public bool isOn;
	}

	public class Slider : MonoBehaviour
	{
		public float value;
	}

	public class Image : MonoBehaviour
	{
		public Color color = new Color (1, 1, 1, 1);
		public Sprite sprite;
	}
}

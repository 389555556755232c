// Stand-in for TextMeshPro (TMPro): a text component that keeps its text for the start program to show.
namespace TMPro {

	public class TextMeshProUGUI : UnityEngine.Component {
		public string text;
	}
}

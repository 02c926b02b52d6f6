// Stands in for Unity's UI widgets: each keeps its text and draws nothing.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class InputField : Component
	{
		public string text;
	}
}

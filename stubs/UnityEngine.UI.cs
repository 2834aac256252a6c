// Stand-in for Unity's UI (namespace UnityEngine.UI): nothing is drawn; the host reads the values.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Button : Behaviour { }

	/// <summary>The value is a plain float; the scene gives the 0 to 100 range.</summary>
	public class Slider : Behaviour
	{
		public float value;
	}
}

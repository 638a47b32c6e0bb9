// Stand-in for Unity's UI (UnityEngine.UI): the text and image components that the scripts set.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		float fill = 1;

		/// <summary>
		/// Kept in 0..1, as in Unity.
		/// </summary>
		public float fillAmount {
			get { return fill; }
			set { fill = System.Math.Max (0, System.Math.Min (1, value)); }
		}
	}
}

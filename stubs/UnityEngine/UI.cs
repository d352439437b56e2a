// Stand-in of the Unity engine (not Unity itself): the UI components and the event system that
// the game's scripts read. They keep their state; nothing is drawn.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public enum Origin360 { Bottom, Right, Top, Left }
		public Sprite sprite;
		public Color color = Color.white;
		public float fillAmount = 1;
		public int fillOrigin;
		public bool fillClockwise = true;
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Slider : Behaviour
	{
		float current;
		/// <summary>Kept within 0..1, as the engine keeps a slider of that range.</summary>
		public float value { get { return current; } set { current = Mathf.Clamp01(value); } }
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : Behaviour
	{
		/// <summary>The event system of the scene, if it has one.</summary>
		public static EventSystem current { get { return Object.FindObjectOfType<EventSystem>(); } }
		/// <summary>The object of the last button pressed; a tap on nothing clears it.</summary>
		public GameObject currentSelectedGameObject;
	}
}

namespace UnityEngine.SocialPlatforms
{
	/// <summary>Named by a script's using directive; nothing of it is called.</summary>
	internal static class Placeholder { }
}

// Stand-in for ControlFreak2, the touch input package, which can't be had here: its touch button, and
// CF2Input handing on to the engine stand-in's input state.
namespace ControlFreak2
{
	public class TouchButton : UnityEngine.MonoBehaviour {}

	public static class CF2Input {
		public static float GetAxis(string name) { return UnityEngine.Input.GetAxis(name); }
		public static float GetAxisRaw(string name) { return UnityEngine.Input.GetAxis(name); }
		public static bool GetButton(string name) { return UnityEngine.Input.GetButton(name); }
	}
}

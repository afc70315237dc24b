// Stand-in for the EasyTouch plug-in: the touch screen. The host raises a swipe with
// EasyTouch.RaiseSwipe(type): On_SwipeStart, On_Swipe, then On_SwipeEnd, each with a Gesture.
public static class EasyTouch
{
	public enum SwipeType { None, Left, Right, Up, Down }

	public delegate void SwipeStartHandler(Gesture gesture);
	public delegate void SwipeHandler(Gesture gesture);
	public delegate void SwipeEndHandler(Gesture gesture);

	public static event SwipeStartHandler On_SwipeStart;
	public static event SwipeHandler On_Swipe;
	public static event SwipeEndHandler On_SwipeEnd;

	internal static void ResetStandIn() { On_SwipeStart = null; On_Swipe = null; On_SwipeEnd = null; }

	/// <summary>Host hook: one finger swipes the screen in the given direction.</summary>
	public static void RaiseSwipe(SwipeType type)
	{
		Gesture gesture = new Gesture { fingerIndex = 0, swipe = type, deltaTime = UnityEngine.Time.deltaTime };
		if (On_SwipeStart != null) On_SwipeStart(gesture);
		if (On_Swipe != null) On_Swipe(gesture);
		if (On_SwipeEnd != null) On_SwipeEnd(gesture);
	}
}

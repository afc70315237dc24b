// Stand-in for the EasyTouch plug-in's Gesture: what a touch gesture reports to its handlers.
public class Gesture
{
	public int fingerIndex;
	public EasyTouch.SwipeType swipe;
	public float deltaTime;
}

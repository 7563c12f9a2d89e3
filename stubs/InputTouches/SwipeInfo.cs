// Stands in for the gesture package's SwipeInfo: the direction of a swipe.
public class SwipeInfo {

	public float angle;

}

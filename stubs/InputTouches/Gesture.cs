// Stands in for the touch-gesture package's Gesture events; the host raises them for its swipe and tap commands.
public delegate void SwipeHandler(SwipeInfo sw);
public delegate void MultiTapHandler(Tap tap);

public class Gesture {

	public static event SwipeHandler onSwipeE;
	public static event MultiTapHandler onMultiTapE;

	//angle in degrees: 0 right, 90 up, 180 left, 270 down
	public static void Swipe (float angle) {
		if (onSwipeE != null) onSwipeE(new SwipeInfo { angle = angle });
	}

	//A new start of the host: the last game's listeners are gone
	public static void Reset () {
		onSwipeE = null;
		onMultiTapE = null;
	}

	public static void MultiTap (int count) {
		if (onMultiTapE != null) onMultiTapE(new Tap { count = count });
	}

}

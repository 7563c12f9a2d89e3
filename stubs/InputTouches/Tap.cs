// Stands in for the gesture package's Tap: a tap of one or more touches in a row.
public class Tap {

	public int count;

}

// Stands in for the publisher SDK's listener: the offer wall's payment event, raised only when a test calls GetFreeGoldSuccess.
public class FacadeListener {

	public static event System.Action<int> GetFreeGoldSuccessEvent;

	public static void GetFreeGoldSuccess (int gold) {
		if (GetFreeGoldSuccessEvent != null) GetFreeGoldSuccessEvent(gold);
	}

	//A new start of the host: the last game's listeners are gone
	public static void Reset () {
		GetFreeGoldSuccessEvent = null;
	}

}

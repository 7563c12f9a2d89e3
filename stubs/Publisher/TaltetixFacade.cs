// Stands in for the publisher SDK's offer-wall and sign-in facade: opens nothing, signs nobody in, pays nothing; each request goes to HualeFacade.requests.
public class TaltetixFacade {

	public static readonly TaltetixFacade Instance = new TaltetixFacade();

	public void ShowFreeCoin () {
		HualeFacade.requests.Add("ShowFreeCoin");
	}

	public void ShowAchievements () {
		HualeFacade.requests.Add("ShowAchievements");
	}

	public void ShowAllLeaderBoards () {
		HualeFacade.requests.Add("ShowAllLeaderBoards");
	}

	public void ShowMoreGame (bool show) {
		HualeFacade.requests.Add("ShowMoreGame " + show);
	}

	public void UnlockAchievement (string id) {
		HualeFacade.requests.Add("UnlockAchievement " + id);
	}

}

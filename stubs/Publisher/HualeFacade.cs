// Stands in for the publisher SDK's ad facade: shows no ad, only writes each request to requests.
using System.Collections.Generic;

public class HualeFacade {

	public static readonly HualeFacade Instance = new HualeFacade();

	//Every request made of either facade, one line each, oldest first
	public static List<string> requests = new List<string>();

	public void ShowAd (AD_MODE mode, AD_POS pos) {
		requests.Add("ShowAd " + mode + " " + pos);
	}

	public void CloseBanner () {
		requests.Add("CloseBanner");
	}

	public void Toast (string text, bool isLong) {
		requests.Add("Toast " + text);
	}

}

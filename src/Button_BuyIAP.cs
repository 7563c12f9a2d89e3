/*
 * Routes a click through BuyIAP to TaltetixFacade.Instance.ShowFreeCoin.
 */
using UnityEngine;

public class Button_BuyIAP : MonoBehaviour
{
	private void OnClick()
	{
		BuyIAP();
	}
	
	private void BuyIAP()
	{
		TaltetixFacade.Instance.ShowFreeCoin();
	}
}

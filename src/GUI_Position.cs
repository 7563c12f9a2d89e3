using UnityEngine;
using System.Collections.Generic;

public partial class GUI_Position : MonoBehaviour
{
	/// <summary>
	/// Public so it can be set in the Unity Inspector; other elements are positioned against this
	/// transform.
	/// </summary>
	public Transform viewCam;

	#region encode
	/// <summary>
	/// Static, so one set of maps is shared by every instance; each stays null until assigned.
	/// </summary>
	private static Dictionary<string,int> switchMap0;
	private static Dictionary<string,int> switchMap1;
	private static Dictionary<string,int> switchMap2;
	private static Dictionary<string,int> switchMap3;
	private static Dictionary<string,int> switchMap4;
	private static Dictionary<string,int> switchMap5;
	private static Dictionary<string,int> switchMap6;
	#endregion

}

/*
 * Sets the NimusStaggerBack clip on this object's Animation to a quarter speed when it starts.
 */
using UnityEngine;

public class StaggerSpeed: MonoBehaviour
{
	private void Start()
	{
		animation["NimusStaggerBack"].speed=0.25f;
	}
}

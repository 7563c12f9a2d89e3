/*
 * Unity component holding one Transform reference, exposed in the Inspector, with no behaviour.
 */
using UnityEngine;

public class GUI_Position : MonoBehaviour
{
	public Transform viewCam;

}

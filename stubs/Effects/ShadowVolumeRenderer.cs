// Stands in for the shadow volume effect: draws nothing; the game only switches it on and off.
using UnityEngine;

public class ShadowVolumeRenderer : MonoBehaviour {
}

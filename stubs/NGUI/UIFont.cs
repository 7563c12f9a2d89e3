// Stands in for NGUI's UIFont: a font asset, loaded blank from Resources.
using UnityEngine;

public class UIFont : Object {
}

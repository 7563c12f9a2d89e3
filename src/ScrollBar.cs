/*
 * Keeps an NGUI scrollbar's handle in step with this object's local y position each frame. It uses
 * hard-coded bands chosen for the panel the object sits in. The panel is identified once at Start
 * by the grandparent's name. Each panel's case buckets y into discrete scrollValue steps, so the
 * handle moves in jumps rather than continuously.
 */
using UnityEngine;

public class ScrollBar : MonoBehaviour
{
	public UIScrollBar scrollBar;

	private float range;

	private string ui;

	private void Start()
	{
		// Requires a parent and a grandparent at Start. Because the name is read only once, later
		// reparenting does not change which bands are used.
		ui = base.transform.parent.transform.parent.name;
	}

	private void Update()
	{
		// Each case is a chain of independent if statements, but the bands are disjoint, so at
		// most one of them assigns. A panel name with no case leaves scrollValue untouched.
		switch (ui)
		{
		case "UI_Abilities":
			if (!UIManager.instance.is1136x640)
			{
				// y is divided by 2830, or by 2700 on the 1136x640 layout, and then cut into bands
				// about 0.066 wide. For example, y = 2600 gives 0.919 and a scrollValue of 0.8
				// here.
				range = base.transform.localPosition.y / 2830f;
				if (range >= 0.934f)
				{
					scrollBar.scrollValue = 1f;
				}
				if (range >= 0.868f && range < 0.934f)
				{
					scrollBar.scrollValue = 0.8f;
				}
				if (range >= 0.802f && range < 0.868f)
				{
					scrollBar.scrollValue = 0.6f;
				}
				if (range >= 0.736f && range < 0.802f)
				{
					scrollBar.scrollValue = 0.4f;
				}
				if (range >= 0.663f && range < 0.736f)
				{
					scrollBar.scrollValue = 0.2f;
				}
				if (range < 0.663f)
				{
					scrollBar.scrollValue = 0f;
				}
			}
			else
			{
				// With this divisor the same y = 2600 gives 0.963, which clears 0.934 and yields
				// 1.
				range = base.transform.localPosition.y / 2700f;
				if (range >= 0.934f)
				{
					scrollBar.scrollValue = 1f;
				}
				if (range >= 0.868f && range < 0.934f)
				{
					scrollBar.scrollValue = 0.8f;
				}
				if (range >= 0.802f && range < 0.868f)
				{
					scrollBar.scrollValue = 0.6f;
				}
				if (range >= 0.736f && range < 0.802f)
				{
					scrollBar.scrollValue = 0.4f;
				}
				if (range >= 0.663f && range < 0.736f)
				{
					scrollBar.scrollValue = 0.2f;
				}
				if (range < 0.663f)
				{
					scrollBar.scrollValue = 0f;
				}
			}
			break;
		case "UI_Challenges":
			// Raw y is used here: 17 bands of 184 units run from 1988 to 5116, each 0.055 higher
			// than the one below. For example, y = 3000 falls in 2908–3092 and gives 0.34.
			// Anything below 1988 gives 0, and anything from 5116 up gives 1.
			range = base.transform.localPosition.y;
			if (range >= 5116f)
			{
				scrollBar.scrollValue = 1f;
			}
			if (range >= 4932f && range < 5116f)
			{
				scrollBar.scrollValue = 0.945f;
			}
			if (range >= 4748f && range < 4932f)
			{
				scrollBar.scrollValue = 0.89f;
			}
			if (range >= 4564f && range < 4748f)
			{
				scrollBar.scrollValue = 0.835f;
			}
			if (range >= 4380f && range < 4564f)
			{
				scrollBar.scrollValue = 0.78f;
			}
			if (range >= 4196f && range < 4380f)
			{
				scrollBar.scrollValue = 0.725f;
			}
			if (range >= 4012f && range < 4196f)
			{
				scrollBar.scrollValue = 0.67f;
			}
			if (range >= 3828f && range < 4012f)
			{
				scrollBar.scrollValue = 0.615f;
			}
			if (range >= 3644f && range < 3828f)
			{
				scrollBar.scrollValue = 0.56f;
			}
			if (range >= 3460f && range < 3644f)
			{
				scrollBar.scrollValue = 0.505f;
			}
			if (range >= 3276f && range < 3460f)
			{
				scrollBar.scrollValue = 0.45f;
			}
			if (range >= 3092f && range < 3276f)
			{
				scrollBar.scrollValue = 0.395f;
			}
			if (range >= 2908f && range < 3092f)
			{
				scrollBar.scrollValue = 0.34f;
			}
			if (range >= 2724f && range < 2908f)
			{
				scrollBar.scrollValue = 0.285f;
			}
			if (range >= 2540f && range < 2724f)
			{
				scrollBar.scrollValue = 0.23f;
			}
			if (range >= 2356f && range < 2540f)
			{
				scrollBar.scrollValue = 0.175f;
			}
			if (range >= 2172f && range < 2356f)
			{
				scrollBar.scrollValue = 0.12f;
			}
			if (range >= 1988f && range < 2172f)
			{
				scrollBar.scrollValue = 0.065f;
			}
			if (range < 1988f)
			{
				scrollBar.scrollValue = 0f;
			}
			break;
		case "UI_Store":
			// storeAssets[0] is checked first, so it wins when both lists are active; if neither
			// is active, the scrollbar keeps its last value. This list uses 19 bands of 150 units
			// from 1950 to 4800, each 0.05 higher, so y = 3000 gives 0.4.
			if (UIManager.instance.storeAssets[0].gameObject.activeSelf)
			{
				range = base.transform.localPosition.y;
				if (range >= 4800f)
				{
					scrollBar.scrollValue = 1f;
				}
				if (range >= 4650f && range < 4800f)
				{
					scrollBar.scrollValue = 0.95f;
				}
				if (range >= 4500f && range < 4650f)
				{
					scrollBar.scrollValue = 0.9f;
				}
				if (range >= 4350f && range < 4500f)
				{
					scrollBar.scrollValue = 0.85f;
				}
				if (range >= 4200f && range < 4350f)
				{
					scrollBar.scrollValue = 0.8f;
				}
				if (range >= 4050f && range < 4200f)
				{
					scrollBar.scrollValue = 0.75f;
				}
				if (range >= 3900f && range < 4050f)
				{
					scrollBar.scrollValue = 0.7f;
				}
				if (range >= 3750f && range < 3900f)
				{
					scrollBar.scrollValue = 0.65f;
				}
				if (range >= 3600f && range < 3750f)
				{
					scrollBar.scrollValue = 0.6f;
				}
				if (range >= 3450f && range < 3600f)
				{
					scrollBar.scrollValue = 0.55f;
				}
				if (range >= 3300f && range < 3450f)
				{
					scrollBar.scrollValue = 0.5f;
				}
				if (range >= 3150f && range < 3300f)
				{
					scrollBar.scrollValue = 0.45f;
				}
				if (range >= 3000f && range < 3150f)
				{
					scrollBar.scrollValue = 0.4f;
				}
				if (range >= 2850f && range < 3000f)
				{
					scrollBar.scrollValue = 0.35f;
				}
				if (range >= 2700f && range < 2850f)
				{
					scrollBar.scrollValue = 0.3f;
				}
				if (range >= 2550f && range < 2700f)
				{
					scrollBar.scrollValue = 0.25f;
				}
				if (range >= 2400f && range < 2550f)
				{
					scrollBar.scrollValue = 0.2f;
				}
				if (range >= 2250f && range < 2400f)
				{
					scrollBar.scrollValue = 0.15f;
				}
				if (range >= 2100f && range < 2250f)
				{
					scrollBar.scrollValue = 0.1f;
				}
				if (range >= 1950f && range < 2100f)
				{
					scrollBar.scrollValue = 0.05f;
				}
				if (range < 1950f)
				{
					scrollBar.scrollValue = 0f;
				}
			}
			else if (UIManager.instance.storeAssets[1].gameObject.activeSelf)
			{
				// This list uses four 50-unit bands from 4250 to 4450, each 0.2 higher. For
				// example, y = 4320 falls in 4300–4350 and gives 0.4.
				range = base.transform.localPosition.y;
				if (range >= 4450f)
				{
					scrollBar.scrollValue = 1f;
				}
				if (range >= 4400f && range < 4450f)
				{
					scrollBar.scrollValue = 0.8f;
				}
				if (range >= 4350f && range < 4400f)
				{
					scrollBar.scrollValue = 0.6f;
				}
				if (range >= 4300f && range < 4350f)
				{
					scrollBar.scrollValue = 0.4f;
				}
				if (range >= 4250f && range < 4300f)
				{
					scrollBar.scrollValue = 0.2f;
				}
				if (range < 4250f)
				{
					scrollBar.scrollValue = 0f;
				}
			}
			break;
		}
	}
}

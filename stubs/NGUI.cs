// Stand-ins for the NGUI widgets the scripts use (a UI plug-in that can't be had here): they keep their
// values and draw nothing. UICamera delivers the host's taps as NGUI would.
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public string spriteName;
}

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;
}

public class UISlider : MonoBehaviour
{
	public float sliderValue = 1f;
}

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
}

public class UICamera : MonoBehaviour
{
	/// <summary>The object the pointer is over, set by the host.</summary>
	public static GameObject hoveredObject;

	public static bool IsHighlighted(GameObject go) { return hoveredObject != null && hoveredObject == go; }

	/// <summary>An NGUI click on the object; a disabled button takes none.</summary>
	public static void Click(GameObject go)
	{
		UIButton button = go.GetComponent<UIButton>();
		if (button != null && !button.isEnabled) return;
		go.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
	}
}

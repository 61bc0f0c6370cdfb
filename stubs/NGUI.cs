// Stand-in for NGUI, the menu toolkit: the label, sprite and input widgets the scripts read and write,
// and UICamera.lastHit, the collider of the last clicked widget.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
	public Font trueTypeFont;
	public FontStyle fontStyle;
}

public class UISprite : MonoBehaviour
{
	public float fillAmount = 1;
}

public class UIInput : MonoBehaviour
{
	public string text = "";
}

public class UICamera : MonoBehaviour
{
	public static RaycastHit lastHit;
}

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This attribute lets Update run in the editor too, so the font swap happens as soon as the
/// component is enabled there.
/// </summary>
[ExecuteInEditMode]
public class ChangeFont : MonoBehaviour
{
    public Transform changeFontRoot;

    public Font newFont;

    /// <summary>
    /// Running total of changed labels; it is never reset, so it keeps counting across later
    /// passes.
    /// </summary>
    int count = 0;

    public bool ugui = true;
    // Update is called once per frame
    void Update()
    {
        //开始查找
        this.enabled = false;
        // Update disables the component before the pass, so each enable runs exactly one pass.
        changeFont();
    }

    void changeFont()
    {
        // The flag picks which label type the whole tree is searched for; only one kind changes
        // per pass.
        if (ugui)
        {
            findUguiFontText(changeFontRoot);
        }
        else
        {
            findNguiFontText(changeFontRoot);
        }
    }

    void findUguiFontText(Transform trans)
    {
        // A null root ends the walk, and without a font nothing changes.
        if (trans == null || newFont == null)
            return;
        Text label = trans.GetComponent<Text>();
        if (label != null)
        {

            label.font = newFont;
            label.fontStyle = FontStyle.Normal;
            count++;
            Debug.LogError("fuck " + count);
        }
        // Children are walked depth-first after their parent, covering the whole hierarchy under
        // the root.
        for (int i = 0, imax = trans.childCount; i < imax; ++i)
        {
            findUguiFontText(trans.GetChild(i));
        }
    }

    void findNguiFontText(Transform trans)
    {
        if (trans == null || newFont == null)
            return;
        UILabel label = trans.GetComponent<UILabel>();
        if (label != null)
        {
            
            label.trueTypeFont = newFont;
            label.fontStyle = FontStyle.Normal;
            count++;
            Debug.LogError("fuck " + count);
        }
        for (int i = 0, imax = trans.childCount; i < imax; ++i)
        {
            findNguiFontText(trans.GetChild(i));
        }
    }
}

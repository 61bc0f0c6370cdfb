using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A screen or dialog. The back key goes to the newest shown one that keeps the show list.
/// </summary>
public class BaseUI : MonoBehaviour
{
	static readonly List<BaseUI> showList = new List<BaseUI>();
	static int backFrame = -1;

	public bool addShowList = true;

	public virtual void Show()
	{
		gameObject.SetActive(true);
		showList.Remove(this);
		if (addShowList)
		{
			showList.Add(this);
		}
	}

	public virtual void Hide()
	{
		gameObject.SetActive(false);
		showList.Remove(this);
	}

	public void OnBackCommand()
	{
		_OnBackCommand();
	}

	protected virtual void _OnBackCommand()
	{
		Hide();
	}

	void Update()
	{
		// A dialog shown without Show, as OverDlg is, joins the list on its first frame.
		if (addShowList && !showList.Contains(this))
		{
			showList.Add(this);
		}
		// One press reaches one dialog, even when it shows another in the same frame.
		if (Input.GetKeyDown(KeyCode.Escape) && backFrame != Time.frameCount && showList.FindLast(u => u && u.gameObject.activeInHierarchy) == this)
		{
			backFrame = Time.frameCount;
			OnBackCommand();
		}
	}
}

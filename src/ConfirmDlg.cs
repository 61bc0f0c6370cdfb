using UnityEngine;
using IceEngine.Patterns;
using GameCommon;

/// <summary>
/// A popup with confirmBtn and cancelBtn; both hide it unless a subclass does otherwise.
/// </summary>
public class ConfirmDlg : BasePopupUI
{
	/// <summary>
	/// Shows the popup over the screen that asked for it.
	/// </summary>
	public void ShowOn(GameObject sender)
	{
		Show();
	}

	protected virtual void OnConfirm()
	{
		Hide();
	}

	protected virtual void OnCancel()
	{
		Hide();
	}

	public virtual void OnBtnClick()
	{
		Facade.Instance.SendNotification(UIMediator.PLAY_SOUND, Global.AU_MAIN.click);
		switch (UICamera.lastHit.collider.gameObject.name)
		{
			case "confirmBtn":
				OnConfirm();
				break;
			case "cancelBtn":
				OnCancel();
				break;
		}
	}

	void OnClick()
	{
		OnBtnClick();
	}
}

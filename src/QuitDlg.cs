/*
 * Quit confirmation popup that routes clicks by collider name: confirm hides it and calls the
 * SDK's Rate, cancel uses the inherited handler, exit quits the application, and more calls the
 * SDK's ShowMore.
 */
using UnityEngine;
using IceEngine.Patterns;

public class QuitDlg : ConfirmDlg{

	
	protected override void OnConfirm ()
	{
		Hide() ;
		RiseSdk.Instance.Rate();

	}

    protected void OnExit()
    {
        Application.Quit();
    }

    public override void OnBtnClick()
    {
        Facade.Instance.SendNotification(UIMediator.PLAY_SOUND, Global.AU_MAIN.click);

        GameObject g = UICamera.lastHit.collider.gameObject;
        switch (g.name)
        {
            case "confirmBtn":
                OnConfirm();
                break;
            case "cancelBtn":
                OnCancel();
                break;
            case "exitBtn":
                OnExit();
                break;
            case "moreBtn":
                RiseSdk.Instance.ShowMore();
                break;
        }
    }
}

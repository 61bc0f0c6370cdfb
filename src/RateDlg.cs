/*
 * Confirmation popup whose confirm step calls the SDK's Rate.
 */
using UnityEngine;

public class RateDlg : ConfirmDlg {


	protected override void OnConfirm ()
	{
		RiseSdk.Instance.Rate();
	}
}

using UnityEngine;

namespace GameCommon
{
	/// <summary>
	/// A popup, shown over the Background next to it.
	/// </summary>
	public class BasePopupUI : BaseUI
	{
		protected GameObject background
		{
			get { return transform.parent.FindChild("Background").gameObject; }
		}

		public override void Show()
		{
			background.SetActive(true);
			base.Show();
		}

		public override void Hide()
		{
			background.SetActive(false);
			base.Hide();
		}
	}
}

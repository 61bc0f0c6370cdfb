using UnityEngine;
using IceEngine.Interfaces;
using IceEngine.Patterns;

namespace GameCommon
{
	/// <summary>
	/// The main menu. Its back key asks to quit.
	/// </summary>
	public class MainMenu : BaseUI
	{
		void OnClick()
		{
			IFacade f = Facade.Instance;
			f.SendNotification(UIMediator.PLAY_SOUND, Global.AU_MAIN.click);
			switch (UICamera.lastHit.collider.gameObject.name)
			{
				case "HelpBtn":
					f.SendNotification(UIMediator.HELP);
					break;
				case "RankBtn":
					Hide();
					f.SendNotification(UIMediator.RANKING);
					break;
				case "StartBtn":
					Hide();
					f.SendNotification(UIMediator.GAME_MENU);
					break;
				case "RateBtn":
					f.SendNotification(UIMediator.UI_RATE, gameObject);
					break;
			}
		}

		protected override void _OnBackCommand()
		{
			Facade.Instance.SendNotification(UIMediator.UI_QUIT_GAME);
		}
	}

	public class HelpDlg : BaseUI
	{
		void OnClick()
		{
			Facade.Instance.SendNotification(UIMediator.PLAY_SOUND, Global.AU_MAIN.click);
			if (UICamera.lastHit.collider.gameObject.name == "backBtn")
			{
				Facade.Instance.SendNotification(UIMediator.HIDE_HELP);
			}
		}
	}

	public class NotEnoughGoldDlg : ConfirmDlg
	{
	}

	/// <summary>
	/// The life-ad popup before a run: going on starts it, cancel stays on car select.
	/// </summary>
	public class AdToolDlg : ConfirmDlg
	{
		protected override void OnConfirm()
		{
			Hide();
			Facade.Instance.SendNotification(UIMediator.START_GAME_AFTER_CHOOSE_CAR);
		}
	}

	/// <summary>
	/// Shown while the next scene loads.
	/// </summary>
	public class Loading : MonoBehaviour
	{
		public void Load(string scene)
		{
			gameObject.SetActive(true);
			Application.LoadLevel(scene);
		}
	}

	/// <summary>
	/// Plays sounds by id: child id holds that sound's AudioSource.
	/// </summary>
	public class IceAudio : MonoBehaviour
	{
		bool soundOff;

		void Awake()
		{
			soundOff = LocalDB.soundOff;
		}

		public bool SoundOff
		{
			get { return soundOff; }
			set
			{
				soundOff = value;
				for (int i = 0; value && i < transform.childCount; i++)
				{
					transform.GetChild(i).GetComponent<AudioSource>().Stop();
				}
			}
		}

		public void Play(int id, bool loop)
		{
			if (soundOff)
			{
				return;
			}
			AudioSource source = transform.GetChild(id).GetComponent<AudioSource>();
			source.loop = loop;
			source.Play();
		}
	}
}

using System.Collections.Generic;
using UnityEngine;
using IceEngine.Interfaces;
using IceEngine.Patterns;
using GameCommon;

/// <summary>
/// Routes the game scene's notifications: sounds, restart (17), resume after the reward video (21)
/// and the way back to the menu scene's car select.
/// </summary>
public class GameMediator : Mediator
{
	IceAudio audio;

	public override void OnRegister()
	{
		audio = FindObjectOfType(typeof(IceAudio)) as IceAudio;
	}

	public override IList<int> ListNotificationInterests()
	{
		return new List<int> { UIMediator.PLAY_SOUND, UIMediator.PLAYLOOPING_SOUND, UIMediator.UI_SOUND_OFF, 17, 21, UIMediator.GAME_MENU, UIMediator.SHOW_MAIN_MENU };
	}

	public override void HandleNotification(INotification notification)
	{
		switch (notification.Name)
		{
		case UIMediator.PLAY_SOUND:
		case UIMediator.PLAYLOOPING_SOUND:
			if (audio != null)
				audio.Play((int)notification.Body, notification.Name == UIMediator.PLAYLOOPING_SOUND);
			break;
		case UIMediator.UI_SOUND_OFF:
			if (audio != null)
				audio.SoundOff = (bool)notification.Body;
			break;
		case 17:
			Application.LoadLevel("Game");
			break;
		case 21:
			Game.Instance.Revive();
			break;
		default:
			// GAME_MENU and SHOW_MAIN_MENU: the menu scene then opens car select.
			GameData.firstLoad = false;
			Application.LoadLevel("Menu");
			break;
		}
	}
}

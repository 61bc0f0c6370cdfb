/*
 * Mediator that owns the menu and popup screens. OnRegister finds each dialog under the tagged
 * BaseUIRoot and PopupUIRoot hierarchies and finds the scene's IceAudio. ListNotificationInterests
 * names the notifications it accepts, and HandleNotification turns each one into a show, hide,
 * sound or SDK call. Other dialogs reach it by sending these integer constants through
 * Facade.Instance.
 */
using UnityEngine;
using System.Collections.Generic;
using IceEngine.Patterns;
using IceEngine.Interfaces;
using GameCommon;

public class UIMediator : Mediator {

	// 13 (hides car select), 17 and 21 are sent by number and stay free here.
	public const int PLAY_SOUND = 1;
	public const int PLAYLOOPING_SOUND = 2;
	public const int SHOW_MAIN_MENU = 3;
	public const int HIDE_MAIN_MENU = 4;
	public const int HELP = 5;
	public const int HIDE_HELP = 6;
	public const int GAME_MENU = 7;
	public const int NOT_ENOUGH_GOLD = 8;
	public const int UI_SOUND_OFF = 9;
	public const int CHANGE_SCENE = 10;
	public const int RANKING = 11;
	public const int UI_LOAD_LOCAL_SCORE = 12;
	public const int UI_QUIT_GAME = 14;
	public const int UI_RATE = 15;
	public const int START_GAME_AFTER_CHOOSE_CAR = 16;
	public const int SHOW_LIFE_AD = 18;
 
	IceAudio audio;
	Loading loading ;
	RankDlg rank;
	SelectCarDlg selectCar;
	HelpDlg help;
    MainMenu main;
	NotEnoughGoldDlg notEnoughGoldDlg;
	QuitDlg quitDlg ;
	RateDlg rateDlg;
	AdToolDlg adDlg;
    /// <summary>
    /// Child paths are fixed. A missing child makes FindChild return null, and the GetComponent
    /// call after it then throws.
    /// </summary>
    public override void  OnRegister()
	{
		Transform t = GameObject.FindGameObjectWithTag("BaseUIRoot").transform ; 
		Transform p = t.FindChild("Camera/Anchor/MainUI");
		
		main = p.FindChild("MainMenu").GetComponent<MainMenu>();
		help = p.FindChild("HelpDlg").GetComponent<HelpDlg>();
		rank = p.FindChild("RankDlg").GetComponent<RankDlg>();
		selectCar = p.FindChild("SelectCarDlg").GetComponent<SelectCarDlg>();

		t = GameObject.FindGameObjectWithTag("PopupUIRoot").transform ;
		p = t.FindChild("Camera/Anchor/Panel") ;
		
		loading = p.FindChild("Loading").GetComponent<Loading>();
	
		quitDlg = p.FindChild("QuitDlg").GetComponent<QuitDlg>();
		
		notEnoughGoldDlg = p.FindChild("NotEnoughGoldDlg").GetComponent<NotEnoughGoldDlg>();
		
		rateDlg = p.FindChild("RateDlg").GetComponent<RateDlg>();
		
		adDlg = p.FindChild("LifeAD").GetComponent<AdToolDlg>();

        // Stays null when the scene has no IceAudio, which is why the sound cases check it.
        audio = FindObjectOfType(typeof(IceAudio)) as IceAudio;
	}
 
	
    /// <summary>
    /// A new list is built on each call. Every case handled in HandleNotification appears in it,
    /// including the bare 13.
    /// </summary>
    public override IList<int> ListNotificationInterests()
	{
		List<int> list = new List<int>();
		list.Add(UIMediator.PLAY_SOUND);
		list.Add(UIMediator.PLAYLOOPING_SOUND);
		list.Add(UIMediator.SHOW_MAIN_MENU);
		list.Add(UIMediator.HIDE_MAIN_MENU);
		list.Add(UIMediator.HELP);
		list.Add(UIMediator.HIDE_HELP);
		list.Add(UIMediator.GAME_MENU);
		list.Add(13);
		list.Add(UIMediator.NOT_ENOUGH_GOLD);
		list.Add(UIMediator.UI_SOUND_OFF);
		list.Add(UIMediator.CHANGE_SCENE);
		list.Add(UIMediator.RANKING);
		list.Add(UIMediator.UI_LOAD_LOCAL_SCORE);
		list.Add(UIMediator.UI_QUIT_GAME);
		list.Add(UIMediator.UI_RATE);
		list.Add(UIMediator.START_GAME_AFTER_CHOOSE_CAR);
        list.Add(UIMediator.SHOW_LIFE_AD);
        return list;
    }
    
	public override void  HandleNotification(INotification notification) 
	{
		// The body type depends on the name: a boxed int sound id, a bool for sound off, a scene
		// name for CHANGE_SCENE, or a GameObject for the two popups.
		object o = notification.Body;
		int name = notification.Name ; 
		switch(name)
		{
		case PLAY_SOUND:  
			if( audio != null)			
				audio.Play((int)o, false);
			break;
		case PLAYLOOPING_SOUND:
			if( audio != null)
				audio.Play( (int)o, true);
			break;
		case SHOW_MAIN_MENU :
			main.Show();
			break;
		case HIDE_MAIN_MENU :
			main.Hide();
			break;
			
		case HELP :
			help.Show();
			break;
		case HIDE_HELP: 
			help.Hide();
			break;
		case GAME_MENU:
			selectCar.Show();
			break;
		case 13:
			selectCar.Hide();
			break;

        case UI_SOUND_OFF:
            if (audio != null)
                audio.SoundOff = (bool)o;
            break;
		case CHANGE_SCENE : 
			// The car screen is hidden and this mediator is removed from the facade before the
			// named scene starts loading.
			selectCar.Hide(); 
            Facade.Instance.RemoveMediator(MediatorName);

            loading.Load(o.ToString());
			break;
			
		case RANKING : 
			rank.Show();
			break;
		case NOT_ENOUGH_GOLD:
			// as yields null for a body that is not a GameObject instead of throwing.
			notEnoughGoldDlg.ShowOn(o as GameObject);
			break;
		case UI_QUIT_GAME:
			RiseSdk.Instance.OnExit();
			break;
		case UI_RATE:
			rateDlg.ShowOn(o as GameObject) ;
			break;
		case START_GAME_AFTER_CHOOSE_CAR:
			selectCar.startRacing();
			break;
        case SHOW_LIFE_AD:
            adDlg.Show();
            break;
		}
		 
	}

    
}

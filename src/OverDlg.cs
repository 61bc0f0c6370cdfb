/*
 * Game-over popup. Show shows an ad, pauses the game, reveals the dialog, turns score gained since
 * the previous Show into gold, and saves. Two panels slide horizontally by tween: the high-score
 * summary and a name-entry form. ShowSubmit and HideSubmit swap them, and Commit stores the
 * entered name and score in the local ranking. Clicks are dispatched by the name of the last hit
 * collider, and HighScore and SubmitScore wrap the panel transforms and refill their labels on
 * activation.
 */
using UnityEngine;
using IceEngine.Interfaces;
using IceEngine.Patterns;
using GameCommon;

public class OverDlg : BasePopupUI
{
    private HighScore high;
    private SubmitScore submit;
    private Transform highScorePanel;
    private Transform overMenuPanel;
    /// <summary>
    /// Score seen at the previous Show, so each Show pays gold only for score gained since then.
    /// </summary>
    private int lastRunScore = 0;

    public override void Show()
    {

        RiseSdk.Instance.ShowAd("passlevel");

        Global.m_gamePause = true;
        this.transform.parent.gameObject.SetActive(true);
        this.transform.gameObject.SetActive(true);
        this.background.SetActive(true);
	
        // Panels and their wrappers are looked up once, on the first Show, and reused after that.
        if (highScorePanel == null)
        {
            highScorePanel = transform.Find("HighScorePanel");
            overMenuPanel = transform.Find("OverMenuPanel");
            high = new HighScore(highScorePanel.Find("HighScore"));
            submit = new SubmitScore(highScorePanel.Find("SubmitScore"));
        
        }

        highScorePanel.gameObject.SetActive(true);
        overMenuPanel.gameObject.SetActive(true);

        // One gold per full 100 points gained: going from 0 to 2350 gives 23. Integer division
        // drops the remainder, and a lower score gives zero or less, which the check below skips.
        int gold = (GameUI.Instance.score - lastRunScore)/100;
        lastRunScore = GameUI.Instance.score;
        if (gold > 0)
        {
            GameUI.Instance.gold += gold;
            LocalDB.gold += gold;
        }

        // The summary slides back in and the form slides out, so the dialog always opens on the
        // summary.
        HideSubmit();
        LocalDB.save();
    }

	public void WatchAdDlgOnConfirm()
	{
        // The dialog is hidden and notification 21 is sent only when the free-revive callback
        // fires.
        Global.getFreeRevive(delegate(int gold)
        {
             Hide( );
             Facade.Instance.SendNotification(21);
        });
    }

    public void WatchAdDlgOnCancel()
    {
        highScorePanel.gameObject.SetActive(true);
        overMenuPanel.gameObject.SetActive(true);
        HideSubmit();
    }

    public override void Hide()
    {
        base.Hide();
	}		

	
	protected override void _OnBackCommand ()
	{
		// Back closes the name form if it is showing, otherwise returns to the main menu.
		if( submit.active){
			HideSubmit();
		}else{
			Facade.Instance.SendNotification(UIMediator.SHOW_MAIN_MENU);
		}
	}
	
	public bool IsShow()
	{
		return gameObject &&gameObject.activeSelf;
	}
	
	 
	#region COMMANDS
	
	void OnClick()
	{
		IFacade f = Facade.Instance  ;
		f.SendNotification(UIMediator.PLAY_SOUND, Global.AU_MAIN.click);
		
		// The pressed button is identified by the object name of the last collider hit.
		GameObject g = UICamera.lastHit.collider.gameObject ;
		switch(g.name)
		{
            case "Menu":
                Hide();
                Facade.Instance.SendNotification(UIMediator.GAME_MENU);
                break;
            case "Restart":
                // Restart deactivates this object directly instead of calling Hide, then sends
                // notification 17 and shows an ad.
                transform.gameObject.SetActive(false);
                f.SendNotification(17);
                RiseSdk.Instance.ShowAd("custom");
                break;
		case "Submit":
			ShowSubmit();
			break ;
			
		case "Yes":
			Commit();
			break;
		case "No":
			HideSubmit();
			break;


        case "Box":
             RiseSdk.Instance.ShowAd("custom");
             break;

        case "Free":
             // The callback adds a fixed 1000 to both the saved and on-screen gold, saves, and
             // rewrites the summary's Gold label.
             Global.getFreeCoin(delegate(int gold)
             {
                    LocalDB.gold += 1000;
                    LocalDB.save();
                    GameUI.Instance.gold += 1000;
                    high.trans.FindChild("Gold").GetComponent<UILabel>().text = GameUI.Instance.gold.ToString();
             });
            break;

        case "Video":
            WatchAdDlgOnConfirm();
                break;
		
		}
		
	}
	

    void OnStartEnter()
    {
        submit.ClearEnterField();
    }

    void ShowSubmit()
    {
        // Activating the form first writes the score and resets the name field to its placeholder.
        submit.active = true;

        // The summary slides left past the screen edge and is deactivated when its tween
        // completes. The form moves to the centre after a 0.2 s delay.
        Go.to(high.trans, 0.3f, new GoTweenConfig().localPosition(new Vector3(-Screen.width - 100, 0, 0)).setEaseType(GoEaseType.BackIn)).setOnCompleteHandler((c) =>
       {
           high.active = false;
       });

        Go.to(submit.trans, 0.3f, new GoTweenConfig().localPosition(Vector3.zero).setEaseType(GoEaseType.BackOut).setDelay(0.2f));
     }

    void HideSubmit()
    {
        // Reactivating the summary refreshes its labels before it slides back to the centre.
        high.active = true;

        Go.to(high.trans, 0.3f, new GoTweenConfig().localPosition(Vector3.zero).setEaseType(GoEaseType.BackOut).setDelay(0.2f));
        Go.to(submit.trans, 0.3f, new GoTweenConfig().localPosition(new Vector3(Screen.width + 100, 0, 0)).setEaseType(GoEaseType.BackIn)).setOnCompleteHandler((c) =>
        {
            submit.active = false;
        });
    }

    void Commit()
    {
        HideSubmit();
        
        string name = submit.name;
        // The placeholder text, an empty name and a null name all fall back to Player1.
        LocalDB.addScore((name == "ENTER NAME" || name == string.Empty || name == null) ? "Player1" : name, GameUI.Instance.score);
    }
	
	#endregion
}

/// <summary>
/// Wraps a panel transform. Setting active to true refreshes the Distance, Score, Time and Gold
/// labels from the current game state.
/// </summary>
class HighScore
{
    public Transform trans;

    public HighScore(Transform trans)
    {
        this.trans = trans;
    }

    public virtual bool active
    {
        get
        {
            return trans.gameObject.activeSelf;
        }
        set
        {
            trans.gameObject.SetActive(value);
            if (value)
            {
                var gameUI = GameUI.Instance;
                trans.FindChild("Distance").GetComponent<UILabel>().text = ((int)Global.m_distance).ToString();
                trans.FindChild("Score").GetComponent<UILabel>().text = (gameUI.score).ToString();
                trans.FindChild("Time").GetComponent<UILabel>().text = gameUI.timeStr;
                trans.FindChild("Gold").GetComponent<UILabel>().text = gameUI.gold.ToString();

            }
        }
    }

    public Vector3 position
    {
        get
        {
            return trans.position;
        }
        set
        {
            trans.position = value;
        }
    }

}

/// <summary>
/// Overrides only the setter: activation writes the score and puts the placeholder into EnterName,
/// and the getter is inherited from HighScore.
/// </summary>
class SubmitScore : HighScore
{
    public SubmitScore(Transform trans) : base(trans) { }

    public override bool active
    {
        set
        {
            trans.gameObject.SetActive(value);
            if (value)
            {
                trans.FindChild("YOUscore/Score").GetComponent<UILabel>().text = GameUI.Instance.score.ToString();
                trans.FindChild("EnterName").GetComponent<UIInput>().text = "ENTER NAME";
            }
        }
    }

    /// <summary>
    /// Called from OnStartEnter so the placeholder is cleared when name entry begins.
    /// </summary>
    public void ClearEnterField()
    {
        trans.FindChild("EnterName").GetComponent<UIInput>().text = string.Empty;
    }

    public string name
    {
        get { return trans.FindChild("EnterName").GetComponent<UIInput>().text; }
    }
}

/*
 * Pause popup. Show sets the pause flag and slides each button in from the left, and a button
 * later in the list starts farther out and takes longer. Hide deactivates the dialog and its
 * sibling Background and clears the pause flag. Clicks are dispatched by collider name.
 */
using UnityEngine;
using IceEngine.Interfaces;
using System.Collections;
using IceEngine.Patterns;
using System.Collections.Generic;
using GameCommon;
public class PauseDlg : BasePopupUI {
	
 
	public List<Transform> btns;
	private List<Vector3> originPositions;
  
	void Awake(){
		enabled = false;
		addShowList = false;
	}
	
	public override void Show(){
		Global.m_gamePause = true;

		// Resting positions are captured once, on the first Show before any button moves, and used
		// as tween targets from then on.
		if( originPositions == null)
		{
			originPositions = new List<Vector3>();
			foreach(Transform t in btns)
			{
				originPositions.Add(t.position);
			}
		}
		
		int i = 0;
		foreach(Transform t in btns)
		{
			// Tweens still running on this button are killed so they don't compete with the new
			// slide.
			Go.killAllTweensWithTarget(t);
			Vector3 v = originPositions[i];
			// Button i starts 1000 + 500*i units to the left. Button 2 starts 2000 left and
			// arrives in 0.5 s.
			v.x -= 1000 + 500 * i ;
			t.position = v;
			Go.to(t, 0.3f + 0.1f * i , new GoTweenConfig().position(originPositions[i]));
			i ++;
		}
		
		base.Show();
        transform.FindChild("SoundBtn").GetComponent<SoundButton>().soundOff = LocalDB.soundOff;
	}
	

	
	 public  bool IsShow()
	{
		return gameObject &&gameObject.activeSelf;
	}
	
	public override void Hide()
	{
		// A Hide on a dialog that is already hidden does nothing.
		if( gameObject.active)
		{
			gameObject.SetActive(false);
			transform.parent.FindChild("Background").gameObject.SetActive(false);
			Global.m_gamePause = false;
		}


	}
	



	protected override void _OnBackCommand ()
	{
	
	} 
	
	
	/// <summary>
	/// Slides the buttons 1000 units left, one every 0.1 s. The last button's tween deactivates the
	/// dialog and Background when it completes, and the pause flag clears about 0.1 s before that.
	/// </summary>
	IEnumerator _Hide()
	{
		int i = 0;
		foreach(Transform trans in btns)
		{
			 
			Vector3 pos = originPositions[i];
			pos.x -= 1000;
			if( i == btns.Count - 1){
				Go.to(trans, 0.2f, new GoTweenConfig().position(pos).onComplete(c =>{ 
					gameObject.SetActive(false);
					transform.parent.FindChild("Background").gameObject.SetActive(false);}) );
			}
			else {
				Go.to(trans, 0.2f, new GoTweenConfig().position(pos) );
			}
			yield return new WaitForSeconds(0.1f);
			i ++;
		}
		
		Global.m_gamePause = false;
	} 

	
	#region COMMANDS
	
	void OnClick()
	{
		IFacade f = Facade.Instance  ;
		f.SendNotification(UIMediator.PLAY_SOUND, Global.AU_MAIN.click);
		
		GameObject g = UICamera.lastHit.collider.gameObject ;
		switch(g.name)
		{
            case "Continue":
                Hide();
                break;
		case "Menu":
			Hide();
			Facade.Instance.SendNotification(UIMediator.GAME_MENU);
			break;
		case "Restart":
			Hide();
	
			f.SendNotification(17);
			break ;
			
			
		}
		
	}
	#endregion
}

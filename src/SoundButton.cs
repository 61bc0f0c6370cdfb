/*
 * Two-state sound toggle. Setting soundOff stores it in LocalDB, shows btns[0] when sound is on
 * and btns[1] when it is off, and sends UI_SOUND_OFF. Update syncs from LocalDB on its first
 * frame, then disables itself.
 */
using UnityEngine;
using System.Collections.Generic;
using IceEngine.Patterns;

public class SoundButton : MonoBehaviour {
 
 
	public List<GameObject> btns = new List<GameObject>(3) ;
	
	void Awake()
	{
		 enabled = true;
	}
	
	void Update()
	{
		soundOff = LocalDB.soundOff;
		enabled = false;
	}
	
	  
	 	
	void OnClick()
	{
		
		string name = UICamera.lastHit.collider.gameObject.name ;
		switch(name) 
		{
		case "SoundOn":
			soundOff = true;
			break;
		case "SoundOff":
			soundOff = false;
			break;
		
		}
	}
	
	public bool soundOff{
		set{ 
			LocalDB.soundOff = value;

			// Needs at least two entries in btns, otherwise indexing throws.
			btns[0].SetActiveRecursively(!value);
			btns[1].SetActiveRecursively(value);
			
			Facade.Instance.SendNotification(UIMediator.UI_SOUND_OFF, value);

		}
	}
}

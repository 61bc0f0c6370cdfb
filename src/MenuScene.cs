using UnityEngine;
using IceEngine.Patterns;

/// <summary>
/// The menu scene's start: registers UIMediator and opens the main menu, or car select after a run.
/// </summary>
public class MenuScene : MonoBehaviour
{
	void Start()
	{
		Facade.Instance.RegisterMediator(new UIMediator());
		Facade.Instance.SendNotification(GameData.firstLoad ? UIMediator.SHOW_MAIN_MENU : UIMediator.GAME_MENU);
		GameData.firstLoad = false;
	}
}

/*
 * Drives the menu scene through scripted input lines and checks dialogs, labels, bars, saved data
 * and the console log. Each test starts from empty saved data, with the program freshly set up by
 * the base class. The Run helper takes its lines in order. Reopen re-reads the saved file, so the
 * assertions after it check what was written to disk rather than what is held in memory.
 */
using IceEngine.Patterns;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	/// <summary>
	/// Stat bars are read through their UISprite fill amount, which is 0 to 1.
	/// </summary>
	static UISprite Bar(string name)
	{
		return Program.Find(name).GetComponent<UISprite>();
	}

	[Fact]
	public void MenuOpensTheMainMenuFirstAndCarSelectAfterARun()
	{
		// Mediator 903 records only these five notifications, in the order they are sent.
		Probe probe = new Probe(903, UIMediator.HELP, UIMediator.RANKING, UIMediator.GAME_MENU, UIMediator.UI_RATE, UIMediator.UI_QUIT_GAME);
		Facade.Instance.RegisterMediator(probe);
		Run("load Menu", "click HelpBtn", "click RateBtn", "click cancelBtn", "click RankBtn", "back", "back", "click StartBtn");
		// The expected list shows that cancelling the rate dialog and the first back send none of
		// them. The second back, made with only the main menu open, sends UI_QUIT_GAME.
		Assert.Equal(new[] { UIMediator.HELP, UIMediator.UI_RATE, UIMediator.RANKING, UIMediator.UI_QUIT_GAME, UIMediator.GAME_MENU }, probe.got);
		// The probe is removed before the reload so that it stops recording.
		Facade.Instance.RemoveMediator(903);
		Run("load Menu");
		Assert.True(Active("SelectCarDlg"));
		Assert.False(Active("MainMenu"));
	}

	[Fact]
	public void HelpClosesOnItsBackButton()
	{
		Run("load Menu", "click HelpBtn");
		Assert.True(Active("HelpDlg"));
		Run("click backBtn");
		Assert.False(Active("HelpDlg"));
		Assert.True(Active("MainMenu"));
	}

	[Fact]
	public void CarSelectWrapsRoundTheCarsAndShowsTheCurrentOne()
	{
		// One left click from the first car wraps round to Super. The wait gives the switch time
		// to finish before the labels are read.
		Run("load Menu", "click StartBtn", "click LeftBtn", "wait 0.4");
		Assert.Equal("Super", Label("name"));
		Assert.Equal("$10000", Label("price"));
		Assert.True(Active("S") && Active("lockMask") && Active("buyBtn") && Active("life3") && Active("Super"));
		Assert.False(Active("life0") || Active("B"));
		Run("click LeftBtn", "wait 0.4");
		// Fill amounts are compared to three decimal places.
		Assert.Equal(0.75f, Bar("speedBar").fillAmount, 3);
		Assert.Equal(0.7f, Bar("accBar").fillAmount, 3);
		Assert.Equal(0.8f, Bar("handleBar").fillAmount, 3);
		// Two right clicks come back to Classic, which is shown without a lock or a buy button.
		Run("click RightBtn", "click RightBtn");
		Assert.Equal("Classic", Label("name"));
		Assert.True(Active("B"));
		Assert.False(Active("lockMask") || Active("buyBtn"));
	}

	[Fact]
	public void BuyingNeedsTheGoldThenUnlocksAndSavesTheCar()
	{
		Run("load Menu", "click StartBtn", "click RightBtn", "click buyBtn");
		Assert.True(Active("NotEnoughGoldDlg"));
		// Saved gold starts at zero, so the purchase fails and the unlock value stays at 1.
		Assert.Equal(1, LocalDB.unlockCar);
		LocalDB.gold = 2500;
		Run("click cancelBtn", "click buyBtn");
		Reopen();
		// 2500 minus the remaining 500 means the car cost 2000. The selected car is index 1, one
		// right click from index 0.
		Assert.Equal(500, LocalDB.gold);
		Assert.Equal(3, LocalDB.unlockCar);
		Assert.Equal(1, LocalDB.selectCar);
		Assert.False(Active("NotEnoughGoldDlg") || Active("lockMask"));
	}

	[Fact]
	public void PlayBuysALockedCarThenStartsTheGameThroughTheLifeAd()
	{
		LocalDB.gold = 2500;
		Run("load Menu", "click StartBtn", "click RightBtn", "click RightBtn", "click playBtn");
		Assert.True(Active("NotEnoughGoldDlg"));
		Assert.False(Active("LifeAD"));
		Run("click confirmBtn", "click LeftBtn", "click playBtn");
		Assert.True(Active("LifeAD"));
		Assert.Equal(500, LocalDB.gold);
		// The short wait lets the game UI come up after the ad is confirmed.
		Run("click confirmBtn", "wait 0.1");
		Assert.True(Active("GameUI"));
		Assert.Equal("Muscle", Game.Instance.mycarTrans.name);
	}

	[Fact]
	public void FreeCoinsAreAddedAndSaved()
	{
		Run("load Menu", "click StartBtn", "click FreeBtn");
		Reopen();
		Assert.Equal(1000, LocalDB.gold);
		// The gold label is found as a child of the car-select dialog.
		Assert.Equal("1000", Label("SelectCarDlg/gold"));
	}

	[Fact]
	public void RankingListsTheBestFirstAndHidesEmptyRows()
	{
		// Scores are added out of order, and the ranking lists them highest first.
		LocalDB.addScore("Ann", 300);
		LocalDB.addScore("Bob", 900);
		LocalDB.addScore("Cy", 500);
		Run("load Menu", "click RankBtn");
		Assert.Equal("1 Bob 900", Label("Row0/idx") + " " + Label("Row0/namefield") + " " + Label("Row0/score"));
		Assert.Equal("3 Ann 300", Label("Row2/idx") + " " + Label("Row2/namefield") + " " + Label("Row2/score"));
		// Only three scores are saved, so a fourth row is not shown.
		Assert.False(Active("Row3"));
		Run("click backBtn");
		Assert.True(Active("MainMenu"));
		Run("click RankBtn", "back");
		Assert.False(Active("RankDlg"));
		Assert.True(Active("MainMenu"));
	}

	[Fact]
	public void SoundButtonSavesTheSettingSwapsButtonsAndMutes()
	{
		Run("load Menu", "click SoundOn");
		Reopen();
		Assert.True(LocalDB.soundOff);
		Assert.True(Active("SoundOff") && !Active("SoundOn"));
		// The audio component itself also reports sound as off, not just the button.
		Assert.True(((GameCommon.IceAudio)Object.FindObjectOfType(typeof(GameCommon.IceAudio))).SoundOff);
		Run("click SoundOff");
		Assert.False(LocalDB.soundOff);
		Assert.True(Program.Find("click").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void QuitPopupButtons()
	{
		Run("load Menu");
		// No menu button opens the quit dialog here, so it is found under the popup root and shown
		// directly.
		QuitDlg quit = GameObject.FindGameObjectWithTag("PopupUIRoot").transform.Find("Camera/Anchor/Panel/QuitDlg").GetComponent<QuitDlg>();
		quit.Show();
		Run("click moreBtn", "click exitBtn");
		Assert.True(Active("QuitDlg"));
		Run("click confirmBtn");
		Assert.False(Active("QuitDlg"));
		quit.Show();
		Run("click cancelBtn");
		Assert.False(Active("QuitDlg"));
		// Splitting the log on the text and subtracting one counts its occurrences. For example,
		// "a ad: rate b" splits into two pieces, which gives 1.
		Assert.Equal(1, log.ToString().Split("ad: rate").Length - 1);
		Assert.Contains("ad: more games", log.ToString());
		Assert.Contains("Application.Quit", log.ToString());
	}

	[Fact]
	public void RatePopupRatesAndStaysOpen()
	{
		Run("load Menu", "click RateBtn", "click confirmBtn");
		Assert.True(Active("RateDlg"));
		Assert.Contains("ad: rate", log.ToString());
	}

	[Fact]
	public void BackKeyGoesToTheNewestShownDialog()
	{
		Run("load Menu", "click HelpBtn", "back");
		// Back closes the newest dialog first, which leaves the main menu showing.
		Assert.False(Active("HelpDlg"));
		Assert.True(Active("MainMenu"));
		Run("click StartBtn", "back");
		Assert.False(Active("SelectCarDlg"));
		Assert.True(Active("MainMenu"));
	}
}

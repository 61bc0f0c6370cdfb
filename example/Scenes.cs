// The menu and game scenes' bare object trees, as the engine would load them.
using System.Collections.Generic;
using UnityEngine;
using GameCommon;

public static partial class Program
{
	/// <summary>
	/// ShowCars gets one hidden child per car prefab, named and ordered as the cars array.
	/// </summary>
	static void Menu()
	{
		Obj("MenuScene").AddComponent<MenuScene>();
		GameObject show = Obj("ShowCars");
		foreach (GameObject car in cars) Obj(car.name, show, false);

		// The scripts look this root up by its tag.
		GameObject root = Obj("BaseUIRoot");
		root.tag = "BaseUIRoot";
		GameObject ui = Obj("MainUI", Obj("Anchor", Obj("Camera", root)));
		SoundButtons(Dialog<MainMenu>("MainMenu", ui, "StartBtn", "HelpBtn", "RankBtn", "RateBtn").gameObject, "Sound");
		Dialog<HelpDlg>("HelpDlg", ui, "backBtn");

		// RankDlg holds DragPanel/ItemLayer with five rows of idx, score and namefield labels.
		// With ItemSize.y at 60, Reposition puts Row i at y = -60·i, so Row4 lands at -240.
		GameObject layer = Obj("ItemLayer", Obj("DragPanel", Dialog<RankDlg>("RankDlg", ui, "backBtn").gameObject));
		layer.AddComponent<IceItemContainer>().ItemSize = new Vector2(400, 60);
		for (int i = 0; i < 5; i++)
		{
			GameObject row = Obj("Row" + i, layer);
			Label("idx", row);
			Label("score", row);
			Label("namefield", row);
		}

		SelectCarDlg select = Dialog<SelectCarDlg>("SelectCarDlg", ui, "buyBtn", "playBtn", "backBtn", "LeftBtn", "RightBtn", "FreeBtn", "Box");
		GameObject info = Obj("infoPanel", select.gameObject);
		// The gold label hangs directly on the dialog, while the price label sits inside
		// infoPanel.
		Label("gold", select.gameObject);
		Label("price", info);
		select.infoPanel = info.transform;
		select.lockMask = Obj("lockMask", select.gameObject);
		select.carName = Label("name", info);
		select.speedBar = Obj("speedBar", info).AddComponent<UISprite>();
		select.accBar = Obj("accBar", info).AddComponent<UISprite>();
		select.handleBar = Obj("handleBar", info).AddComponent<UISprite>();
		select.rankSImg = Obj("S", info);
		select.rankAImg = Obj("A", info);
		select.rankBImg = Obj("B", info);
		select.lifes = new List<GameObject>();
		// One life object per car, four in all.
		for (int i = 0; i < cars.Length; i++) select.lifes.Add(Obj("life" + i, info));

		root = Obj("PopupUIRoot");
		root.tag = "PopupUIRoot";
		// Background is a sibling of every popup in Panel, which is where BasePopupUI finds it
		// through transform.parent.
		GameObject panel = Obj("Panel", Obj("Anchor", Obj("Camera", root)));
		Obj("Background", panel, false);
		Obj("Loading", panel, false).AddComponent<Loading>();
		Dialog<QuitDlg>("QuitDlg", panel, "confirmBtn", "cancelBtn", "exitBtn", "moreBtn");
		Dialog<NotEnoughGoldDlg>("NotEnoughGoldDlg", panel, "confirmBtn", "cancelBtn");
		Dialog<RateDlg>("RateDlg", panel, "confirmBtn", "cancelBtn");
		Dialog<AdToolDlg>("LifeAD", panel, "confirmBtn", "cancelBtn");
	}

	static void Game()
	{
		// Builds MAX_SCENE_NUM pieces at z = 0, 100 and 200, each carrying a road mesh 100 long.
		Game game = Obj("Game").AddComponent<Game>();
		game.roads = new List<SceneObject>();
		for (int i = 0; i < Global.MAX_SCENE_NUM; i++)
		{
			GameObject piece = Obj("Piece" + i, game.gameObject);
			piece.transform.position = new Vector3(0, 0, i * 100);
			Obj("Object", Obj("Road", piece)).AddComponent<MeshRenderer>().size = new Vector3(12, .1f, 100);
			game.roads.Add(piece.AddComponent<SceneObject>());
			// Game.Start keys each piece's pool as 400 + idx.
			game.roads[i].idx = i;
		}

		GameObject ui = Obj("GameUI");
		GameUI gameUI = ui.AddComponent<GameUI>();
		Label("Score", ui);
		Label("Time", ui);
		Label("Gold", ui);
		Btn("Pause", ui);
		gameUI.attention = Obj("Attention", ui, false);
		gameUI.attention.AddComponent<UISprite>();

		// Background sits next to PauseDlg and OverDlg so that BasePopupUI can show it under
		// either one.
		GameObject popup = Obj("Popup");
		Obj("Background", popup, false);
		gameUI.pauseDlg = Dialog<PauseDlg>("PauseDlg", popup, "Continue", "Menu", "Restart");
		gameUI.pauseDlg.btns = new List<Transform>();
		// The first three children are the Continue, Menu and Restart buttons, placed at y = 100,
		// 0 and -100. This loop must run before SoundButtons adds a fourth child.
		for (int i = 0; i < 3; i++)
		{
			Transform b = gameUI.pauseDlg.transform.GetChild(i);
			b.position = new Vector3(0, 100 - 100 * i, 0);
			gameUI.pauseDlg.btns.Add(b);
		}
		SoundButtons(gameUI.pauseDlg.gameObject, "SoundBtn");

		game.overDlg = Dialog<OverDlg>("OverDlg", popup);
		GameObject panel = Obj("HighScorePanel", game.overDlg.gameObject);
		GameObject high = Obj("HighScore", panel);
		foreach (string name in new[] { "Distance", "Score", "Time", "Gold" }) Label(name, high);
		// The score-submit panel starts hidden inside HighScorePanel.
		GameObject submit = Obj("SubmitScore", panel, false);
		Label("Score", Obj("YOUscore", submit));
		Obj("EnterName", submit).AddComponent<UIInput>();
		Btn("Yes", submit);
		Btn("No", submit);
		GameObject menu = Obj("OverMenuPanel", game.overDlg.gameObject);
		foreach (string name in new[] { "Menu", "Restart", "Submit", "Video", "Free", "Box" }) Btn(name, menu);
	}
}

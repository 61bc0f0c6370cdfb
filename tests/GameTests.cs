/*
 * Plays the Game scene through the SceneTest commands (load, wait, click, back, type) and checks
 * the run's rules: distance and time labels, traffic lanes and clean-up, the police car's states,
 * pooled items and road pieces, and the pause and game-over popups. Several facts pause the run
 * and call Car or Item methods by hand, then read Global, LocalDB, labels and which dialogs are
 * active.
 */
using System;
using IceEngine.Utils;
using UnityEngine;
using Xunit;

public class GameTests : SceneTest
{
	static Transform Player
	{
		get { return Game.Instance.mycarTrans; }
	}

	/// <summary>
	/// Puts a Sedan from GameScene at (x, 0.5, z) and wraps it in a Car, to serve as an obstacle or
	/// a collision partner.
	/// </summary>
	static Car CarAt(float x, float z)
	{
		GameObject go = GameScene.LoadGameObject("Sedan");
		go.transform.position = new Vector3(x, 0.5f, z);
		return new Car(0, go.transform);
	}

	[Fact]
	public void TheRunDrivesOnUntilThePlayersCarHitsACar()
	{
		Run("load Game", "wait 1");
		// One second of driving covers about 60 units, and the score label shows the whole part of
		// that distance.
		Assert.InRange(Global.m_distance, 55f, 65f);
		Assert.Equal("00:01", Label("GameUI/Time"));
		Assert.Equal(((int)Global.m_distance).ToString(), Label("GameUI/Score"));
		CarAt(0, Player.position.z + 3);
		Run("wait 0.05");
		Assert.True(Global.m_gamePause && Active("OverDlg"));
		Assert.Contains("play collision", log.ToString());
	}

	[Fact]
	public void TrafficComesAtMostOnceASecondAheadInALaneAndLeavesBehind()
	{
		Run("load Game");
		Assert.Equal(2, Engine.roots.FindAll(g => g.name == "Van").Count);
		Run("wait 2.5");
		Car[] npcs = Car.activeCars.FindAll(c => c is NpcCar).ToArray();
		Assert.InRange(npcs.Length, 2, 3);
		foreach (Car car in npcs)
		{
			Assert.Contains(car.GetX(), Global.RANDOM_OBJ_POSX);
			Assert.True(car.GetZ() > Player.position.z + 20);
		}
		GameObject left = npcs[0].transform.gameObject;
		// A car moved 30 behind the player is gone within a frame: its transform is cleared, its
		// object is inactive and it has left activeCars.
		npcs[0].SetZ(Player.position.z - 30, false);
		Run("wait 0.05");
		Assert.Null(npcs[0].transform);
		Assert.False(left.activeSelf);
		Assert.DoesNotContain(npcs[0], Car.activeCars);
	}

	[Fact]
	public void PoliceRestsTenSecondsThenOvertakesTowardThePlayerAndCrashes()
	{
		Run("load Game");
		Global.m_gamePause = true;
		PoliceCar police = new PoliceCar(GameScene.LoadGameObject("PoliceCar").transform);
		// Right after Dispose, Active does nothing; after 10.1 s it succeeds and the car appears
		// 120 to 180 ahead of the player.
		police.Dispose();
		police.Active();
		Assert.False(police.active);
		Run("wait 10.1");
		police.Active();
		Assert.True(police.active);
		Assert.InRange(police.GetZ() - Player.position.z, 120f, 180f);
		police.state = 3;
		Assert.Equal(66f, police.Speed, 3);

		// The player is set 50 behind the police in the other lane (x 0 or 4); one update moves
		// the police to state 4, and ten more narrow the side gap.
		Player.position = new Vector3(police.GetX() == 0 ? 4 : 0, 0.5f, police.GetZ() - 50);
		Car.UpdateCars(police);
		Assert.Equal(4, police.state);
		float gap = Math.Abs(police.GetX() - Player.position.x);
		for (int i = 0; i < 10; i++) Car.UpdateCars(police);
		Assert.True(Math.Abs(police.GetX() - Player.position.x) < gap);

		// A car 1 ahead of the police: three updates make both collide and give the car a
		// Rigidbody, and 0.6 s later the police is inactive and the car is removed.
		Car car = CarAt(police.GetX(), police.GetZ() + 1);
		for (int i = 0; i < 3; i++) Car.UpdateCars(police);
		Assert.True(police.IsCollider && car.IsCollider);
		Assert.Contains("play collision", log.ToString());
		Assert.NotNull(car.transform.GetComponent<Rigidbody>());
		Car.UpdateCars(police);
		Run("wait 0.6");
		Assert.False(police.active);
		Assert.Null(car.transform);
	}

	[Fact]
	public void ItemsComeFromTheirPoolsAtTheirHeightSpinAndGoBack()
	{
		Run("load Game");
		Global.m_gamePause = true;
		Assert.Equal(Global.P_SIZE_ITEM[0], Engine.roots.FindAll(g => g.name == "Coin").Count);
		// Kind 4 placed at y 0 stands at y 1, and its Update shows the Attention sign, which is
		// gone 2.1 s later.
		Item block = Item.CreateInstance(4, new Vector3(4, 0, Player.position.z + 300));
		Assert.Equal(1, block.transform.position.y);
		block.Update();
		Assert.True(Active("Attention"));
		Run("wait 2.1");
		Assert.False(Active("Attention"));

		Item magnet = Item.CreateInstance(1, new Vector3(0, 0, Player.position.z + 30));
		magnet.Update();
		Assert.Equal(3, magnet.transform.eulerAngles.y);
		Global.isShowMagnet = true;
		// With the magnet shown, one step moves the item from 30 ahead to 29.25 ahead, 0.75 toward
		// the player.
		magnet.MoveTo(Player);
		magnet.Update();
		Assert.Equal(Player.position.z + 29.25f, magnet.transform.position.z, 2);
		Assert.True(magnet.HitTest(new Bounds(magnet.transform.position, new Vector3(1, 1, 1))));
		GameObject obj = magnet.transform.gameObject;
		magnet.Dispose();
		Assert.False(obj.activeSelf);
		// Dispose deactivates the object and gives it back, so the next kind-1 item reuses it;
		// taking items until null leaves pool 301 empty.
		Assert.Same(obj, Item.CreateInstance(1, Vector3.zero).transform.gameObject);
		while (Item.CreateInstance(1, Vector3.zero) != null) { }
		Assert.Null(SafeObjPool<GameObject>.Get(301));
	}

	[Fact]
	public void RoadPiecesMeasureTheirRoadsAndComeRoundAhead()
	{
		Run("load Game");
		SceneObject piece = Program.Find("Piece1").GetComponent<SceneObject>();
		Assert.Equal(100, piece.Width);
		GameObject twin = new GameObject("Twin");
		for (int i = 0; i < 2; i++)
		{
			GameObject road = new GameObject("Road"), obj = new GameObject("Object");
			road.transform.parent = twin.transform;
			obj.transform.parent = road.transform;
			obj.AddComponent<MeshRenderer>().size = new Vector3(1, 1, 40);
		}
		// Each road child holds a renderer 40 long, and two of them give a width of 80.
		Assert.Equal(80, twin.AddComponent<SceneObject>().Width);
		Run("wait 2.5");
		Assert.Equal(300, Program.Find("Piece0").transform.position.z);
		piece.transform.position = new Vector3(0, 0, 999);
		// Reset puts the piece at z 100 wherever it was before.
		piece.Reset();
		Assert.Equal(100, piece.transform.position.z);
		piece.Dispose();
		Assert.False(piece.gameObject.activeSelf);
		Assert.Same(piece, SafeObjPool<SceneObject>.Get(401));
	}

	[Fact]
	public void SpeedItemHitsBoundsThatMeetItsCollider()
	{
		Run("load Samples");
		GameObject go = new GameObject("SpeedItem");
		go.AddComponent<BoxCollider>();
		SpeedItem item = go.AddComponent<SpeedItem>();
		// The unit collider at the origin and a unit box at x 0.9 overlap (0.9 * 2 = 1.8 <= 2); at
		// x 2 they do not (4 > 2).
		Assert.True(item.hitTest(new Bounds(new Vector3(0.9f, 0, 0), new Vector3(1, 1, 1))));
		Assert.False(item.hitTest(new Bounds(new Vector3(2, 0, 0), new Vector3(1, 1, 1))));
	}

	[Fact]
	public void PausePopupPausesThenGoesOnRestartsOrLeaves()
	{
		LocalDB.soundOff = true;
		Run("load Game", "click Pause", "wait 0.5");
		Assert.True(Global.m_gamePause);
		Assert.Equal(new Vector3(0, 100, 0), Program.Find("Continue").transform.position);
		Assert.True(Active("SoundOff") && !Active("SoundOn"));
		Run("back");
		Assert.True(Active("PauseDlg"));
		Run("click Continue");
		Assert.False(Global.m_gamePause || Active("PauseDlg"));
		Game game = Game.Instance;
		Run("click Pause", "click Restart", "wait 0.05");
		Assert.NotSame(game, Game.Instance);
		Assert.False(Global.m_gamePause);
		Run("click Pause", "click Menu", "wait 0.05");
		Assert.True(Active("SelectCarDlg"));
	}

	[Fact]
	public void GameOverPaysACoinPerHundredPointsSinceTheLastShow()
	{
		Run("load Game");
		// Coins follow the rise over the previously shown score: 250 gives 2, 1480 gives 12 more,
		// the drop to 100 gives none and 300 gives 2, 16 in all.
		foreach (int score in new[] { 250, 1480, 100, 300 })
		{
			GameUI.Instance.score = score;
			Game.Instance.overDlg.Show();
		}
		Run("wait 0.6");
		Reopen();
		Assert.Equal(16, LocalDB.gold);
		Assert.Equal("16", Label("HighScore/Gold"));
		Assert.Equal("300", Label("HighScore/Score"));
	}

	[Fact]
	public void GameOverSavesTheNamedScoreAndBackClosesTheNamePanelFirst()
	{
		Run("load Game");
		GameUI.Instance.score = 700;
		Game.Instance.overDlg.Show();
		Run("wait 0.5", "click Submit", "wait 0.5");
		Assert.Equal("ENTER NAME", Program.Find("EnterName").GetComponent<UIInput>().text);
		Assert.False(Active("HighScore"));
		// The first Yes, with no name typed, saves Player1, the second saves Ann, and the later No
		// and back rounds add no entry.
		Run("click Yes", "wait 0.5", "click Submit", "type EnterName Ann", "wait 0.5", "click Yes", "wait 0.5");
		Assert.True(Active("HighScore") && !Active("SubmitScore"));
		Run("click Submit", "wait 0.5", "click No", "wait 0.5", "click Submit", "wait 0.5", "back", "wait 0.5");
		Assert.Equal(new[] { "Player1 700", "Ann 700" }, LocalDB.rankList.ConvertAll(r => r.name + " " + r.score));
		Assert.True(Active("OverDlg") && !Active("SubmitScore"));
		// The first back closed only the name panel; this one leaves the run for car select.
		Run("back", "wait 0.05");
		Assert.True(Active("SelectCarDlg"));
	}

	[Fact]
	public void GameOverVideoResumesTheRunAndFreeAddsCoins()
	{
		Run("load Game");
		Car car = CarAt(0, Player.position.z + 3);
		// Free leaves 1000 saved gold; Video then resumes the run, clearing the pause, the popup
		// and the car that was hit.
		Run("wait 0.05", "click Free");
		Reopen();
		Assert.Equal(1000, LocalDB.gold);
		Assert.Equal("1000", Label("HighScore/Gold"));
		Run("click Video", "wait 0.05");
		Assert.False(Global.m_gamePause || Active("OverDlg"));
		Assert.Null(car.transform);
		CarAt(0, Player.position.z + 3);
		Run("wait 0.05", "click Menu", "wait 0.05");
		Assert.True(Active("SelectCarDlg"));
	}
}

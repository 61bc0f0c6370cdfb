// The engine's part for the stand-in build: it builds each scene's bare object tree (the names, tags
// and components the scripts look up, blank placeholders for art), runs frames of 1/60 s and turns
// typed commands into clicks, the back key and waits.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GameCommon;

public static partial class Program
{
	/// <summary>
	/// One frame of 1/60 s; every command that advances time passes it to Engine.Frame.
	/// </summary>
	const float Dt = 1 / 60f;
	static GameObject[] cars, npcCars;

	public static void Main()
	{
		// Init runs before the first command so that the prefabs and the scene loader exist by the
		// time a load arrives.
		Init();
		string line;
		while ((line = Console.ReadLine()) != null) Run(line.Trim());
	}

	/// <summary>Hands on the social bridge and registers the prefabs, as the engine's start does.</summary>
	public static void Init()
	{
		MsgFacade.FB = new SocialBridge();
		Engine.loader = Build;
		cars = new[] { Prefab("Classic", .5f, 2, 4), Prefab("Muscle", .5f, 2, 4), Prefab("Sport", .4f, 2, 4), Prefab("Super", .4f, 2, 4) };
		npcCars = new[] { Prefab("Sedan", .5f, 2, 4), Prefab("Van", .8f, 2, 5), Prefab("Truck", 1, 2.5f, 8) };
		Prefab("PoliceCar", .5f, 2, 4).AddComponent<AudioSource>();
		foreach (string item in Global.ITEM_NAME) Prefab(item, 1, 1, 1);
	}

	/// <summary>Runs one command: load, click, type, back, wait, show or quit.</summary>
	public static void Run(string line)
	{
		// A limit of three parts keeps everything after the name whole, so "type EnterName Ace
		// Driver" gives w[2] = "Ace Driver".
		string[] w = line.Split(new[] { ' ' }, 3);
		// go is null when there is no second word or no active object has that name.
		GameObject go = w.Length > 1 ? Find(w[1]) : null;
		switch (w[0])
		{
			case "load": Engine.Load(w[1]); Engine.Frame(Dt); break;
			case "click":
			case "type":
				if (go == null) { Console.WriteLine("no active " + w[1]); break; }
				// Click handlers such as ConfirmDlg.OnBtnClick and GameUI.OnClick read this
				// collider's object name to tell which button was hit. SendMessageUpwards then
				// lets the dialog component on a parent receive the message.
				UICamera.lastHit = new RaycastHit { collider = go.GetComponent<Collider>() };
				go.SendMessageUpwards(w[0] == "click" ? "OnClick" : "OnStartEnter");
				// The text is set after OnStartEnter is sent, and it is empty when no text was
				// typed.
				if (w[0] == "type") go.GetComponent<UIInput>().text = w.Length > 2 ? w[2] : "";
				Engine.Frame(Dt);
				break;
			// Escape is set as the pressed key and one frame runs, which is when each
			// BaseUI.Update checks GetKeyDown(Escape).
			case "back": Input.down = KeyCode.Escape; Engine.Frame(Dt); break;
			// Seconds are rounded to whole frames: 0.5 gives 30 frames, 0.01 gives 1 frame (0.6
			// rounds up), and 0.005 gives none.
			case "wait": for (int i = (int)Math.Round(float.Parse(w[1]) * 60); i > 0; i--) Engine.Frame(Dt); break;
			case "show": Show(); break;
			case "quit": Environment.Exit(0); break;
			case "": break;
			default: Console.WriteLine("commands: load Menu|Game|Samples, click NAME, type NAME TEXT, back, wait SECONDS, show, quit"); break;
		}
	}

	/// <summary>The last active object of that name, as the one drawn on top.</summary>
	public static GameObject Find(string name)
	{
		// Walk visits parents before children and roots in order, and each match overwrites found,
		// so the last one visited wins.
		GameObject found = null;
		Walk(go => { if (go.name == name) found = go; });
		return found;
	}

	static void Walk(Action<GameObject> act)
	{
		// Walking a copy of the roots lets callbacks create or remove root objects without
		// changing the list being walked.
		foreach (GameObject root in Engine.roots.ToArray()) Walk(root, act);
	}

	static void Walk(GameObject go, Action<GameObject> act)
	{
		// Returning here skips the whole subtree, so every object visited is also active in the
		// hierarchy.
		if (!go.activeSelf) return;
		act(go);
		for (int i = 0; i < go.transform.childCount; i++) Walk(go.transform.GetChild(i).gameObject, act);
	}

	static void Show()
	{
		Walk(go =>
		{
			string s = "";
			// Builds the path from the root down, for example "/GameUI/Score".
			for (Transform t = go.transform; t != null; t = t.parent) s = "/" + t.name + s;
			if (go.transform.position != Vector3.zero) s += " pos=" + go.transform.position;
			if (go.transform.eulerAngles != Vector3.zero) s += " rot=" + go.transform.eulerAngles;
			UILabel label = go.GetComponent<UILabel>();
			Text text = go.GetComponent<Text>();
			if (label != null) s += " label=\"" + label.text + "\"" + (label.trueTypeFont ? " font=" + label.trueTypeFont.name : "");
			if (text != null) s += " text=\"" + text.text + "\"" + (text.font ? " font=" + text.font.name : "");
			// Prints up to two decimals, so 0.5 shows as "0.5" and 1 as "1".
			if (go.GetComponent<UISprite>() != null) s += " fill=" + go.GetComponent<UISprite>().fillAmount.ToString("0.##");
			if (go.GetComponent<UIInput>() != null) s += " input=\"" + go.GetComponent<UIInput>().text + "\"";
			Console.WriteLine(s);
		});
		Console.WriteLine("LocalDB gold=" + LocalDB.gold + " unlockCar=" + LocalDB.unlockCar + " selectCar=" + LocalDB.selectCar
			+ " soundOff=" + LocalDB.soundOff + " rank=[" + string.Join(", ", LocalDB.rankList.ConvertAll(r => r.name + " " + r.score)) + "]"
			+ " pause=" + Global.m_gamePause);
	}

	/// <summary>
	/// A prefab is taken out of Engine.roots so Walk, Find and Show never see it, and it is
	/// registered by name for GameScene's Resources.Load. Its y is the resting height that Car
	/// records in originPosY, and its collider is width by 1 by length.
	/// </summary>
	static GameObject Prefab(string name, float y, float width, float length)
	{
		GameObject go = new GameObject(name);
		Engine.roots.Remove(go);
		go.transform.position = new Vector3(0, y, 0);
		go.AddComponent<BoxCollider>().size = new Vector3(width, 1, length);
		Resources.prefabs[name] = go;
		return go;
	}

	/// <summary>
	/// Dialogs pass active false so they start hidden until shown.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	static GameObject Btn(string name, GameObject parent)
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<BoxCollider>();
		return go;
	}

	static UILabel Label(string name, GameObject parent)
	{
		return Obj(name, parent).AddComponent<UILabel>();
	}

	/// <summary>
	/// The buttons become children of the hidden object before the component T is added.
	/// </summary>
	static T Dialog<T>(string name, GameObject parent, params string[] buttons) where T : Component, new()
	{
		GameObject go = Obj(name, parent, false);
		foreach (string b in buttons) Btn(b, go);
		return go.AddComponent<T>();
	}

	/// <summary>
	/// Both buttons sit under one object, and the list returned is the same one assigned to its
	/// SoundButton.btns.
	/// </summary>
	static List<GameObject> SoundButtons(GameObject parent, string name)
	{
		GameObject go = Obj(name, parent);
		return go.AddComponent<SoundButton>().btns = new List<GameObject> { Btn("SoundOn", go), Btn("SoundOff", go) };
	}

	/// <summary>
	/// Samples returns before Global and IceAudio are built. Any other name gets them, even an
	/// unknown one, which only prints a message. The click and collision children are made in that
	/// order to match sound ids 0 and 1.
	/// </summary>
	static void Build(string scene)
	{
		if (scene == "Samples")
		{
			Samples();
			return;
		}
		Global global = Obj("Global").AddComponent<Global>();
		global.myCars = cars;
		global.npcCarPrefabs = npcCars;
		GameObject audio = Obj("IceAudio");
		audio.AddComponent<IceAudio>();
		Obj("click", audio).AddComponent<AudioSource>();
		Obj("collision", audio).AddComponent<AudioSource>();
		if (scene == "Menu") Menu();
		else if (scene == "Game") Game();
		else Console.WriteLine("no scene " + scene);
	}

	/// <summary>
	/// The same pair of trees is built twice, Text under UguiRoot and UILabel under NguiRoot, and
	/// each gets a ChangeFont pointed at its root; the NGUI one has ugui set to false.
	/// </summary>
	static void Samples()
	{
		Obj("MoveCube").AddComponent<MoveSample>();
		Obj("RotateCube").AddComponent<RotateSample>();
		GameObject ugui = Obj("UguiRoot"), ngui = Obj("NguiRoot");
		Obj("Title", ugui).AddComponent<Text>().text = "Title";
		Obj("Hint", Obj("Panel", ugui)).AddComponent<Text>().text = "Hint";
		Label("Title", ngui).text = "Title";
		Label("Hint", Obj("Panel", ngui)).text = "Hint";
		ChangeFont change = Obj("ChangeUgui").AddComponent<ChangeFont>();
		change.changeFontRoot = ugui.transform;
		change.newFont = new Font("NewFont");
		change = Obj("ChangeNgui").AddComponent<ChangeFont>();
		change.changeFontRoot = ngui.transform;
		change.newFont = new Font("NewFont");
		change.ugui = false;
	}
}

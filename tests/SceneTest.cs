using System;
using System.Collections.Generic;
using System.IO;
using IceEngine.Interfaces;
using IceEngine.Patterns;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the program afresh with empty saved data, and reads what it logs.
/// </summary>
public abstract class SceneTest
{
	protected readonly string prefs = Path.GetTempFileName();
	protected readonly StringWriter log = new StringWriter();

	protected SceneTest()
	{
		PlayerPrefs.path = prefs;
		GameData.firstLoad = true;
		Global.m_gamePause = Global.isShowMagnet = false;
		UnityEngine.Random.seed = 1;
		Console.SetOut(log);
		Program.Init();
	}

	protected static void Run(params string[] lines)
	{
		foreach (string line in lines) Program.Run(line);
	}

	protected static bool Active(string name)
	{
		return Program.Find(name) != null;
	}

	protected static string Label(string path)
	{
		string[] parts = path.Split(new[] { '/' }, 2);
		Transform t = Program.Find(parts[0]).transform;
		return (parts.Length > 1 ? t.Find(parts[1]) : t).GetComponent<UILabel>().text;
	}

	/// <summary>Reads the saved data back from its file.</summary>
	protected void Reopen()
	{
		PlayerPrefs.path = prefs;
	}
}

/// <summary>
/// Records the notifications it lists, and may remove itself while it handles one.
/// </summary>
public class Probe : Mediator
{
	public readonly List<int> got = new List<int>();
	readonly int[] interests;
	public bool removeSelf;

	public Probe(int name, params int[] interests)
	{
		mediatorName = name;
		this.interests = interests;
	}

	public override IList<int> ListNotificationInterests()
	{
		return interests;
	}

	public override void HandleNotification(INotification notification)
	{
		got.Add(notification.Name);
		if (removeSelf) Facade.Instance.RemoveMediator(MediatorName);
	}
}

/*
 * Exercises the pieces the game builds on through their public calls: Facade notifications to
 * mediators and commands, the keyed SafeObjPool, DelayInvoke timing and MsgFacade routing to the
 * social bridge, plus two sample scripts in SampleTests. Facts that need frames load the Samples
 * scene with Run and advance time with "wait" steps, and printed text is checked through log.
 */
using System;
using IceEngine.Interfaces;
using IceEngine.Patterns;
using IceEngine.Utils;
using UnityEngine;
using Xunit;

public class FrameworkTests : SceneTest
{
	class AddBody : ICommand
	{
		/// <summary>
		/// Static, so it sums over every run; the command fact expects 2, so only the call before
		/// RemoveCommand may run.
		/// </summary>
		public static int total;

		public void Execute(INotification notification)
		{
			total += (int)notification.Body;
		}
	}

	[Fact]
	public void NotificationsReachTheMediatorsThatListThemUntilRemoved()
	{
		// Trace: the first 1001 reaches both probes, the second only reaches both because once has
		// dropped itself, 1002 reaches both, and after RemoveMediator(902) the last 1002 reaches
		// neither.
		Probe once = new Probe(901, 1001) { removeSelf = true }, both = new Probe(902, 1001, 1002);
		Facade.Instance.RegisterMediator(once);
		Facade.Instance.RegisterMediator(both);
		Facade.Instance.SendNotification(1001);
		Facade.Instance.SendNotification(1001);
		Facade.Instance.SendNotification(1002);
		Facade.Instance.RemoveMediator(902);
		Facade.Instance.SendNotification(1002);
		Assert.Equal(new[] { 1001 }, once.got);
		Assert.Equal(new[] { 1001, 1001, 1002 }, both.got);
	}

	[Fact]
	public void CommandsRunOnTheirNameUntilRemoved()
	{
		Facade.Instance.RegisterCommand(1003, typeof(AddBody));
		Facade.Instance.SendNotification(1003, 2);
		Facade.Instance.RemoveCommand(1003);
		Facade.Instance.SendNotification(1003, 5);
		Assert.Equal(2, AddBody.total);
	}

	[Fact]
	public void PoolsGiveBackWhatWasAddedThenNull()
	{
		Assert.Null(SafeObjPool<string>.Get(1));
		SafeObjPool<string>.Add(1, "a");
		Assert.Equal("a", SafeObjPool<string>.Get(1));
		// An added object comes back once, and a second Get on the same key gives null.
		Assert.Null(SafeObjPool<string>.Get(1));
		SafeObjPool<string>.Init(2, 1, true);
		// After Init(2, 1, true) the second Add is not kept, so only "x" comes back.
		SafeObjPool<string>.Add(2, "x");
		SafeObjPool<string>.Add(2, "y");
		Assert.Equal("x", SafeObjPool<string>.Get(2));
		Assert.Null(SafeObjPool<string>.Get(2));
	}

	[Fact]
	public void DelayedActionRunsOnceWhenItsTimeHasPassed()
	{
		Run("load Samples");
		int runs = 0;
		DelayInvoke.delayDo(() => runs++, 0.5f);
		// 0.45 s falls short of the 0.5 s delay; 0.1 s more passes it, and the extra second checks
		// that it does not run again.
		Run("wait 0.45");
		Assert.Equal(0, runs);
		Run("wait 0.1", "wait 1");
		Assert.Equal(1, runs);
	}

	[Fact]
	public void MessagesReachTheSocialBridgeWithTheirAction()
	{
		bool ran = false;
		MsgFacade.handleMsg(MsgFacade.MsgType.MT_UPLOAD_SCORE, 1200, () => ran = true);
		MsgFacade.handleMsg(MsgFacade.MsgType.MT_HELLO, null);
		Assert.True(ran);
		Assert.Contains("MT_UPLOAD_SCORE 1200", log.ToString());
	}
}

public class SampleTests : SceneTest
{
	[Fact]
	public void ChangeFontSetsTheFontOnEveryLabelUnderItsRoot()
	{
		Run("load Samples");
		UILabel loose = new GameObject("Loose").AddComponent<UILabel>();
		ChangeFont noFont = new GameObject("NoFont").AddComponent<ChangeFont>();
		noFont.changeFontRoot = loose.transform;
		noFont.ugui = false;
		Run("wait 0.1");
		Assert.Equal("NewFont", Program.Find("UguiRoot").transform.Find("Panel/Hint").GetComponent<UnityEngine.UI.Text>().font.name);
		Assert.Equal("NewFont", Program.Find("NguiRoot").transform.Find("Panel/Hint").GetComponent<UILabel>().trueTypeFont.name);
		Assert.Null(loose.trueTypeFont);
	}

	[Fact]
	public void SamplesSwingTheirCubesThereAndBack()
	{
		// Checked at 1.1 s, 1.45 s, 2.1 s and 2.4 s after load: each cube reaches its far point
		// and then swings back to 0.
		Run("load Samples", "wait 1.1");
		Assert.Equal(2, Program.Find("MoveCube").transform.position.x, 1);
		Run("wait 0.35");
		Assert.Equal(90, Program.Find("RotateCube").transform.eulerAngles.x, 0);
		Run("wait 0.65");
		Assert.Equal(0, Program.Find("MoveCube").transform.position.x, 1);
		Run("wait 0.3");
		Assert.Equal(0, Program.Find("RotateCube").transform.eulerAngles.x, 0);
	}
}

// Stand-in for the social bridge behind MsgMediator (Facebook, Twitter and score services): it logs
// each message with its body and runs the action when one is given.
using System;
using UnityEngine;

public class SocialBridge : MsgMediator
{
	public void handleMsg(MsgFacade.MsgType msgId, object body, Action action)
	{
		Debug.Log("social: " + msgId + " " + body);
		if (action != null) action();
	}
}

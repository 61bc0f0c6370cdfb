/*
 * Contract for the receiver to which MsgFacade.handleMsg forwards each message id, body and
 * callback.
 */
using UnityEngine;
using IceEngine.Patterns;
using IceEngine.Interfaces;
using GameCommon;
using System;
 
public interface MsgMediator
{
    void handleMsg(MsgFacade.MsgType msgId, object body, Action action);
}

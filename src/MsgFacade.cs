/*
 * Static entry point for message requests: handleMsg passes the message id, its body and an
 * optional callback to the MsgMediator held in FB, which must be assigned before the first call.
 */
using System;
using UnityEngine;
using IceEngine.Patterns ;

public class MsgFacade {
	
	public enum MsgType{
		MT_HELLO = 0,
		MT_WHATSSUP = 1,
		MT_HELLO_PARSE = 2,
		MT_FIND_PARSE = 3,
	
		MT_FB_FRIEND = 10,	/*获取FB好友数据*/
		MT_TW_FRIEND = 11,	/*获取Twitter好友数据*/
		MT_UPLOAD_SCORE = 12,/*上传分数数据 */
		MT_FRIEND_RANK = 13,	/*获取好友列表*/
		MT_WORD_RANK = 14,	/*获取天梯*/
        MT_HELLO_TALKING_DATA = 15,
		MT_GIVE_GOLD = 16, /*加gold*/
		MT_UPLOAD_RIGHT_NOW = 17,
        MT_GET_GOLD = 18,
	}
	
	public static MsgMediator FB;  
		
	public static void handleMsg(MsgType msgId, object body, Action action = null ){
		FB.handleMsg(msgId, body, action);	
	}
}

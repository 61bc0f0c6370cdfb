using System.Collections.Generic;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using UnityEngine;

 
public enum ShadowCompatibilityMode
{
    None,
    NoBlendOp
}


public class Highlighter 
{
	/// <summary>
	/// Only a version string. No behaviour depends on it here.
	/// </summary>
	public static string VERSION = "1.0-beta"; 
}
public interface ITransform
{
    Transform transform { get; }
}


/// <summary>
/// Contract for an item container: Reposition lays the items out, and MoveItem gives access to the
/// chain of moving items.
/// </summary>
public interface IItemLayer : ITransform
{

    List<Transform> ActiveItems { get; }
    Vector2 ItemSize { get; set; }

    IceMoveItem  MoveItem { get; }

    void Reposition();
}

namespace AnimationOrTween
{
	public enum Trigger
	{
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse,
	}
	
	/// <summary>
	/// Animation direction: forward or reverse. Forward means "play from start", while Reverse means "play from end".
	/// </summary>
	
	public enum Direction
	{
		Reverse = -1,
		/// <summary>
		/// Toggle is 0, so an unset field defaults to toggling.
		/// </summary>
		Toggle = 0,
		Forward = 1,
	}
	
	/// <summary>
	/// Condition that must be met in order for Disable to take place.
	/// </summary>
	
	public enum DisableCondition
	{
		/// <summary>
		/// These values match Direction: -1 for reverse, 1 for forward.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
	
	/// <summary>
	/// Condition to be met in order for Enable to take place.
	/// </summary>
	
	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
		IgnoreDisabledState = 2,
	}
}

public delegate void HighlightingEventHandler(bool state, bool zWrite);


public enum RotateType
{
    Forward,
    Left,
    Up
}

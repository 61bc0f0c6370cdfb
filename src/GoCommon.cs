/*
 * Enums for a tween system: tween run state, which Unity update loop drives a tween, loop and
 * smoothing modes, what a path follower looks at, log levels, spline kinds, shake channels, and
 * how a property already being tweened is handled.
 */
using System;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using UnityEngine;

public enum GoTweenState
{
    Running,
    Paused,
    Complete,
    Destroyed
}


public enum GoUpdateType
{
    Update,
    LateUpdate,
    FixedUpdate,
    TimeScaleIndependentUpdate
}


public enum GoLoopType
{
    RestartFromBeginning,
    PingPong
}


public enum GoSmoothingType
{
    Lerp,
    Slerp
}


public enum GoLookAtType
{
    None,
    NextPathNode,
    TargetTransform
}


public enum GoLogLevel
{
    None,
    Info,
    Warn,
    Error
}


public enum GoSplineType
{
    StraightLine,
    QuadraticBezier,
    CubicBezier,
    CatmullRom
}


/// <summary>
/// Values are powers of two so channels combine with bitwise OR, e.g. Position | Eulers is 5.
/// </summary>
[Flags]
public enum GoShakeType
{
    Position = 1,
    Scale = 2,
    Eulers = 4
}


public enum GoDuplicatePropertyRuleType
{
    None,
    RemoveRunningProperty,
    DontAddCurrentProperty
}


public interface IGenericProperty
{
    string propertyName { get; }
}

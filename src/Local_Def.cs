/*
 * Declares colour variants for numeric display items and a static first-load flag that starts
 * true.
 */
using UnityEngine;
using Holoville.HOTween;

public enum NumericType
{
    ITEM_NUMBER_BIG_BLACK,
    ITEM_NUMBER_BIG_RED,
    ITEM_NUMBER_DARK_YELLOW,
    ITEM_NUMBER_LIGHT_YELLOW,
    ITEM_NUMBER_GRAY,
    ITEM_NUMBER_GREEN

} 

public class GameData
{
    public static bool firstLoad = true;  
}

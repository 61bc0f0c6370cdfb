using UnityEngine;

/// <summary>
/// Loads the game scene's objects from their prefabs.
/// </summary>
public class GameScene
{
	public static GameObject LoadGameObject(string name)
	{
		return (GameObject)Object.Instantiate(Resources.Load(name));
	}
}

using UnityEngine;

///Basic sample of moving an object with ScriptName.MoveBy()
public class MoveSample : MonoBehaviour {
	
	//Moves an object called "Cube" by X using MoveBy
	void Start () {
		// Moves 2 units along x and back again without end, after a 0.1 second delay.
		iTween.MoveBy(gameObject, iTween.Hash("x", 2, "easeType", "easeInOutExpo", "loopType", "pingPong", "delay", .1));
	}
}

using UnityEngine;

///Basic sample on how to rotate an object by 90 degrees in the X axis using ScriptName.RotateBy()
public class RotateSample : MonoBehaviour {
	
	//Rotates an object named "Cube" by .25 in the x axis (45 degrees)
	void Start () {
		// Amounts for RotateBy are whole turns, so 0.25 is 90 degrees, swung back and forth
		// without end.
		iTween.RotateBy(gameObject, iTween.Hash("x", .25, "easeType", "easeInOutBack", "loopType", "pingPong", "delay", .4));
	}
}

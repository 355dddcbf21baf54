/*
 * Sends each click on this object to Root's DifMainScript.Touch.
 */
using UnityEngine;

public class DifTouchScript : MonoBehaviour {
	void  OnClick (){

		DifMainScript script =  GameObject.Find("Root").GetComponent<DifMainScript>();
		script.Touch ();
	}
}

/*
 * Removes the tutorial overlay from the main scene once Skip is called.
 */
using UnityEngine;

public class TutorialScript : MonoBehaviour {
	public void Skip(){
		//スキップボタンごとチュートリアルを消す
		Destroy(gameObject);
	}
}

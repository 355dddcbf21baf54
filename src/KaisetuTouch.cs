/*
 * On click it plays a sound, then shows Kaisetu2 if Kaisetu1 is showing, otherwise fades into
 * Main.
 */
using UnityEngine;

public class KaisetuTouch : MonoBehaviour {
	public AudioClip Pi;
	void  OnClick (){	

		UISprite Tap = this.gameObject.GetComponent<UISprite>();

		audio.PlayOneShot(Pi);
		if(Tap.spriteName == "Kaisetu1"){
		Tap.spriteName = "Kaisetu2";
		}else{
	
		FadeManager.Instance.LoadLevel("Main", 0.5f);
		}
		
	}
}

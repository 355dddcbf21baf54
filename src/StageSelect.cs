/*
 * Drives the stage-select screen. Start reads how many stages are cleared, enables the buttons and
 * labels up to the next uncleared stage, and moves the back button to the left edge. Three page
 * sprites (Sprite1 to Sprite3) are cycled with iTween. The current page is tracked only by the
 * sprite name of "StageSymbolSprite": StageChange2 steps forward 1→2→3→1 and StageChange steps
 * backward 1→3→2→1. Update calls TouchEvent every frame, and a one-finger horizontal swipe of more
 * than 50 pixels turns the page. GotoDanjon saves the chosen stage in PlayerPrefs before loading
 * the "Danjon" scene through FadeManager.
 */
using UnityEngine;

public class StageSelect : MonoBehaviour {

    /// <summary>
    /// Screen x of the last touch that began; it is kept between touches and read when a touch
    /// ends.
    /// </summary>
    private float StartPosition;

	/// <summary>
	/// Buttons "Stage1" to "Stage35" and labels "Label1" to "Label35" must all exist in the scene,
	/// because each Find result is used at once.
	/// </summary>
	void Start () {
        //プレイヤーがクリアーしている迷宮数
        int ClearStage = PlayerPrefs.GetInt("MonsterClearStage");

        //ラベルとボタンの表示繰り返し処理
        for (int i = 1; i < 36; ++i)
        {
            string ButtonStr = "Stage" + i;
            string LabelStr = "Label" + i;

            UIButton StageButton = GameObject.Find(ButtonStr).GetComponent<UIButton>();
            UILabel StageLabel = GameObject.Find(LabelStr).GetComponent<UILabel>();

            // Only the next stage beyond those cleared is unlocked: with ClearStage 3, stages 1 to
            // 4 are enabled and show their number, and 5 to 35 are blank and disabled. With no
            // saved value, GetInt gives 0, so only stage 1 is open.
            if (i > ClearStage + 1)
            {
                StageLabel.text = string.Empty;
                StageButton.isEnabled = false;
                print("aaa");
            }
            else
            {
                StageLabel.text = i + string.Empty;
                StageButton.isEnabled = true;
            }
        }
        // Places the back button near the left edge of the display: a width of 1280 gives (640 -
        // 5) * -1 = -635, applied at once because the time is 0.
        int BackButtonX = (Screen.currentResolution.width / 2 - 5) * -1;

            iTween.MoveTo(GameObject.Find("BackButton"),
			iTween.Hash(
            "x", BackButtonX,
            "time", 0.0f,//動作にかける時間(理論的にはfloatだが0.1f以下だと一瞬で動くため0の時は整数でもいい(あってるはず))
            "islocal", true,//trueの場合ローカル座標、falseの場合ワールド座標
            "easetype", iTween.EaseType.linear//動作の種類
            ));
       
	}
	
	void Update () {
		TouchEvent();
    }

    /// <summary>
    /// The stage number is written before the scene load, so the "Danjon" scene can read
    /// "MonsterStageSelect" when it starts.
    /// </summary>
    public void GotoDanjon(int StageNo)
    {
        PlayerPrefs.SetInt("MonsterStageSelect", StageNo);
        SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("Danjon", 0.5f);
    }

    public void GotoMain()
    {
        SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("Main", 0.5f);
    }

    /// <summary>
    /// Each branch slides the outgoing page to -1500 and the incoming page to 0 over 0.5 seconds.
    /// The third page jumps at once to +1500, so it waits on the right for the next forward step.
    /// </summary>
    public void StageChange2()
    {
        UISprite stagesymbol = GameObject.Find("StageSymbolSprite").GetComponent<UISprite>();
        if (stagesymbol.spriteName == "StageSymbol1")
        {
            stagesymbol.spriteName = "StageSymbol2";
            iTween.MoveTo(GameObject.Find("Sprite1"),
			iTween.Hash(
            "x", -1500,
            "time", 0.5f,//動作にかける時間(理論的にはfloatだが0.1f以下だと一瞬で動くため0の時は整数でもいい(あってるはず))
            "islocal", true,//trueの場合ローカル座標、falseの場合ワールド座標
            "easetype", iTween.EaseType.linear//動作の種類
            ));
            iTween.MoveTo(GameObject.Find("Sprite2"),
            iTween.Hash(
            "x", 0,
            "time", 0.5f,//動作にかける時間(理論的にはfloatだが0.1f以下だと一瞬で動くため0の時は整数でもいい(あってるはず))
            "islocal", true,//trueの場合ローカル座標、falseの場合ワールド座標
            "easetype", iTween.EaseType.linear//動作の種類
            ));
            // This page is two steps ahead, so it is parked off-screen right with no animation.
            iTween.MoveTo(GameObject.Find("Sprite3"),
            iTween.Hash(
            "x", 1500,
            "time", 0f,//動作にかける時間(理論的にはfloatだが0.1f以下だと一瞬で動くため0の時は整数でもいい(あってるはず))
            "islocal", true,//trueの場合ローカル座標、falseの場合ワールド座標
            "easetype", iTween.EaseType.linear//動作の種類
            ));
        }
        else if (stagesymbol.spriteName == "StageSymbol2")
        {
            stagesymbol.spriteName = "StageSymbol3";
            iTween.MoveTo(GameObject.Find("Sprite1"),
            iTween.Hash(
            "x", 1500,
            "time", 0f,//動作にかける時間(理論的にはfloatだが0.1f以下だと一瞬で動くため0の時は整数でもいい(あってるはず))
            "islocal", true,//trueの場合ローカル座標、falseの場合ワールド座標
            "easetype", iTween.EaseType.linear//動作の種類
            ));
            iTween.MoveTo(GameObject.Find("Sprite2"),
            iTween.Hash(
            "x", -1500,
            "time", 0.5f,//動作にかける時間(理論的にはfloatだが0.1f以下だと一瞬で動くため0の時は整数でもいい(あってるはず))
            "islocal", true,//trueの場合ローカル座標、falseの場合ワールド座標
            "easetype", iTween.EaseType.linear//動作の種類
            ));
            iTween.MoveTo(GameObject.Find("Sprite3"),
            iTween.Hash(
            "x", 0,
            "time", 0.5f,//動作にかける時間(理論的にはfloatだが0.1f以下だと一瞬で動くため0の時は整数でもいい(あってるはず))
            "islocal", true,//trueの場合ローカル座標、falseの場合ワールド座標
            "easetype", iTween.EaseType.linear//動作の種類
            ));
        }
        else
        {
            stagesymbol.spriteName = "StageSymbol1";
            iTween.MoveTo(GameObject.Find("Sprite1"),
            iTween.Hash(
            "x", 0,
            "time", 0.5f,//動作にかける時間(理論的にはfloatだが0.1f以下だと一瞬で動くため0の時は整数でもいい(あってるはず))
            "islocal", true,//trueの場合ローカル座標、falseの場合ワールド座標
            "easetype", iTween.EaseType.linear//動作の種類
            ));
            iTween.MoveTo(GameObject.Find("Sprite2"),
            iTween.Hash(
            "x", 1500,
            "time", 0f,//動作にかける時間(理論的にはfloatだが0.1f以下だと一瞬で動くため0の時は整数でもいい(あってるはず))
            "islocal", true,//trueの場合ローカル座標、falseの場合ワールド座標
            "easetype", iTween.EaseType.linear//動作の種類
            ));
            iTween.MoveTo(GameObject.Find("Sprite3"),
            iTween.Hash(
            "x", -1500,
            "time", 0.5f,//動作にかける時間(理論的にはfloatだが0.1f以下だと一瞬で動くため0の時は整数でもいい(あってるはず))
            "islocal", true,//trueの場合ローカル座標、falseの場合ワールド座標
            "easetype", iTween.EaseType.linear//動作の種類
            ));
        }
    }

    /// <summary>
    /// Mirrors StageChange2 in reverse: the outgoing page slides to +1500, the incoming page slides
    /// to 0, and the remaining page jumps at once to -1500. Any sprite name other than StageSymbol1
    /// or StageSymbol2 is treated as page 3, which steps back to page 2.
    /// </summary>
    public void StageChange()
    {
        UISprite stagesymbol = GameObject.Find("StageSymbolSprite").GetComponent<UISprite>();
        if (stagesymbol.spriteName == "StageSymbol1")
        {
            stagesymbol.spriteName = "StageSymbol3";
            iTween.MoveTo(GameObject.Find("Sprite1"),
            iTween.Hash(
            "x", 1500,
            "time", 0.5f,//動作にかける時間(理論的にはfloatだが0.1f以下だと一瞬で動くため0の時は整数でもいい(あってるはず))
            "islocal", true,//trueの場合ローカル座標、falseの場合ワールド座標
            "easetype", iTween.EaseType.linear//動作の種類
            ));
            iTween.MoveTo(GameObject.Find("Sprite2"),
            iTween.Hash(
            "x", -1500,
            "time", 0f,//動作にかける時間(理論的にはfloatだが0.1f以下だと一瞬で動くため0の時は整数でもいい(あってるはず))
            "islocal", true,//trueの場合ローカル座標、falseの場合ワールド座標
            "easetype", iTween.EaseType.linear//動作の種類
            ));
            iTween.MoveTo(GameObject.Find("Sprite3"),
            iTween.Hash(
            "x", 0,
            "time", 0.5f,//動作にかける時間(理論的にはfloatだが0.1f以下だと一瞬で動くため0の時は整数でもいい(あってるはず))
            "islocal", true,//trueの場合ローカル座標、falseの場合ワールド座標
            "easetype", iTween.EaseType.linear//動作の種類
            ));
        }
        else if (stagesymbol.spriteName == "StageSymbol2")
        {
            stagesymbol.spriteName = "StageSymbol1";
            iTween.MoveTo(GameObject.Find("Sprite1"),
            iTween.Hash(
            "x", 0,
            "time", 0.5f,//動作にかける時間(理論的にはfloatだが0.1f以下だと一瞬で動くため0の時は整数でもいい(あってるはず))
            "islocal", true,//trueの場合ローカル座標、falseの場合ワールド座標
            "easetype", iTween.EaseType.linear//動作の種類
            ));
            iTween.MoveTo(GameObject.Find("Sprite2"),
            iTween.Hash(
            "x", 1500,
            "time", 0.5f,//動作にかける時間(理論的にはfloatだが0.1f以下だと一瞬で動くため0の時は整数でもいい(あってるはず))
            "islocal", true,//trueの場合ローカル座標、falseの場合ワールド座標
            "easetype", iTween.EaseType.linear//動作の種類
            ));
            iTween.MoveTo(GameObject.Find("Sprite3"),
            iTween.Hash(
            "x", -1500,
            "time", 0f,//動作にかける時間(理論的にはfloatだが0.1f以下だと一瞬で動くため0の時は整数でもいい(あってるはず))
            "islocal", true,//trueの場合ローカル座標、falseの場合ワールド座標
            "easetype", iTween.EaseType.linear//動作の種類
            ));
        }
        else
        {
            stagesymbol.spriteName = "StageSymbol2";
            iTween.MoveTo(GameObject.Find("Sprite1"),
            iTween.Hash(
            "x", -1500,
            "time", 0f,//動作にかける時間(理論的にはfloatだが0.1f以下だと一瞬で動くため0の時は整数でもいい(あってるはず))
            "islocal", true,//trueの場合ローカル座標、falseの場合ワールド座標
            "easetype", iTween.EaseType.linear//動作の種類
            ));
            iTween.MoveTo(GameObject.Find("Sprite2"),
            iTween.Hash(
            "x", 0,
            "time", 0.5f,//動作にかける時間(理論的にはfloatだが0.1f以下だと一瞬で動くため0の時は整数でもいい(あってるはず))
            "islocal", true,//trueの場合ローカル座標、falseの場合ワールド座標
            "easetype", iTween.EaseType.linear//動作の種類
            ));
            iTween.MoveTo(GameObject.Find("Sprite3"),
            iTween.Hash(
            "x", 1500,
            "time", 0.5f,//動作にかける時間(理論的にはfloatだが0.1f以下だと一瞬で動くため0の時は整数でもいい(あってるはず))
            "islocal", true,//trueの場合ローカル座標、falseの場合ワールド座標
            "easetype", iTween.EaseType.linear//動作の種類
            ));
        }
    }
    /// <summary>
    /// Turns a one-finger horizontal swipe into a page change. Taps and multi-finger input change
    /// nothing.
    /// </summary>
    void TouchEvent(){
		//タッチしている指の認識
		int touchCount = 0;
		// Only cancelled fingers are left out, so the finger that lifts still counts and a swipe
		// is only handled when exactly one finger is in use.
		foreach (Touch touch in Input.touches) {
			if (touch.phase != TouchPhase.Canceled) {
				//「取り消し」はカウント対象外。
				touchCount++;
			}
		}
		//タップ
		if (touchCount == 1) {
			// Only the first touch is read; the count above ensures it is the only active one.
			Touch touch = Input.GetTouch (0);
			switch (touch.phase) {
			//指が動いている間
			case TouchPhase.Moved:
			break;
			//タッチした瞬間
			case TouchPhase.Began:
				
				// Recording x on Began is what lets the Ended case measure how far the finger
				// moved.
				StartPosition = touch.position.x;
				print ("TouchPhase.Began");
				
			break;
			//指を離した瞬間
			case TouchPhase.Ended:
				print ("TouchPhase.Ended");
				print ("StartPosition" + StartPosition);
				// A zero start position is skipped, which covers an Ended with no recorded Began;
				// a touch that really began at x = 0 is ignored as well.
				if (StartPosition != 0) {
					// A positive value means the finger moved toward smaller x: starting at 400
					// and ending at 300 gives 100, which calls StageChange.
					float SaX = StartPosition - touch.position.x;
					print ("SaX" + SaX);
					// Movements within 50 pixels either way count as taps and do not change the
					// page.
					if (SaX > 50) {
						StageChange();
					} else if (SaX < -50) {
						StageChange2();
					}
				}
				break;
			}
		}
	}
}

/*
 * Runs a cooldown spawn button: a click reads the start, clear and game-over state from
 * DifMainScript and DifGoalScript, turns the end of the object's name into a slot number, and
 * checks saved gold against that slot's cost. If the player can afford it, the slot is passed to
 * DifCreateZombie and a cooldown starts. OnClick finds the slot's progress bar, sprites and label
 * by name and stores them in fields. Update then fills the bar each frame and restores the button
 * when the wait ends. Any click that fails the first check plays the Tap sound.
 */
using UnityEngine;

public class Selected : MonoBehaviour
{
    /// <summary>
    /// Seconds elapsed in the running cooldown; reset to 0 on each accepted click and advanced only
    /// while timerFlg is set.
    /// </summary>
    private float timer;
    /// <summary>
    /// True while a cooldown runs; it blocks new spawns in OnClick and drives the bar in Update.
    /// </summary>
    private bool timerFlg;
    /// <summary>
    /// Cooldown length in seconds; every accepted click overwrites it from the slot's case before
    /// Update reads it.
    /// </summary>
    private float waitTime = 5000f;

	private bool StartFlg;
	private bool ClearFlg;
	private bool GameoveFlg;

	public AudioClip Tap;
	public AudioClip Reroad;

	/// <summary>
	/// Object name of this slot's scroll-back sprite, built from the slot suffix.
	/// </summary>
	private string ScrollBackStr;

    /// <summary>
    /// Last value read from the "MonsterZombieGold" PlayerPrefs key; it is re-read before each
    /// comparison rather than kept up to date.
    /// </summary>
    private int ZombieGold;
    /// <summary>
    /// Gold cost of the selected slot, kept after the click so Update can compare it with gold
    /// again when the cooldown ends.
    /// </summary>
    private int Zp;

    //プログレスバー
    private UISlider LifeSli;
    //プログレスバーのバックグラウンドスプライト
    private UISprite BackSprite;
    //プログレスバーのフォアグラウンドスプライト
    private UISprite ForeSprite;
    //プログレスバーのラベル
    private UILabel Label;
    //プログレスバーのスクロール用スプライトのスプライト
	private UISprite ScrollBack;
	//メインスクリプト
	private DifMainScript Main;
	//ゴールスクリプト
	private DifGoalScript Goal;

    // Use this for initialization
    void Start()
    {
		// DifMainScriptの取得
		Main = GameObject.Find("Root").GetComponent<DifMainScript>();
		// DifGoalScriptの取得
		Goal = GameObject.Find("Goal").GetComponent<DifGoalScript>();
   }

    /// <summary>
    /// Start must already have run, because this reads Main and Goal.
    /// </summary>
    void OnClick()
    {
		// スタートしていたら
		StartFlg = Main.GetStartFlg();
		ClearFlg = Goal.GatClearFlg();
		GameoveFlg = Main.GetGameoverFlg();
		//このスクリプトが紐づいているゲームオブジェクトの名前を取得
		UISprite UISPR = GameObject.Find(gameObject.name).GetComponent<UISprite>();
        // A spawn is only attempted when no cooldown runs, the game has started, the sprite is not
        // "Help", and the stage is neither cleared nor over.
        if (!timerFlg && StartFlg && UISPR.spriteName != "Help" && !ClearFlg && !GameoveFlg)
        {
            string SubstringStr = gameObject.name;
            // The slot number is taken from the end of the object's name: a seven-character name
            // ending in 3 gives "3", and an eight-character name ending in 12 gives "12".
            if (SubstringStr.Length == 7)
            {
                SubstringStr = SubstringStr.Substring(SubstringStr.Length - 1);
            }
            else
            {
                SubstringStr = SubstringStr.Substring(SubstringStr.Length - 2);
            }

            ZombieGold = PlayerPrefs.GetInt("MonsterZombieGold");
            // Zp is reset first, so a suffix with no case costs 0 and always passes the gold
            // check.
            Zp = 0;
            switch (SubstringStr)
            {
                case "1":
                    Zp = 20;
                    break;
                case "2":
                    Zp = 35;
                    break;
                case "3":
                    Zp = 50;
                    break;
                case "4":
                    Zp = 100;
                    break;
                case "5":
                    Zp = 150;
                    break;
                case "6":
                    Zp = 200;
                    break;
                case "7":
                    Zp = 450;
                    break;
                case "8":
                    Zp = 1000;
                    break;
                case "9":
                    Zp = 1200;
                    break;
                case "10":
                    Zp = 1750;
                    break;
                case "11":
                    Zp = 2000;
                    break;
                case "12":
                    Zp = 3000;
                    break;
                case "13":
                    Zp = 4000;
                    break;
                case "14":
                    Zp = 5000;
                    break;
                case "15":
                    Zp = 10000;
                    break;
            }

            print(string.Empty + SubstringStr);
            print("Substring" + SubstringStr);
            // Slot "5" costs 150, so a saved gold of 120 skips the spawn and the cooldown, and
            // plays no sound.
            if (ZombieGold >= Zp)
            {
				// 現在のスプライトが何も設定されていない画像でないか確認して
				UISprite SPR = gameObject.GetComponent<UISprite>();
				if(SPR.spriteName != "Help"){
	                // チームスクリプトに生成したいゾンビの種類と名前番号を渡す
					Main.DifCreateZombie(SubstringStr);
				}
				else
				{
					// ボタンの効果音を再生
					audio.PlayOneShot(Tap);
				}
                // Starting the cooldown here also makes OnClick ignore clicks until Update clears
                // the flag.
                timerFlg = true;
                timer = 0;
                switch (SubstringStr)
                {
				// 猿1
				case "1":
					waitTime = 7f;
					break;
				// 鳥1
				case "2":
					waitTime = 7f;
					break;
				// 犬1
				case "3":
					waitTime = 8f;
					break;
				// 猿2
				case "4":
					waitTime = 8f;
					break;
				// 狼1
				case "5":
					waitTime = 8f;
					break;
				// 犬2
				case "6":
					waitTime = 9f;
					break;
				// 狼2
				case "7":
					waitTime = 9f;
					break;
				// 白熊1
				case "8":
					waitTime = 9f;
					break;
				// 白熊2
				case "9":
					waitTime = 10f;
					break;
				// 白熊3
				case "10":
					waitTime = 10f;
					break;
				// 猿3
				case "11":
					waitTime = 10f;
					break;
				// 白熊4
				case "12":
					waitTime = 11f;
					break;
				// 猿4
				case "13":
					waitTime = 11f;
					break;
				// 鳥2
				case "14":
					waitTime = 13f;
					break;
				// 鳥3
				case "15":
					waitTime = 13f;
					break;
				// 鳥4
				case "16":
					waitTime = 15f;
					break;
                }
                
                // These object names follow the pattern prefix plus slot suffix, so slot "4" finds
                // "Progress Bar4", "Background4", "Foreground4" and "Label4".
                string ProgressBarStr = "Progress Bar" + SubstringStr;
                string BackgroundStr = "Background" + SubstringStr;
                string ForegroundStr = "Foreground" + SubstringStr;
                string LabelStr = "Label" + SubstringStr;
                ScrollBackStr = "ScrollBack" + SubstringStr;
                print("SlideStr  " + ProgressBarStr);
                LifeSli = GameObject.Find(ProgressBarStr).GetComponent<UISlider>();
                BackSprite = GameObject.Find(BackgroundStr).GetComponent<UISprite>();
                ForeSprite = GameObject.Find(ForegroundStr).GetComponent<UISprite>();
                Label = GameObject.Find(LabelStr).GetComponent<UILabel>();
                ZombieGold = PlayerPrefs.GetInt("MonsterZombieGold");

                // The bar sprites are shown and the label is hidden only when the gold still
                // covers the cost; Update reverses this when the timer runs out.
                if (Zp <= ZombieGold)
                {
                    BackSprite.enabled = true;
                    ForeSprite.enabled = true;
                    Label.enabled = false;
                }
                ScrollBack = GameObject.Find(ScrollBackStr).GetComponent<UISprite>();
                ScrollBack.enabled = true;
            }
        }
        else
        {
			// ボタンの効果音を再生
			audio.PlayOneShot(Tap);
		}
    }

    /// <summary>
    /// Does nothing until OnClick has set timerFlg and filled LifeSli, BackSprite, ForeSprite,
    /// Label and ScrollBack.
    /// </summary>
    void Update()
    {
        if (timerFlg)
        {
            timer += Time.deltaTime;
            // The bar fills as a fraction of the wait: with waitTime 8, after 2 seconds the slider
            // reads 0.25.
            LifeSli.sliderValue = timer / waitTime;
            if (timer >= waitTime)
            {
                BackSprite.enabled = false;
                ForeSprite.enabled = false;
                Label.enabled = true;
                timerFlg = false;

                ZombieGold = PlayerPrefs.GetInt("MonsterZombieGold");

                // The scroll-back sprite is hidden and the reload sound played only if gold still
                // covers the cost, so the button stays covered while the slot is unaffordable.
                if (Zp <= ZombieGold)
                {
                    ScrollBack.enabled = false;
					audio.PlayOneShot (Reroad);
                }
            }
        }
    }

}

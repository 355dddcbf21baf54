/*
 * Runs one defence stage: it keeps a 180-second countdown, pans the camera with one-finger drags,
 * and spends a stored currency to spawn monster prefabs at a fixed point. The start goes Touch,
 * two StartSprite tweens, OnCompleteHandler, then GameStart, which opens the self-rescheduling
 * OneSec timer that stops once OneSecFlg is cleared by GameOver or ChangeOneSecFlg. The currency
 * lives in PlayerPrefs under "MonsterZombieGold" and is reread before each purchase, so other code
 * may change it between calls. GameoverFlg, refreshed from the goal's clear flag, blocks further
 * spawns. appCCloud is set only in SetAppc, so it must run before RevewYes or TwitterYes.
 */
using UnityEngine;

/// <summary>
/// Scene objects Goal, TimeSlider, TimeLabel, GoldLabel, StartSprite, SippaiSprite and the
/// ScrollBack1 to ScrollBack15 sprites are looked up by name, so renaming them in the scene breaks
/// these lookups.
/// </summary>
public class DifMainScript : MonoBehaviour
{
	public AudioClip Kiran;
	public AudioClip Create;
	public AudioClip Tap;
	public AudioClip Gameover;
	public AudioClip Clear;
	
	//モンスターのプレハブ
	public Transform DifBlueMonster;
	public Transform DifOrangeMonster;
	public Transform DifWhiteMonster;
	public Transform DifSaruMonster;
	public Transform DifPattunMonster;
	public Transform DifPierotMonster;
	public Transform DifLMonster;
	public Transform DifKuneoMonster;
	public Transform DifBlackMonster;
	public Transform DifFrankenMonster;
	public Transform DifHanaMonster;
	public Transform DifHibikiMonster;
	public Transform DifKuchinashiMonster;
	public Transform DifSponeMonster;
	public Transform DifHoutaiMonster;
	
	//カメラの移動速度
	public float FrickSpeed;
	public float UpDownSpeed;
	
	private int LastTime;
	private float kijyunTimeFloat;
	/// <summary>
	/// Holds remaining time as a 0 to 1 fraction of the start time.
	/// </summary>
	private UISlider TimeSli;
	private UILabel TimeLabel;
	private UILabel GoldLabel;
	private bool OneSecFlg;
	private bool TimerFlg = false;
	/// <summary>
	/// Set when the stage fails, and also when the goal reports a clear, so it means "no more
	/// spawning" in both cases.
	/// </summary>
	private bool GameoverFlg = false;
	private DifGoalScript Goal;
	private int Zp;
	private int ZombieGold;
	private string ScrollBackStr;
	private int ZombieCount;
	private AppCCloud appCCloud;
	private AndroidJavaClass plugin;
	private AndroidJavaObject activity;
	
	void Start ()
	{
		Goal = GameObject.Find("Goal").GetComponent<DifGoalScript>();
		TimeSli = GameObject.Find("TimeSlider").GetComponent<UISlider>();
		TimeLabel = GameObject.Find("TimeLabel").GetComponent<UILabel>();
		GoldLabel = GameObject.Find("GoldLabel").GetComponent<UILabel>();
		
		//制限時間180秒
		LastTime = 180;
		// Kept as a float so that LastTime / kijyunTimeFloat gives a fraction instead of integer
		// division.
		kijyunTimeFloat = LastTime;
		OneSecFlg = true;
		
		ZombieGold = PlayerPrefs.GetInt("MonsterZombieGold");
		SetZp();
		
		AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		// The activity is cached because GameClear passes it to the popup plugin.
		activity = up.GetStatic<AndroidJavaObject>("currentActivity");
		//ポップアップ広告のプラグイン
		plugin = new AndroidJavaClass("PopupAdPlugin");
	}
	
	// Update is called once per frame
	void Update ()
	{
		TouchEvent();
	}
	
	//1秒ごとに呼び出されるメソッド
	void OneSec ()
	{
		// 残り時間を1減らします
		
		
		LastTime = LastTime - 1;
	
		// The tick that reaches zero still updates the slider and label below; only OneSecFlg,
		// cleared inside GameOver, stops the next Invoke.
		if(LastTime <=0){
			//制限時間0になってたらゲームオーバーの処理
			GameOver();
			
		}
		
		TimeSli.sliderValue = LastTime / kijyunTimeFloat;
		
		// For example, 125 seconds gives 2 minutes and 5 seconds, shown as "2:05" by the padded
		// branch.
		int TimeMin = LastTime / 60;
		int TimeSec = LastTime % 60;
		
		
		//秒が1桁だったら
		if(TimeSec <= 9)
		{
			TimeLabel.text = TimeMin + ":0" + TimeSec;
		}
		else
		{
			TimeLabel.text = TimeMin + ":" +  TimeSec;
		}
		
		
		if(OneSecFlg == true)
		{
			// Re-invoking itself after each tick forms the countdown loop, so clearing OneSecFlg
			// is the only way it stops.
			Invoke("OneSec", 1.0f);
		}
	}
	
	public void Touch()
	{
		// Only the first touch starts the intro; later calls do nothing because TimerFlg stays
		// true.
		if(TimerFlg == false)
		{
			TimerFlg = true;
			
			GameObject PressSprite = GameObject.Find("TouchSprite");
			Destroy(PressSprite);
			// OnCompleteHandler runs when this slide ends and continues the start sequence.
			iTween.MoveTo(GameObject.Find("StartSprite"), iTween.Hash("x", 0 , "time", 1.0f , "islocal" , true , "easetype" , iTween.EaseType.linear , "oncomplete" , "OnCompleteHandler" , "oncompletetarget" , this.gameObject));
			audio.PlayOneShot(Kiran);
		}
	}
	
	//タッチ操作のイベント
	void TouchEvent ()
	{
		// Ended and cancelled fingers are not counted, so a lifted finger from a two-finger
		// gesture does not count as a one-finger drag.
		int touchCount = 0;
		
		foreach (Touch touch in Input.touches)
		{
			 // 指が現在どんな状態であるのかチェック
			if (touch.phase != TouchPhase.Canceled && touch.phase != TouchPhase.Ended)
			{
				//締め操作などで使いたいので、とりあえず今触れてる指の数を把握しておきます。
				touchCount++;
			}
		}
	    
	    if(touchCount == 1)
	    {
			
			//今、画面に触れている指が1本なら
			Touch touch = Input.GetTouch(0);
			
			switch(touch.phase)
			{
			case TouchPhase.Moved:
				// Touches in the bottom 150 pixels are ignored, which leaves that strip free for
				// the on-screen buttons.
				if(touch.position .y  > 150)
				{
					//指の移動量を取得
					float x = touch.deltaPosition.x * FrickSpeed;
		            float y = touch.deltaPosition.y * UpDownSpeed;
		            
		            //移動量、移動速度指定して動かす
		            if(Mathf.Abs(x) > 0.1f || Mathf.Abs(y) > 0.1f)
		            {
						// Each axis is checked on its own, so a move that would leave x outside
						// (-20, 20) still allows the z part inside (-30, 15).
						if(GameObject.Find("Main Camera").transform.position.x + (-x) < 20)
						{
							if(GameObject.Find("Main Camera").transform.position.x + (-x) > -20)
							{
			                	GameObject.Find("Main Camera").transform.position += new Vector3(-x, 0, 0);
							}
						}
						if(GameObject.Find("Main Camera").transform.position.z + (-y) < 15 )
						{
							if(GameObject.Find("Main Camera").transform.position.z + (-y) > -30 )
							{
			                	GameObject.Find("Main Camera").transform.position += new Vector3(0, 0, -y);
							}
						}
					}
					
				}
				break;
			}
		}
	}
	
	//ゾンビ生成メソッド
	public void DifCreateZombie(string ZombieNo)
	{
		if(GameoverFlg == false){
			// If the goal already reports a clear, the flag latches true and all later spawns are
			// refused.
			GameoverFlg = Goal.GatClearFlg();
		}
		
		if(TimerFlg == true && GameoverFlg == false)
		{
			float setPosX = 17.88502f;
			float setPosY = 1.5f;
			float setPosZ = -12.79464f;
			Zp = 0;
			
			ZombieGold = PlayerPrefs.GetInt("MonsterZombieGold");

			
			// Cost per monster number; an unlisted ZombieNo leaves Zp at 0, passes the check
			// below, spawns nothing, yet still plays the sound and counts.
			switch (ZombieNo)
			{
				case "1": Zp = 20; break;
				case "2": Zp = 35; break;
				case "3": Zp = 50; break;
				case "4": Zp = 100; break;
				case "5": Zp = 150; break;
				case "6": Zp = 200; break;
				case "7": Zp = 450; break;
				case "8": Zp = 1000; break;
				case "9": Zp = 1200; break;
				case "10": Zp = 1750; break;
				case "11": Zp = 2000; break;
				case "12": Zp = 3000; break;
				case "13": Zp = 4000; break;
				case "14": Zp = 5000; break;
				case "15": Zp = 10000; break;
			}
			
			// Affordable when the cost is no more than the current balance. Otherwise only the Tap
			// sound plays and no gold is spent.
			if(Zp <= ZombieGold)
			{
				switch (ZombieNo)
				{
					case "1": Instantiate(DifBlueMonster, new Vector3(setPosX, setPosY, setPosZ), Quaternion.identity); break;
					case "2": Instantiate(DifOrangeMonster, new Vector3(setPosX, setPosY, setPosZ), Quaternion.identity); break;
					case "3": Instantiate(DifWhiteMonster, new Vector3(setPosX, setPosY, setPosZ), Quaternion.identity); break;
					case "4": Instantiate(DifSaruMonster, new Vector3(setPosX, setPosY, setPosZ), Quaternion.identity); break;
					case "5": Instantiate(DifPattunMonster, new Vector3(setPosX, setPosY, setPosZ), Quaternion.identity); break;
					case "6": Instantiate(DifPierotMonster, new Vector3(setPosX, setPosY, setPosZ), Quaternion.identity); break;
					case "7": Instantiate(DifLMonster, new Vector3(setPosX, setPosY, setPosZ), Quaternion.identity); break;
					case "8": Instantiate(DifKuneoMonster, new Vector3(setPosX, setPosY, setPosZ), Quaternion.identity); break;
					case "9": Instantiate(DifBlackMonster, new Vector3(setPosX, setPosY, setPosZ), Quaternion.identity); break;
					case "10": Instantiate(DifFrankenMonster, new Vector3(setPosX, setPosY, setPosZ), Quaternion.identity); break;
					case "11": Instantiate(DifHanaMonster, new Vector3(setPosX, setPosY, setPosZ), Quaternion.identity); break;
					case "12": Instantiate(DifHibikiMonster, new Vector3(setPosX, setPosY, setPosZ), Quaternion.identity); break;
					case "13": Instantiate(DifKuchinashiMonster, new Vector3(setPosX, setPosY, setPosZ), Quaternion.identity); break;
					case "14": Instantiate(DifSponeMonster, new Vector3(setPosX, setPosY, setPosZ), Quaternion.identity); break;
					case "15": Instantiate(DifHoutaiMonster, new Vector3(setPosX, setPosY, setPosZ), Quaternion.identity); break;
				}
			
				audio.PlayOneShot(Create);
				
				// The balance is written back at once so that the next call, which rereads
				// PlayerPrefs, sees it.
				ZombieGold = ZombieGold - Zp;
				PlayerPrefs.SetInt("MonsterZombieGold", ZombieGold);
				ZombieCount++;
				
				SetZp();
				
				
				
				// Walks costs from the most expensive down and enables the ScrollBack cover for
				// each monster the new balance cannot buy, stopping at the first one it can
				// afford. For example, a balance of 300 covers 15 down to 7 and stops at 6 (cost
				// 200). Zp is overwritten here.
				for( int i = 15; i > 0; i--)
				{
					switch (i)
					{
						case 1: Zp = 20; break;
						case 2: Zp = 35; break;
						case 3: Zp = 50; break;
						case 4: Zp = 100; break;
						case 5: Zp = 150; break;
						case 6: Zp = 200; break;
						case 7: Zp = 450; break;
						case 8: Zp = 1000; break;
						case 9: Zp = 1200; break;
						case 10: Zp = 1750; break;
						case 11: Zp = 2000; break;
						case 12: Zp = 3000; break;
						case 13: Zp = 4000; break;
						case 14: Zp = 5000; break;
						case 15: Zp = 10000; break;
					}
					
					if(ZombieGold<Zp)
					{
						print("enable"+i);
						ScrollBackStr = "ScrollBack" + i;
						UISprite ScrollSprite = GameObject.Find(ScrollBackStr).GetComponent<UISprite>();
						ScrollSprite.enabled = true;
					}
					else
					{
						break;
					}
				}
					
			}
			else
			{
				audio.PlayOneShot(Tap);
			}
	    }
	}
	
	//ゲームオーバーの関数
	void GameOver(){
		
		if(GameoverFlg == false){
			// Rechecked so that a stage cleared on the last second does not also show as failed.
			GameoverFlg = Goal.GatClearFlg();
		}
		if(GameoverFlg == false)
		{
			OneSecFlg = false;
			
			// Stops the looping background track before the one-shot game-over sound.
			audio.Stop();
			
			iTween.MoveTo(GameObject.Find("SippaiSprite"), iTween.Hash("y", 0, "time", 0.7f, "islocal", true, "easetype", iTween.EaseType.easeOutCubic));
			audio.PlayOneShot(Gameover);
			
			GameoverFlg = true;
		}
	}
	
	//ゾンビカウントを減らすメソッド
	public void DelZombieCount()
	{
		ZombieCount--;
		
	}
	private void OnCompleteHandler()
	{
		// The second slide moves the banner off-screen, and its completion calls GameStart.
		iTween.MoveTo(GameObject.Find("StartSprite"), iTween.Hash("x", -2000 , "time", 1.0f , "islocal" , true , "easetype" , iTween.EaseType.easeInQuart, "oncomplete", "GameStart", "oncompletetarget" , this.gameObject));
	}
	
	
	void GameStart()
	{
		audio.Play();
		// Calling OneSec directly makes the first tick, so the display drops to 2:59 at the start
		// and then each second after that.
		OneSec();
	}
	
	
	void SetZp()
	{
		GoldLabel.text = ZombieGold + "MP";
	}
	
	public void GotoStageSelect()
	{

		SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("StageSelect", 0.5f);
	}
	/// <summary>
	/// Ends the countdown on a clear and swaps the background music for the clear sound.
	/// </summary>
	public void ChangeOneSecFlg()
	{
		OneSecFlg = false;
		audio.Stop();
		audio.PlayOneShot(Clear);
	}
	
	public int GetTime()
	{
		return LastTime;
	}
	public void RevewYes()
	{
		// Needs appCCloud from SetAppc; the reward is added before the store page opens.
		appCCloud.Purchase.AddItemCount("mcoin", 30);
		
		Application.OpenURL("https://play.google.com/store/apps/details?id=jp.co.syvevio.monster");
		
		GameObject ReviewSprite = GameObject.Find("ReviewSprite");
		Destroy(ReviewSprite);
	}
	public void ReviewNo()
	{
		GameObject ReviewSprite = GameObject.Find("ReviewSprite");
		Destroy(ReviewSprite);
	}
	
	public void GameClear()
	{
		// Sets the popup chance before loading the ad for the cached activity.
		plugin.CallStatic("setPopupProbability",1);
		plugin.CallStatic("loadPopupAd", activity, "Root");
    }
    public void TwitterYes()
    {
    		appCCloud.Purchase.AddItemCount("mcoin", 30);
    	
    		Twitter();
    		GameObject TwitterSprite = GameObject.Find("TwitterSprite");
			Destroy(TwitterSprite);
    }
    public void SetAppc()
    {
		// Builds the appCCloud instance with the analytics, purchase and notice modules enabled.
		appCCloud = new AppCCloud().SetMK_iOS("YOUR_APPC_MEDIA_KEY").On(AppCCloud.API.Analytics).On(AppCCloud.API.Purchase).On(AppCCloud.API.Notice).Start();
	}
    public void TwitterNo()
    {
    		GameObject TwitterSprite = GameObject.Find("TwitterSprite");
			Destroy(TwitterSprite);
    }
    
    // ツイート
	public void Twitter(){
		// 言語取り出し準備
		AndroidJavaClass localeCls = new AndroidJavaClass("java/util/Locale");
	    AndroidJavaObject localeObj = localeCls.CallStatic<AndroidJavaObject>("getDefault");
	    string language = localeObj.Call<string>("getLanguage");
		
		AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = up.GetStatic<AndroidJavaObject>("currentActivity");
		
		
		// ツイート内容判定
		string message;
		// Compares the Java default locale's language code; every other language gets the shorter
		// message.
		if(language == "ja")
		{
			message = "おすすめの育成アプリ「モンスター育成＆ディフェンス」　android:　goo.gl/pLclJd iPhone:　goo.gl/jo42kD";
		}
		else
		{
			message = "android:　goo.gl/pLclJd iPhone:　goo.gl/eIRIw0";
		}
		
		// A plain-text ACTION_SEND intent lets the user pick any sharing app, not just one client.
		AndroidJavaObject intent = new AndroidJavaObject("android.content.Intent", new object[]{"android.intent.action.SEND"});
		intent.Call<AndroidJavaObject>("putExtra", new object[]{"android.intent.extra.TEXT", message});
		intent.Call<AndroidJavaObject>("setType", new object[]{"text/plain"});

		currentActivity.Call("startActivity", new object[]{intent});
		// The Java intent reference is released once the activity has been started.
		intent.Dispose();
	}
	
	public bool GetStartFlg()
	{
		return TimerFlg;
	}
	
	//ゲームオーバーかどうかを返すメソッド
	public bool GetGameoverFlg()
	{
		return GameoverFlg;
	}
	
}

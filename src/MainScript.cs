/*
 * Drives the main menu scene, whose buttons are built with function names matching its public
 * methods. These slide panels in and out, switch the camera between two positions, and spend gold
 * or coins. Gold and monster levels live in PlayerPrefs, while coins are counted through the
 * AppCCloud purchase API, so Start must create appCCloud before SetStatus or any buying handler
 * runs. ZukanNo records the open monster page that the level-up handlers price and raise, and
 * after each change SetStatus rewrites the labels.
 */
using UnityEngine;

public class MainScript : MonoBehaviour {
	public AudioClip Tap;

	/// <summary>
	/// Each flag records whether its panel, or the near camera, is on; every handler flips its flag
	/// and moves to match.
	/// </summary>
	private bool ShopFlg = false;
	private bool ZukanFlg = false;
	private bool StatusFlg = false;
	private bool CameraFlg = false;
	/// <summary>
	/// The monster page shown, starting at 1; ShowLvUpKakunin and LvUpYes act on this number.
	/// </summary>
	private int ZukanNoInt = 1;
	private Vector3 CameraPos;
	private AppCCloud appCCloud;
	private AndroidJavaObject activity;

	void Start () {
		appCCloud = new AppCCloud().SetMK_iOS("YOUR_APPC_MEDIA_KEY").On(AppCCloud.API.Analytics).On(AppCCloud.API.Purchase).On(AppCCloud.API.Notice).Start();
		AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		activity = up.GetStatic<AndroidJavaObject>("currentActivity");
		// Saved once, so Camera always returns here.
		CameraPos = GameObject.Find("Main Camera").transform.position;
		SetStatus();
	}

	//ゴールド、コイン、ショップの値段の表示
	public void SetStatus(){
		GameObject.Find("GoldLabel").GetComponent<UILabel>().text = PlayerPrefs.GetInt("MonsterZombieGold") + "MP";
		GameObject.Find("CoinLabel").GetComponent<UILabel>().text = appCCloud.Purchase.GetItemCount("mcoin") + string.Empty;
		// 値段 = 500 x (レベル + 1)
		GameObject.Find("MaxZpLabel").GetComponent<UILabel>().text = 500 * (PlayerPrefs.GetInt("MonsterZombieMax") + 1) + "MP";
		GameObject.Find("SpeedZpLabel").GetComponent<UILabel>().text = 500 * (PlayerPrefs.GetInt("MonsterZombieSpeed") + 1) + "MP";
		GameObject.Find("LightZpLabel").GetComponent<UILabel>().text = 500 * (PlayerPrefs.GetInt("MonsterLightColorInt") + 1) + "MP";
		GameObject.Find("SyukakuZpLabel").GetComponent<UILabel>().text = 500 * (PlayerPrefs.GetInt("MonsterSyukaku") + 1) + "MP";
	}

	//パネルを出し入れする
	void Slide(string PanelStr, bool InFlg){
		// Moves x, in local coordinates, to 0 to show or to 2000 to hide, over 0.7 s; 2000 is the
		// hidden position Scenes builds the panels at.
		iTween.MoveTo(GameObject.Find(PanelStr), iTween.Hash("x", InFlg ? 0 : 2000, "time", 0.7f, "islocal", true
		 , "easetype", iTween.EaseType.easeOutCubic));
	}

	public void Shop(){
		ShopFlg = !ShopFlg;
		Slide("ShopPanel", ShopFlg);
	}

	public void FlgChange(){
		ShopFlg = !ShopFlg;
		Slide("ShopPanel", false);
	}

	public void Zukan(){
		ZukanFlg = !ZukanFlg;
		Slide("ZukanPanel", ZukanFlg);
	}

	public void MoveStatus(){
		StatusFlg = !StatusFlg;
		Slide("StatusPanel", StatusFlg);
	}

	//カメラを近くと遠くに切り替える
	public void Camera(){
		CameraFlg = !CameraFlg;
		if(CameraFlg){
			// With the Main scene's camera at (0, 10, -10), this gives (0, 6, -5).
			GameObject.Find("Main Camera").transform.position = CameraPos + new Vector3(0, -4f, 5f);
		}else{
			GameObject.Find("Main Camera").transform.position = CameraPos;
		}
	}

	//図鑑のページ
	public void ZukanNo(int no){
		ZukanNoInt = no;
		int level = PlayerPrefs.GetInt("MonsterLevel" + no);
		GameObject.Find("ZukanLabel").GetComponent<UILabel>().text = "No." + no + " Lv." + level;
	}

	public void ShowLvUpKakunin(){
		int level = PlayerPrefs.GetInt("MonsterLevel" + ZukanNoInt);
		GameObject.Find("LvUpLabel").GetComponent<UILabel>().text = 100 * (level + 1) + "MP";
		Slide("LvUpKakunin", true);
	}

	public void LvUpYes(){
		int level = PlayerPrefs.GetInt("MonsterLevel" + ZukanNoInt);
		int kakaku = 100 * (level + 1);
		int gold = PlayerPrefs.GetInt("MonsterZombieGold");
		// レベルは10まで
		if(gold >= kakaku && level < 10){
			PlayerPrefs.SetInt("MonsterZombieGold", gold - kakaku);
			PlayerPrefs.SetInt("MonsterLevel" + ZukanNoInt, level + 1);
			SetStatus();
			ZukanNo(ZukanNoInt);
		}else{
			// Plays through the AudioSource the Main scene adds to this object.
			audio.PlayOneShot(Tap);
		}
		Slide("LvUpKakunin", false);
	}

	public void LvUpNo(){
		Slide("LvUpKakunin", false);
	}

	public void FeverCoin(){
		Slide("FeverKakunin", true);
	}

	//コイン10枚で全モンスターのレベルを1上げる
	public void FeverYes(){
		Slide("FeverKakunin", false);
		if(appCCloud.Purchase.GetItemCount("mcoin") >= 10){
			appCCloud.Purchase.AddItemCount("mcoin", -10);
			// Covers monsters 1 to 15, one per name in Scenes.Monsters; a monster already at 10 is
			// skipped, but the coins are still spent.
			for(int i = 1; i < 16; i++){
				int level = PlayerPrefs.GetInt("MonsterLevel" + i);
				if(level < 10){
					PlayerPrefs.SetInt("MonsterLevel" + i, level + 1);
				}
			}
			SetStatus();
		}else{
			Slide("CoinTarinaiKakunin", true);
		}
	}

	public void FeverNo(){
		Slide("FeverKakunin", false);
	}

	public void CoinTarinaiYes(){
		Slide("CoinTarinaiKakunin", false);
		// Closes the dialog, then goes straight to the coin purchase.
		Kakin();
	}

	public void CoinTarinaiNo(){
		Slide("CoinTarinaiKakunin", false);
	}

	//コインの購入
	public void Kakin(){
		appCCloud.Purchase.Buy("mcoin", 100);
		SetStatus();
	}

	//オファーウォールを開く
	public void ShowGameFeat(){
		AndroidJavaClass plugin = new AndroidJavaClass("GameFeatPlugin");
		// Uses the activity fetched in Start, so Start must have run first.
		plugin.CallStatic("showGameFeat", activity);
	}

	public void GotoStageSelect(){
		SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("StageSelect", 0.5f);
	}

	public void GotoKaisetu(){
		SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("Kaisetu", 0.5f);
	}
}

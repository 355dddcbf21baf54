/*
 * Runs the stage goal: it holds health set by the stage number and shows it on a UI slider kept
 * beside the object named Goal. When Hit first brings that health to zero, Clear records the
 * highest stage cleared, computes and saves the reward, fills the result labels, sets ClearFlg and
 * slides ClearSprite in. When that slide ends, OnCompleteHandler staggers three more slides and
 * counts clears, and GoukeiBonus finally calls the root's GameClear. ClearFlg, read through
 * GatClearFlg, is what keeps the placed units from reopening their attack gate.
 */
using UnityEngine;

public class DifGoalScript : MonoBehaviour
{
	private Camera MainCamera;
	private Camera UICamera;
	private GameObject Life;  //見たいスプライト
	private Vector3 mPos;
	private GameObject panel;
	private UISlider LifeSli;
	/// <summary>
	/// Set once in Clear. It blocks a second Clear and, through GatClearFlg, halts the units'
	/// attacks.
	/// </summary>
	private bool ClearFlg = false;
	public Transform DifLife;
	public AudioClip Mon;
	
	private float LifeFloat;
	private float LifeFloatWari;
	/// <summary>
	/// Stage number read from PlayerPrefs in Start. It selects both the goal's health and the
	/// reward in Clear.
	/// </summary>
	private int StageNo;
	
	void Start ()
	{
		ClearFlg = false;

		StageNo = PlayerPrefs.GetInt ("MonsterStageSelect");
		
		// Health grows with the stage: 0.7 on stage 1, 10 on stage 19, and 50 from stage 30 to 45.
		// A stage number outside 1–45 leaves LifeFloat at 0.
		switch (StageNo) {
		case 1:
			LifeFloat = 0.7f;
			break;
		case 2:
			LifeFloat = 2f;
			break;
		case 3:
			LifeFloat = 2.5f;
			break;
		case 4:
			LifeFloat = 3f;
			break;
		case 5:
			LifeFloat = 3.5f;
			break;
		case 6:
			LifeFloat = 3.5f;
			break;
		case 7:
			LifeFloat = 4f;
			break;
		case 8:
			LifeFloat = 4f;
			break;
		case 9:
			LifeFloat = 4.5f;
			break;
		case 10:
			LifeFloat = 4.5f;
			break;
		case 11:
			LifeFloat = 5f;
			break;
		case 12:
			LifeFloat = 5f;
			break;
		case 13:
			LifeFloat = 5.5f;
			break;
		case 14:
			LifeFloat = 5.5f;
			break;
		case 15:
			LifeFloat = 6f;
			break;
		case 16:
			LifeFloat = 6f;
			break;
		case 17:
			LifeFloat = 6f;
			break;
		case 18:
			LifeFloat = 6f;
			break;
		case 19:
			LifeFloat = 10f;
			break;
		case 20:
			LifeFloat = 15f;
			break;
		case 21:
			LifeFloat = 15f;
			break;
		case 22:
			LifeFloat = 20f;
			break;
		case 23:
			LifeFloat = 20f;
			break;
		case 24:
			LifeFloat = 25f;
			break;
		case 25:
			LifeFloat = 25f;
			break;
		case 26:
			LifeFloat = 30f;
			break;
		case 27:
			LifeFloat = 30f;
			break;
		case 28:
			LifeFloat = 35f;
			break;
		case 29:
			LifeFloat = 35f;
			break;
		case 30:
			LifeFloat = 50f;
			break;
		case 31:
			LifeFloat = 50f;
			break;
		case 32:
			LifeFloat = 50f;
			break;
		case 33:
			LifeFloat = 50f;
			break;
		case 34:
			LifeFloat = 50f;
			break;
		case 35:
			LifeFloat = 50f;
			break;
		case 36:
			LifeFloat = 50f;
			break;
		case 37:
			LifeFloat = 50f;
			break;
		case 38:
			LifeFloat = 50f;
			break;
		case 39:
			LifeFloat = 50f;
			break;
		case 40:
			LifeFloat = 50f;
			break;
		case 41:
			LifeFloat = 50f;
			break;
		case 42:
			LifeFloat = 50f;
			break;
		case 43:
			LifeFloat = 50f;
			break;
		case 44:
			LifeFloat = 50f;
			break;
		case 45:
			LifeFloat = 50f;
			break;
		}

		LifeFloatWari = LifeFloat;
		
		panel = GameObject.Find ("Panel");
		Instantiate (DifLife, new Vector3 (0, 0, 0), Quaternion.identity);
		Life = GameObject.Find ("DifLife(Clone)"); 
		// Renamed to GoleLife so that later lookups of DifLife(Clone) skip this bar.
		Life.name = "GoleLife";
		Life.transform.parent = panel.transform;
		Life.transform.localScale = new Vector3 (1, 1, 1);
		MainCamera = GameObject.Find ("Main Camera").GetComponent<Camera> ();
		UICamera = GameObject.Find ("UICamera").GetComponent<Camera> ();
		// Positions the bar from the object named Goal rather than from this component's
		// transform, 1.4 left and 1.5 up. It uses the same main-to-UI camera projection as the
		// other bars.
		mPos = MainCamera.WorldToViewportPoint (GameObject.Find ("Goal").transform.position + new Vector3 (-1.4f, 1.5f, 0));
		mPos = UICamera.ViewportToWorldPoint (mPos);
		mPos.z = 0;
		Life.transform.position = mPos;
		LifeSli = Life.GetComponent<UISlider> ();
	}

	void Update ()
	{
		// Goal is looked up by name every frame, so the bar follows whichever object carries that
		// name.
		mPos = MainCamera.WorldToViewportPoint (GameObject.Find ("Goal").transform.position + new Vector3 (-1.4f, 1.5f, 0));
		mPos = UICamera.ViewportToWorldPoint (mPos);
		mPos.z = 0;
		Life.transform.position = mPos;
	}

	void Clear ()
	{
		// Keeps only the highest stage number cleared. GetInt yields 0 for a key never written, so
		// the first clear of any stage 1 or above is stored.
		int StageClear = PlayerPrefs.GetInt ("MonsterClearStage");
		if (StageNo > StageClear) {
			PlayerPrefs.SetInt ("MonsterClearStage", StageNo);
		}
		
		DifMainScript rootControl = GameObject.Find ("Root").GetComponent<DifMainScript> ();
		// The value GetTime returns is the seconds count that the time bonus multiplies.
		int seconds = rootControl.GetTime ();
		int timeBonus = 0;
		float timeCalculation = 0f;
		string timeResultLabel = string.Empty;
		string clearBonusLabel = string.Empty;

		int goukei = 0;
		// Running MP total kept across sessions; the reward is added to it and written back below.
		int gold = PlayerPrefs.GetInt ("MonsterZombieGold");
		
		// Each stage has a rate and a fixed clear bonus, and the time bonus is seconds times the
		// rate, rounded up by CeilToInt. Example on stage 4 with 37 seconds: 37 × 0.2 = 7.4 rounds
		// up to 8, the label reads 37秒x20% = 8MP, and the total is 8 + 700 = 708. The percentage
		// in each label is written by hand to match its multiplier. A stage outside 1–45 matches
		// nothing and pays 0 with empty labels.
		switch (StageNo) {
		case 1:
			timeCalculation = seconds * 0.1f;
			timeBonus = Mathf.CeilToInt (timeCalculation);
			timeResultLabel = seconds + "秒x10% = " + timeBonus + "MP";
			goukei = timeBonus + 200;
			clearBonusLabel = "200MP";
			break;
		case 2:
			timeCalculation = seconds * 0.12f;
			timeBonus = Mathf.CeilToInt (timeCalculation);
			timeResultLabel = seconds + "秒x12% = " + timeBonus + "MP";
			goukei = timeBonus + 300;
			clearBonusLabel = "300MP";
			break;
		case 3:
			timeCalculation = seconds * 0.14f;
			timeBonus = Mathf.CeilToInt (timeCalculation);
			timeResultLabel = seconds + "秒x14% = " + timeBonus + "MP";
			goukei = timeBonus + 500;
			clearBonusLabel = "500MP";
			break;
		case 4:
			timeCalculation = seconds * 0.2f;
			timeBonus = Mathf.CeilToInt (timeCalculation);
			timeResultLabel = seconds + "秒x20% = " + timeBonus + "MP";
			goukei = timeBonus + 700;
			clearBonusLabel = "700MP";
			break;
		case 5:
			timeCalculation = seconds * 0.25f;
			timeBonus = Mathf.CeilToInt (timeCalculation);
			timeResultLabel = seconds + "秒x25% = " + timeBonus + "MP";
			goukei = timeBonus + 1000;
			clearBonusLabel = "1000MP";
			break;
		case 6:
			timeCalculation = seconds * 0.27f;
			timeBonus = Mathf.CeilToInt (timeCalculation);
			timeResultLabel = seconds + "秒x27% = " + timeBonus + "MP";
			goukei = timeBonus + 1200;
			clearBonusLabel = "1200MP";
			break;
		case 7:
			timeCalculation = seconds * 0.27f;
			timeBonus = Mathf.CeilToInt (timeCalculation);
			timeResultLabel = seconds + "秒x27% = " + timeBonus + "MP";
			goukei = timeBonus + 1500;
			clearBonusLabel = "1500MP";
			break;
		case 8:
			timeCalculation = seconds * 0.27f;
			timeBonus = Mathf.CeilToInt (timeCalculation);
			timeResultLabel = seconds + "秒x27% = " + timeBonus + "MP";
			goukei = timeBonus + 2000;
			clearBonusLabel = "2000MP";
			break;
		case 9:
			timeCalculation = seconds * 0.27f;
			timeBonus = Mathf.CeilToInt (timeCalculation);
			timeResultLabel = seconds + "秒x27% = " + timeBonus + "MP";
			goukei = timeBonus + 2500;
			clearBonusLabel = "2500MP";
			break;
		case 10:
			timeCalculation = seconds * 0.3f;
			timeBonus = Mathf.CeilToInt (timeCalculation);
			timeResultLabel = seconds + "秒x30% = " + timeBonus + "MP";
			goukei = timeBonus + 3000;
			clearBonusLabel = "3000MP";
			break;
		// From stage 11 the rate is above 100%, so the time bonus exceeds the seconds count.
		// Example: 20 seconds at 1.3 gives 26.
		case 11:
			timeCalculation = seconds * 1.3f;
			timeBonus = Mathf.CeilToInt (timeCalculation);
			timeResultLabel = seconds + "秒x130% = " + timeBonus + "MP";
			goukei = timeBonus + 3000;
			clearBonusLabel = "3000MP";
			break;
		case 12:
			timeCalculation = seconds * 1.3f;
			timeBonus = Mathf.CeilToInt (timeCalculation);
			timeResultLabel = seconds + "秒x130% = " + timeBonus + "MP";
			goukei = timeBonus + 3500;
			clearBonusLabel = "3500MP";
			break;
		case 13:
			timeCalculation = seconds * 1.32f;
			timeBonus = Mathf.CeilToInt (timeCalculation);
			timeResultLabel = seconds + "秒x132% = " + timeBonus + "MP";
			goukei = timeBonus + 4000;
			clearBonusLabel = "4000MP";
			break;
		case 14:
			timeCalculation = seconds * 1.32f;
			timeBonus = Mathf.CeilToInt (timeCalculation);
			timeResultLabel = seconds + "秒x132% = " + timeBonus + "MP";
			goukei = timeBonus + 4000;
			clearBonusLabel = "4000MP";
			break;
		case 15:
			timeCalculation = seconds * 1.32f;
			timeBonus = Mathf.CeilToInt (timeCalculation);
			timeResultLabel = seconds + "秒x132% = " + timeBonus + "MP";
			goukei = timeBonus + 5000;
			clearBonusLabel = "5000MP";
			break;
		case 16:
			timeCalculation = seconds * 1.32f;
			timeBonus = Mathf.CeilToInt (timeCalculation);
			timeResultLabel = seconds + "秒x132% = " + timeBonus + "MP";
			goukei = timeBonus + 6000;
			clearBonusLabel = "6000MP";
			break;
		case 17:
			timeCalculation = seconds * 1.32f;
			timeBonus = Mathf.CeilToInt (timeCalculation);
			timeResultLabel = seconds + "秒x132% = " + timeBonus + "MP";
			goukei = timeBonus + 8000;
			clearBonusLabel = "8000MP";
			break;
		case 18:
			timeCalculation = seconds * 1.35f;
			timeBonus = Mathf.CeilToInt (timeCalculation);
			timeResultLabel = seconds + "秒x135% = " + timeBonus + "MP";
			goukei = timeBonus + 8000;
			clearBonusLabel = "8000MP";
			break;
		case 19:
			timeCalculation = seconds * 1.35f;
			timeBonus = Mathf.CeilToInt (timeCalculation);
			timeResultLabel = seconds + "秒x135% = " + timeBonus + "MP";
			goukei = timeBonus + 8000;
			clearBonusLabel = "8000MP";
			break;
		// From stage 20 the rate doubles or more. Example: 50 seconds at 2.0 gives 100, for a
		// total of 10100.
		case 20:
			timeCalculation = seconds * 2.0f;
			timeBonus = Mathf.CeilToInt (timeCalculation);
			timeResultLabel = seconds + "秒x200% = " + timeBonus + "MP";
			goukei = timeBonus + 10000;
			clearBonusLabel = "10000MP";
			break;
		case 21:
			timeCalculation = seconds * 2.1f;
			timeBonus = Mathf.CeilToInt (timeCalculation);
			timeResultLabel = seconds + "秒x210% = " + timeBonus + "MP";
			goukei = timeBonus + 10000;
			clearBonusLabel = "10000MP";
			break;
		case 22:
			timeCalculation = seconds * 2.2f;
			timeBonus = Mathf.CeilToInt (timeCalculation);
			timeResultLabel = seconds + "秒x220% = " + timeBonus + "MP";
			goukei = timeBonus + 12000;
			clearBonusLabel = "12000MP";
			break;
		case 23:
			timeCalculation = seconds * 2.2f;
			timeBonus = Mathf.CeilToInt (timeCalculation);
			timeResultLabel = seconds + "秒x220% = " + timeBonus + "MP";
			goukei = timeBonus + 12000;
			clearBonusLabel = "12000MP";
			break;
		case 24:
			timeCalculation = seconds * 2.4f;
			timeBonus = Mathf.CeilToInt (timeCalculation);
			timeResultLabel = seconds + "秒x240% = " + timeBonus + "MP";
			goukei = timeBonus + 14000;
			clearBonusLabel = "14000MP";
			break;
		case 25:
			timeCalculation = seconds * 2.5f;
			timeBonus = Mathf.CeilToInt (timeCalculation);
			timeResultLabel = seconds + "秒x250% = " + timeBonus + "MP";
			goukei = timeBonus + 14000;
			clearBonusLabel = "14000MP";
			break;
		case 26:
			timeCalculation = seconds * 2.6f;
			timeBonus = Mathf.CeilToInt (timeCalculation);
			timeResultLabel = seconds + "秒x260% = " + timeBonus + "MP";
			goukei = timeBonus + 16000;
			clearBonusLabel = "16000MP";
			break;
		case 27:
			timeCalculation = seconds * 2.7f;
			timeBonus = Mathf.CeilToInt (timeCalculation);
			timeResultLabel = seconds + "秒x270% = " + timeBonus + "MP";
			goukei = timeBonus + 16000;
			clearBonusLabel = "16000MP";
			break;
		case 28:
			timeCalculation = seconds * 3.0f;
			timeBonus = Mathf.CeilToInt (timeCalculation);
			timeResultLabel = seconds + "秒x300% = " + timeBonus + "MP";
			goukei = timeBonus + 18000;
			clearBonusLabel = "18000MP";
			break;
		case 29:
			timeCalculation = seconds * 3.0f;
			timeBonus = Mathf.CeilToInt (timeCalculation);
			timeResultLabel = seconds + "秒x300% = " + timeBonus + "MP";
			goukei = timeBonus + 18000;
			clearBonusLabel = "18000MP";
			break;
		case 30:
			timeCalculation = seconds * 3.0f;
			timeBonus = Mathf.CeilToInt (timeCalculation);
			timeResultLabel = seconds + "秒x300% = " + timeBonus + "MP";
			goukei = timeBonus + 20000;
			clearBonusLabel = "20000MP";
			break;
		// Stages 31 to 45 share the 300% rate and differ only in the fixed bonus: 40000, then
		// 45000 from stage 36, then 50000 from stage 40.
		case 31:
			timeCalculation = seconds * 3.0f;
			timeBonus = Mathf.CeilToInt (timeCalculation);
			timeResultLabel = seconds + "秒x300% = " + timeBonus + "MP";
			goukei = timeBonus + 40000;
			clearBonusLabel = "40000MP";
			break;
		case 32:
			timeCalculation = seconds * 3.0f;
			timeBonus = Mathf.CeilToInt (timeCalculation);
			timeResultLabel = seconds + "秒x300% = " + timeBonus + "MP";
			goukei = timeBonus + 40000;
			clearBonusLabel = "40000MP";
			break;
		case 33:
			timeCalculation = seconds * 3.0f;
			timeBonus = Mathf.CeilToInt (timeCalculation);
			timeResultLabel = seconds + "秒x300% = " + timeBonus + "MP";
			goukei = timeBonus + 40000;
			clearBonusLabel = "40000MP";
			break;
		case 34:
			timeCalculation = seconds * 3.0f;
			timeBonus = Mathf.CeilToInt (timeCalculation);
			timeResultLabel = seconds + "秒x300% = " + timeBonus + "MP";
			goukei = timeBonus + 40000;
			clearBonusLabel = "40000MP";
			break;
		case 35:
			timeCalculation = seconds * 3.0f;
			timeBonus = Mathf.CeilToInt (timeCalculation);
			timeResultLabel = seconds + "秒x300% = " + timeBonus + "MP";
			goukei = timeBonus + 40000;
			clearBonusLabel = "40000MP";
			break;
		case 36:
			timeCalculation = seconds * 3.0f;
			timeBonus = Mathf.CeilToInt (timeCalculation);
			timeResultLabel = seconds + "秒x300% = " + timeBonus + "MP";
			goukei = timeBonus + 45000;
			clearBonusLabel = "45000MP";
			break;
		case 37:
			timeCalculation = seconds * 3.0f;
			timeBonus = Mathf.CeilToInt (timeCalculation);
			timeResultLabel = seconds + "秒x300% = " + timeBonus + "MP";
			goukei = timeBonus + 45000;
			clearBonusLabel = "45000MP";
			break;
		case 38:
			timeCalculation = seconds * 3.0f;
			timeBonus = Mathf.CeilToInt (timeCalculation);
			timeResultLabel = seconds + "秒x300% = " + timeBonus + "MP";
			goukei = timeBonus + 45000;
			clearBonusLabel = "45000MP";
			break;
		case 39:
			timeCalculation = seconds * 3.0f;
			timeBonus = Mathf.CeilToInt (timeCalculation);
			timeResultLabel = seconds + "秒x300% = " + timeBonus + "MP";
			goukei = timeBonus + 45000;
			clearBonusLabel = "45000MP";
			break;
		case 40:
			timeCalculation = seconds * 3.0f;
			timeBonus = Mathf.CeilToInt (timeCalculation);
			timeResultLabel = seconds + "秒x300% = " + timeBonus + "MP";
			goukei = timeBonus + 50000;
			clearBonusLabel = "50000MP";
			break;
		case 41:
			timeCalculation = seconds * 3.0f;
			timeBonus = Mathf.CeilToInt (timeCalculation);
			timeResultLabel = seconds + "秒x300% = " + timeBonus + "MP";
			goukei = timeBonus + 50000;
			clearBonusLabel = "50000MP";
			break;
		case 42:
			timeCalculation = seconds * 3.0f;
			timeBonus = Mathf.CeilToInt (timeCalculation);
			timeResultLabel = seconds + "秒x300% = " + timeBonus + "MP";
			goukei = timeBonus + 50000;
			clearBonusLabel = "50000MP";
			break;
		case 43:
			timeCalculation = seconds * 3.0f;
			timeBonus = Mathf.CeilToInt (timeCalculation);
			timeResultLabel = seconds + "秒x300% = " + timeBonus + "MP";
			goukei = timeBonus + 50000;
			clearBonusLabel = "50000MP";
			break;
		case 44:
			timeCalculation = seconds * 3.0f;
			timeBonus = Mathf.CeilToInt (timeCalculation);
			timeResultLabel = seconds + "秒x300% = " + timeBonus + "MP";
			goukei = timeBonus + 50000;
			clearBonusLabel = "50000MP";
			break;
		case 45:
			timeCalculation = seconds * 3.0f;
			timeBonus = Mathf.CeilToInt (timeCalculation);
			timeResultLabel = seconds + "秒x300% = " + timeBonus + "MP";
			goukei = timeBonus + 50000;
			clearBonusLabel = "50000MP";
			break;
		}
		
		// These labels are found by name, so objects with these exact names must exist when Clear
		// runs.
		UILabel TimeBohus = GameObject.Find ("TimeBonusLabel").GetComponent<UILabel> ();
		UILabel ClearBohus = GameObject.Find ("ClearBonusLabel").GetComponent<UILabel> ();
		UILabel Label = GameObject.Find ("GoukeiLabel").GetComponent<UILabel> ();
		
		TimeBohus.text = timeResultLabel;
		ClearBohus.text = clearBonusLabel;
		Label.text = goukei + "MP";
		// Gold grows by the whole total, time bonus plus clear bonus, and is saved at once.
		gold += goukei;
		PlayerPrefs.SetInt ("MonsterZombieGold", gold);
		// Set here, so a hit during the clear slide can't run Clear again; Hit only runs Clear while
		// ClearFlg is false.
		ClearFlg = true;
		rootControl.ChangeOneSecFlg ();
		print ("Clear");
		
		// Slides ClearSprite to local y 155 over 0.7 seconds. The oncomplete settings make iTween
		// call OnCompleteHandler on this object when the slide ends, and that handler drives the
		// rest of the results sequence.
		iTween.MoveTo (GameObject.Find ("ClearSprite"), iTween.Hash ("y", 155, "time", 0.7f, "islocal", true
		  , "easetype", iTween.EaseType.easeOutCubic
		  , "oncomplete", "OnCompleteHandler", "oncompletetarget", this.gameObject));
	}

	void OnCompleteHandler ()
	{
		print ("Invoke");
		// Staggered starts: clear bonus at 0.2 s, time bonus at 0.8 s and total at 1.4 s. Each
		// slide lasts 0.7 s, so they overlap in that order.
		Invoke ("ClearBonus", 0.2f);
		Invoke ("TimeBonus", 0.8f);
		Invoke ("GoukeiBonus", 1.4f);
		
		// Counts clears across sessions. The count grows by exactly one per clear, so each
		// equality test below fires only on the 2nd or the 10th clear.
		int ClearCount = PlayerPrefs.GetInt ("MonsterClearCount");
		ClearCount += 1;
		if (ClearCount == 2) {
			GameObject.Find ("Root").SendMessage ("SetAppc");
			// At 1.6 s the review panel drops in, just after the total has started sliding.
			Invoke ("Review", 1.6f);
		}
		if (ClearCount == 10) {
			GameObject.Find ("Root").SendMessage ("SetAppc");
			// The Twitter panel uses the same timing on the 10th clear.
			Invoke ("Tweet", 1.6f);
		}
		
		PlayerPrefs.SetInt ("MonsterClearCount", ClearCount);
	}

	void TimeBonus ()
	{
		// The three bonus slides share the target x of -555, the duration and the easing; only the
		// sprite differs.
		iTween.MoveTo (GameObject.Find ("TimeBonusSprite"), iTween.Hash ("x", -555, "time", 0.7f, "islocal", true
		 , "easetype", iTween.EaseType.easeOutCubic));
		
	}

	void ClearBonus ()
	{
		iTween.MoveTo (GameObject.Find ("ClearBonusSprite"), iTween.Hash ("x", -555, "time", 0.7f, "islocal", true
		 , "easetype", iTween.EaseType.easeOutCubic));
		
	}

	void GoukeiBonus ()
	{
		iTween.MoveTo (GameObject.Find ("GoukeiSprite"), iTween.Hash ("x", -555, "time", 0.7f, "islocal", true
		 , "easetype", iTween.EaseType.easeOutCubic));
		// GameClear is called as the last slide starts, 1.4 s after the clear slide ends.
		DifMainScript rootControl = GameObject.Find ("Root").GetComponent<DifMainScript> ();
		rootControl.GameClear ();
	}

	void Review ()
	{
		// Moves to local y 0 with linear easing, unlike the eased result slides.
		iTween.MoveTo (GameObject.Find ("ReviewSprite"), iTween.Hash ("y", 0, "time", 0.7f, "islocal", true
		 , "easetype", iTween.EaseType.linear));
	}

	void Tweet ()
	{
		iTween.MoveTo (GameObject.Find ("TwitterSprite"), iTween.Hash ("y", 0, "time", 0.7f, "islocal", true
		 , "easetype", iTween.EaseType.linear));
	}

	/// <summary>
	/// Damage keeps lowering health and the slider after the clear, but the ClearFlg test lets
	/// Clear run only once. Example on stage 2 (2 health): two hits of 1.4 leave 0.6 and then -0.8,
	/// and Clear runs on the second hit.
	/// </summary>
	public void Hit (float AttackPower)
	{
		audio.PlayOneShot (Mon);
		
		LifeFloatWari -= AttackPower;
		LifeSli.sliderValue = LifeFloatWari / LifeFloat;
		if (LifeFloatWari <= 0 && !ClearFlg) {
			Clear ();
		}
	}

	public float GetLife ()
	{
		return LifeFloatWari;
	}

	/// <summary>
	/// AttackScript's AttackFlgClear reads this to stop its unit attacking once the goal is
	/// cleared.
	/// </summary>
	public bool GatClearFlg ()
	{
		return ClearFlg;
	}
}

/*
 * Drives one zombie from spawn to death. Start sets the route length from the saved stage number,
 * spawns a life-bar slider under the UI panel, and picks attack and defence from the clone's name.
 * ZombieWalk tweens the zombie from waypoint Root1 onward, and each tween's completion calls
 * ZombieWalk again. While the zombie touches a Goal or Gate, it attacks on a cooldown. Hit lowers
 * its life, refreshes the bar and triggers death once.
 */
using UnityEngine;

public class DifZombieScript : MonoBehaviour {
	/// <summary>
	/// Index of the next waypoint to walk to. It is raised as soon as each walk tween starts, so
	/// during a walk it already names the following waypoint.
	/// </summary>
	private  int RootNumber =1;
	private  int RootMax =3;
	/// <summary>
	/// Life on the slider's scale, starting full at 1.
	/// </summary>
	private  float LifeInt=1;
	//Lifeのtransform
	public Transform DifLife;
	/// <summary>
	/// Defaults that only apply when the name switch in Start matches no case.
	/// </summary>
	private  float DefencePower =0.3f;
	private  float AttackPower =0.3f;
	
	//死亡時のサウンド
	public AudioClip Death;
	private GameObject Target;
	private Camera MainCamera;
	private Camera UICamera;
	//生成したlifeの親に当たるpanel
	private GameObject panel;
	private GameObject Life;
	private Vector3 mPos;
	private UISlider LifeSli;
	
	/// <summary>
	/// Attack cooldown gate: cleared on each hit and set again by AttackFlgClear after AttackTime
	/// seconds.
	/// </summary>
	private bool AttackFlg = true;
	/// <summary>
	/// Makes sure ZombieDeath runs once even if Hit keeps arriving.
	/// </summary>
	private bool DeathFlg = false;
	private float AttackTime = 2.5f;
	
	private int StageNo;

	private GameObject[] GateCount = new GameObject[2];


	void  Start (){

		StageNo = PlayerPrefs.GetInt("MonsterStageSelect");


		// Stage above 19 walks to Root9, 11 to 19 to Root5, and any other stage to Root3. For
		// example, stage 15 gives RootMax 5.
		if(StageNo > 19){
			RootMax =9;
		}else if(StageNo > 10){
			RootMax =5;
		}else{
			RootMax =3;
		}

		AttackFlg = true;

		panel = GameObject.Find("Panel");
		//lifeをプレファブから生成
		Instantiate(DifLife,new Vector3(0,0,0),Quaternion.identity);
	
		//生成したlifeを取る
		Life = GameObject.Find("DifLife(Clone)");
		
		//名前をLifeにする
		Life.name = "Life";
		
		//自分の親をpanelにする
		Life.transform.parent =panel.transform;
	
		//サイズを設定する
		Life.transform.localScale = new Vector3(0.3f,0.25f,1f);

		MainCamera =GameObject.Find("Main Camera").GetComponent<Camera>();
		LifeSli = Life.GetComponent<UISlider>();

		UICamera =GameObject.Find("UICamera").GetComponent<Camera>();
	
		ZombieWalk();

		// Stats are keyed on the instantiated prefab's clone name, for example DifChef(Clone) gets
		// 0.7/0.7.
		switch(this.gameObject.name){
			case "DifZip(Clone)":
				DefencePower =0.1f;
			AttackPower =0.1f;
				break;
			case "DifBlue(Clone)":
				DefencePower =0.1f;
			AttackPower =0.2f;
				break;
			case "DifRed(Clone)":
				DefencePower =0.2f;
			AttackPower =0.2f;
				break;
			case "DifBodar(Clone)":
				DefencePower =0.2f;
			AttackPower =0.3f;
				break;
			case "DifWaldo(Clone)":
				DefencePower =0.3f;
			AttackPower =0.3f;
				break;
			case "DifSuit(Clone)":
				DefencePower =0.5f;
			AttackPower =0.3f;
				break;
			case "DifPink(Clone)":
				DefencePower =0.4f;
			AttackPower =0.4f;
				break;
			case "DifChef(Clone)":
				DefencePower =0.7f;
			AttackPower =0.7f;
				break;
			case "DifStop(Clone)":
				DefencePower =0.8f;
			AttackPower =0.8f;
				break;
			case "DifFire(Clone)":
				DefencePower =0.9f;
			AttackPower =0.9f;
				break;
			
			case "DifHat(Clone)":
				DefencePower =1.0f;
			AttackPower =1.0f;
				break;
				
			case "DifGang(Clone)":
				DefencePower =0.6f;
			AttackPower =1.4f;
				break;
			case "DifGeneral(Clone)":
				DefencePower =1.3f;
			AttackPower =1.3f;
				break;
			case "DifBrain(Clone)":
				DefencePower =1.5f;
			AttackPower =1.0f;
				break;
			case "DifHazmat(Clone)":
				DefencePower =2f;
			AttackPower =2f;
				break;
		}	
	}
	
	void Update(){
		// Takes a point offset up and left of the zombie, projects it to viewport space with the
		// main camera, then back into the UI camera's world. The z is flattened so the bar sits on
		// the UI plane.
		mPos = MainCamera.WorldToViewportPoint(gameObject.transform.position + new Vector3(-0.8f,1.8f,0));
		mPos = UICamera.ViewportToWorldPoint(mPos);
		mPos.z = 0f; 
		Life.transform.position = mPos;
	}
	
	//ゾンビの移動		
	void  ZombieWalk (){
		// Once RootNumber passes RootMax, no new tween starts and the zombie stays at its last
		// waypoint.
		if(RootMax >= RootNumber){
	
		// The integer Range excludes its upper bound, so this yields 1 or 2.
		int WalkRand = Random.Range(1,3);
	    switch(WalkRand){
			case 1:
				animation.CrossFade ("Zombie_walk01", 0.2f);
				break;
			case 2:
				animation.CrossFade ("Zombie_walk02", 0.2f);
				break;
			}
		string RootNo = "Root" + RootNumber;
		Target =GameObject.Find(RootNo);
		
		transform.LookAt(Target.transform);
		// Horizontal XZ distance only; height differences are ignored.
		float Distance = Mathf.Sqrt(Mathf.Pow(Mathf.Abs(	Target.transform.localPosition.x - this.gameObject.transform.localPosition.x), 2)+ Mathf.Pow(Mathf.Abs(Target.transform.localPosition.z - this.gameObject.transform.localPosition.z), 2));
	
		// Sets the tween time for a speed of 1.5 units per second; for example, 6 units takes 4 s.
		Distance = Distance/1.5f;
		// The oncomplete callback re-enters ZombieWalk, which chains the waypoint walks.
		iTween.MoveTo(gameObject,iTween.Hash("x",Target.transform.localPosition.x,"y",Target.transform.localPosition.y,"z",Target.transform.localPosition.z,"time",Distance,"islocal",true,"easetype",iTween.EaseType.linear,"oncompletetarget",this.gameObject,"oncomplete","ZombieWalk"));	
		RootNumber += 1;	
		}
	}
	
	//ゾンビが死亡時の処理
	void  ZombieDeath (){
		
		//ゾンビの動きを止める
		iTween.Stop(gameObject);

		//ゾンビの死亡アニメーション再生
		animation.CrossFade ("Zombie_death02", 0.2f);
		
		//ゾンビの死体消去
		Destroy (gameObject, 1);
		// The life bar is removed on the same one-second delay as the body.
		Destroy (Life,1);
		audio.PlayOneShot(Death);
		
		//ゾンビのカウントを減らす
		DifMainScript mainscript =  GameObject.Find("Root").GetComponent<DifMainScript>();
		mainscript.DelZombieCount ();
		
	}
	
	//攻撃
	void ZombieAttack(){
		int AttackRand = Random.Range(1,3);
		switch(AttackRand){
			case 1:
				animation.CrossFade ("Zombie_attack01", 0.2f);
				break;
			case 2:
				animation.CrossFade ("Zombie_attack02", 0.2f );
				break;
			}
		
		// Counts gates still present, to decide whether the way is open.
		GateCount = GameObject.FindGameObjectsWithTag("Gate");

		print ("GateCount.len" + GateCount.Length);

		// These tweens give no target coordinates; their 0.5 s time only sets when the callback
		// fires. At RootNumber 3, walking resumes once one gate remains. At 6, it resumes once
		// none remain. Otherwise ZombieAttack repeats. Any other position always resumes walking.
		if(RootNumber ==3){
			if(GateCount.Length ==1){
			iTween.MoveTo(gameObject,iTween.Hash("time",0.5f,"islocal",true,"easetype",iTween.EaseType.linear,"oncompletetarget",this.gameObject,"oncomplete","ZombieWalk"));
			}else{
			iTween.MoveTo(gameObject,iTween.Hash("time",0.5f,"islocal",true,"easetype",iTween.EaseType.linear,"oncompletetarget",this.gameObject,"oncomplete","ZombieAttack"));
			}
		}else if(RootNumber ==6){
			if(GateCount.Length ==0){
			iTween.MoveTo(gameObject,iTween.Hash("time",0.5f,"islocal",true,"easetype",iTween.EaseType.linear,"oncompletetarget",this.gameObject,"oncomplete","ZombieWalk"));
			}else{
			iTween.MoveTo(gameObject,iTween.Hash("time",0.5f,"islocal",true,"easetype",iTween.EaseType.linear,"oncompletetarget",this.gameObject,"oncomplete","ZombieAttack"));
			}
		}else{
		iTween.MoveTo(gameObject,iTween.Hash("time",0.5f,"islocal",true,"easetype",iTween.EaseType.linear,"oncompletetarget",this.gameObject,"oncomplete","ZombieWalk"));		
		}
	}
	
	//攻撃を受けたときの処理
	public void Hit (float AttackPower,bool KantuFlg){
		// A normal hit only hurts when attack is at least defence, and costs the difference. With
		// defence 0.3, attack 0.5 removes 0.2, while attack 0.2 does nothing. A piercing hit
		// subtracts the full attack.
		if(KantuFlg ==false){
			float DefVal = DefencePower - AttackPower;
			if(DefVal <=0){
				LifeInt += DefencePower - AttackPower;
			}
		}else{
			LifeInt =LifeInt - AttackPower;
		}
		if(LifeInt <= 0 && !DeathFlg){
			//消滅（死亡）
			DeathFlg = true;
			ZombieDeath();
		}
		// Runs after death too, so the slider can receive a value at or below zero.
		LifeSli.sliderValue =LifeInt;
	}
	void ok(){
		print ("ok");
	}
	
	public float GetLife(){
		return LifeInt;
	}
	/// <summary>
	/// Fires every physics step while overlapping. AttackFlg limits this to one hit per AttackTime,
	/// and only on targets whose life is above 0.
	/// </summary>
	void OnTriggerStay (Collider other) {
		if(other.tag =="Goal" && AttackFlg){
			DifGoalScript script =  other.GetComponent<DifGoalScript>();
			float life = script.GetLife();
			if(life >0){
				ZombieAttack();		
		 		script.Hit(AttackPower);
				AttackFlg = false;
				Invoke("AttackFlgClear",AttackTime);

			}
		}
		if(other.tag =="Gate" && AttackFlg){

			DifGateScript script =  other.GetComponent<DifGateScript>();
			float life = script.GetLife();
			if(life >0){
				ZombieAttack();		
				script.Hit(AttackPower);
				AttackFlg = false;
				Invoke("AttackFlgClear",AttackTime);
			}


		}
	}

	void AttackFlgClear(){
		AttackFlg = true;
	}
}

/*
 * Controls one spawned enemy that walks a chain of waypoint objects, stops to strike goals, gates
 * and weapons it touches, takes damage and dies. Start reads the stage number and this monster's
 * level from PlayerPrefs. It picks a route length and a stat set by object name, creates a
 * floating life gauge, and then starts the walk. ZombieWalk and ZombieAttack hand control to each
 * other through iTween completion callbacks, and TriggerFlg, which the trigger events set and
 * clear, decides which one runs next. Hit lowers the life the gauge displays, and the first time
 * that life reaches zero ZombieDeath removes the object and tells DifMainScript on the "Root"
 * object.
 */
using UnityEngine;

public class DifMonsterScript : MonoBehaviour {
	//Root設定
	int RootNumber = 1;		//進行ルート数初期化
	/// <summary>
	/// Last waypoint index on the route. Start replaces this starting value with 17, 26 or 36
	/// depending on the stage.
	/// </summary>
	int RootMax = 3;		//進行ルート数

	/// <summary>
	/// Current life. Hit lowers it, the gauge shows it as a fraction, and the monster dies once it
	/// is zero or less.
	/// </summary>
	float LifeFloat = 1.0f;			//生命力
	/// <summary>
	/// Life at full strength, copied from LifeFloat after the level table so the gauge can show
	/// LifeFloat as a fraction of it.
	/// </summary>
	float KijyunLifeFloat = 1.0f;		//生命力基準
	/// <summary>
	/// Subtracted from each non-piercing hit in Hit, so attacks no stronger than this value do no
	/// damage.
	/// </summary>
	float DefencePower = 0.3f;		//防御力
	/// <summary>
	/// Damage this monster passes to a goal, gate or weapon each time the attack cooldown allows a
	/// strike.
	/// </summary>
	float AttackPower = 0.3f;		//攻撃力
	/// <summary>
	/// Walking pace. ZombieWalk divides each leg's length by it to get that leg's tween time.
	/// </summary>
	float SpeedFloat = 1.5f;		//移動速度

	//Canvas関係
	GameObject Target;		//ゲートのターゲット
	Camera MainCamera;
	Camera UICamera;
	GameObject panel;
	/// <summary>
	/// Gauge instance made from DifLife in Start. Update moves it every frame, and it is destroyed
	/// together with the monster.
	/// </summary>
	GameObject Life;		//ライフゲージ
	Vector3 mPos;			//ライフゲージ用Vector
	UISlider LifeSli;
	public Transform DifLife;  //プレハブ Canvas

	//エフェクト関連
	public Transform SwordEffect;
	public Transform MagicEffect;
	public Transform CannonEffect;
	public Transform BalistaEffect;

	//敵ヒット関係
	bool AttackFlg = true;		//追撃タイミング可
	float AttackTime = 2.5f;		//追撃タイミング
	GameObject[] GateCount = new GameObject[2];		//ゲート数
	/// <summary>
	/// True while the monster is inside a goal, gate or weapon trigger. ZombieAttack checks it to
	/// choose between attacking again and walking on.
	/// </summary>
	bool TriggerFlg;		//衝突判定フラグ
	bool DeathFlg;		//死亡済みフラグ

	//サウンド関係
	public AudioClip Death;

	//ゲームスピードセット
	int StageNo;

//*******************************************************************
//
//	初期化処理
//
//*******************************************************************

	void Start () {
		// PlayerPrefs.GetInt returns 0 when the key is missing, and 0 falls into the shortest
		// route below.
		StageNo = PlayerPrefs.GetInt("MonsterStageSelect");		//ステージNo獲得

		//Rootの数マッチング
		if(StageNo > 19){
			// Route length by stage: above 19 gives 36 waypoints, 11 to 19 gives 26, and 10 or
			// less gives 17. For example, stage 15 walks Root1 through Root26.
			RootMax = 36;
		}
		else if (StageNo > 10){
			RootMax = 26;
		}
		else{
			RootMax = 17;
		}

		AttackFlg=true;

		//GameObject取得
		panel = GameObject.Find("Panel");

		//Canvas作成
		Instantiate(DifLife, new Vector3(0,0,0), Quaternion.identity);

		//ライフ情報
		Life = GameObject.Find("DifLife(Clone)");
		// Renaming the new clone at once means the Find above matches only this monster's gauge,
		// because every gauge made earlier has already been renamed "Life".
		Life.name = "Life";
		// Setting the parent keeps the gauge's world scale, so the local scale is reset to 1
		// afterwards to match the Panel's space.
		Life.transform.parent = panel.transform;
		Life.transform.localScale = new Vector3(1,1,1);
		// Hit writes the remaining-life fraction into this slider.
		LifeSli = Life.GetComponent<UISlider>();  //UI要素を紐づけ

		// Update needs both cameras to map the monster's world position onto the UI layer.
		MainCamera = GameObject.Find("Main Camera").GetComponent<Camera>();
		UICamera = GameObject.Find("UICamera").GetComponent<Camera>();

		//モンスターの名前で防御と攻撃力と体力を調整
		switch(gameObject.name){
		case "DifBlue(Clone)":
		//防御力・攻撃力設定
		//体力*速さ
		int MonsterLevel1 = PlayerPrefs.GetInt("MonsterLevel1");		//LV取り出し
		// Levels 1 to 10 each set all four stats. Any other value, including 0 for a missing key,
		// reaches default and keeps the field defaults. For example, level 3 here gives defence
		// 0.3, attack 0.3, life 1.1 and speed 1.5.
		switch(MonsterLevel1){
			case 1:
				DefencePower = 0.1f;
				AttackPower = 0.1f;
				LifeFloat = 1;
				SpeedFloat = 1.5f;
				break;
			case 2:
				DefencePower = 0.2f;
				AttackPower = 0.2f;
				LifeFloat = 1;
				SpeedFloat = 1.5f;
				break;
			case 3:
				DefencePower = 0.3f;
				AttackPower = 0.3f;
				LifeFloat = 1.1f;
				SpeedFloat = 1.5f;
				break;
			case 4:
				DefencePower = 0.4f;
				AttackPower = 0.4f;
				LifeFloat = 1.1f;
				SpeedFloat = 1.5f;
				break;
			case 5:
				DefencePower = 0.5f;
				AttackPower = 0.5f;
				LifeFloat = 1.2f;
				SpeedFloat = 1.5f;
				break;
			case 6:
				DefencePower = 0.6f;
				AttackPower = 0.6f;
				LifeFloat = 1.2f;
				SpeedFloat = 1.5f;
				break;
			case 7:
				DefencePower = 0.7f;
				AttackPower = 0.7f;
				LifeFloat = 1.3f;
				SpeedFloat = 1.5f;
				break;
			case 8:
				DefencePower = 0.8f;
				AttackPower = 0.8f;
				LifeFloat = 1.3f;
				SpeedFloat = 1.5f;
				break;
			case 9:
				DefencePower = 0.9f;
				AttackPower = 0.9f;
				LifeFloat = 1.4f;
				SpeedFloat = 1.5f;
				break;
			case 10:
				DefencePower = 1.0f;
				AttackPower = 1.0f;
				LifeFloat = 1.4f;
				SpeedFloat = 1.5f;
				break;
			default:
				break;
			}
			break;
		case "DifOrange(Clone)":
			int MonsterLevel2 = PlayerPrefs.GetInt("MonsterLevel2");		//LV取り出し
			switch(MonsterLevel2){
			case 1:
				DefencePower = 0.1f;
				AttackPower = 0.1f;
				LifeFloat = 1;
				SpeedFloat = 1.5f;
				break;
			case 2:
				DefencePower = 0.2f;
				AttackPower = 0.1f;
				LifeFloat = 1;
				SpeedFloat = 1.5f;
				break;
			case 3:
				DefencePower = 0.2f;
				AttackPower = 0.2f;
				LifeFloat = 1;
				SpeedFloat = 1.5f;
				break;
			case 4:
				DefencePower = 0.2f;
				AttackPower = 0.3f;
				LifeFloat = 1.1f;
				SpeedFloat = 1.5f;
				break;
			case 5:
				DefencePower = 0.4f;
				AttackPower = 0.5f;
				LifeFloat = 1.1f;
				SpeedFloat = 1.5f;
				break;
			case 6:
				DefencePower = 0.5f;
				AttackPower = 0.6f;
				LifeFloat = 1.1f;
				SpeedFloat = 1.5f;
				break;
			case 7:
				DefencePower = 0.7f;
				AttackPower = 0.7f;
				LifeFloat = 1.2f;
				SpeedFloat = 1.5f;
				break;
			case 8:
				DefencePower = 0.9f;
				AttackPower = 0.9f;
				LifeFloat = 1.3f;
				SpeedFloat = 1.5f;
				break;
			case 9:
				DefencePower = 1.0f;
				AttackPower = 1.0f;
				LifeFloat = 1.4f;
				SpeedFloat = 1.5f;
				break;
			case 10:
				DefencePower = 1.2f;
				AttackPower = 1.2f;
				LifeFloat = 1.6f;
				SpeedFloat = 1.5f;
				break;
			default:
				break;
			}
			break;
		case "DifWhite(Clone)":
			int MonsterLevel3 = PlayerPrefs.GetInt("MonsterLevel3");		//LV取り出し
			switch(MonsterLevel3){
			case 1:
				DefencePower = 0.2f;
				AttackPower = 0.2f;
				LifeFloat = 1.2f;
				SpeedFloat = 1.5f;
				break;
			case 2:
				DefencePower = 0.4f;
				AttackPower = 0.4f;
				LifeFloat = 1.4f;
				SpeedFloat = 1.5f;
				break;
			case 3:
				DefencePower = 0.6f;
				AttackPower = 0.6f;
				LifeFloat = 1.6f;
				SpeedFloat = 1.5f;
				break;
			case 4:
				DefencePower = 0.8f;
				AttackPower = 0.8f;
				LifeFloat = 1.6f;
				SpeedFloat = 1.5f;
				break;
			case 5:
				DefencePower = 0.9f;
				AttackPower = 0.9f;
				LifeFloat = 1.6f;
				SpeedFloat = 1.5f;
				break;
			case 6:
				DefencePower = 0.9f;
				AttackPower = 1.0f;
				LifeFloat = 1.7f;
				SpeedFloat = 1.5f;
				break;
			case 7:
				DefencePower = 1.0f;
				AttackPower = 1.0f;
				LifeFloat = 1.7f;
				SpeedFloat = 1.5f;
				break;
			case 8:
				DefencePower = 1.1f;
				AttackPower = 1.0f;
				LifeFloat = 1.7f;
				SpeedFloat = 1.5f;
				break;
			case 9:
				DefencePower = 1.2f;
				AttackPower = 1.2f;
				LifeFloat = 1.8f;
				SpeedFloat = 1.5f;
				break;
			case 10:
				DefencePower = 1.3f;
				AttackPower = 1.3f;
				LifeFloat = 1.8f;
				SpeedFloat = 1.5f;
				break;
			default:
				break;
			}
			break;
		// Unlike most tables, this one raises speed with level, from 0.9 at level 1 up to 1.5 from
		// level 9 on, while life starts high at 2.0.
		case "DifSaru(Clone)":
			int MonsterLevel4 = PlayerPrefs.GetInt("MonsterLevel4");		//LV取り出し
			switch(MonsterLevel4){
			case 1:
				DefencePower = 0.2f;
				AttackPower = 0.2f;
				LifeFloat = 2.0f;
				SpeedFloat = 0.9f;
				break;
			case 2:
				DefencePower = 0.3f;
				AttackPower = 0.3f;
				LifeFloat = 2.1f;
				SpeedFloat = 1.0f;
				break;
			case 3:
				DefencePower = 0.3f;
				AttackPower = 0.3f;
				LifeFloat = 2.2f;
				SpeedFloat = 1.0f;
				break;
			case 4:
				DefencePower = 0.4f;
				AttackPower = 0.4f;
				LifeFloat = 2.3f;
				SpeedFloat = 1.1f;
				break;
			case 5:
				DefencePower = 0.5f;
				AttackPower = 0.5f;
				LifeFloat = 2.4f;
				SpeedFloat = 1.1f;
				break;
			case 6:
				DefencePower = 0.6f;
				AttackPower = 0.6f;
				LifeFloat = 2.5f;
				SpeedFloat = 1.2f;
				break;
			case 7:
				DefencePower = 0.7f;
				AttackPower = 0.7f;
				LifeFloat = 2.6f;
				SpeedFloat = 1.3f;
				break;
			case 8:
				DefencePower = 0.8f;
				AttackPower = 0.8f;
				LifeFloat = 2.7f;
				SpeedFloat = 1.4f;
				break;
			case 9:
				DefencePower = 0.9f;
				AttackPower = 0.9f;
				LifeFloat = 2.8f;
				SpeedFloat = 1.5f;
				break;
			case 10:
				DefencePower = 1.0f;
				AttackPower = 1.0f;
				LifeFloat = 3.0f;
				SpeedFloat = 1.5f;
				break;
			default:
				break;
			}	
			break;
		case "DifPattun(Clone)":
			int MonsterLevel5 = PlayerPrefs.GetInt("MonsterLevel5");		//LV取り出し
			switch(MonsterLevel5){
			case 1:
				DefencePower = 0.2f;
				AttackPower = 0.2f;
				LifeFloat = 1;
				SpeedFloat = 1.5f;
				break;
			case 2:
				DefencePower = 0.4f;
				AttackPower = 0.2f;
				LifeFloat = 1;
				SpeedFloat = 1.5f;
				break;
			case 3:
				DefencePower = 0.6f;
				AttackPower = 0.3f;
				LifeFloat = 1.1f;
				SpeedFloat = 1.5f;
				break;
			case 4:
				DefencePower = 0.8f;
				AttackPower = 0.4f;
				LifeFloat = 1.1f;
				SpeedFloat = 1.5f;
				break;
			case 5:
				DefencePower = 1.0f;
				AttackPower = 0.5f;
				LifeFloat = 1.2f;
				SpeedFloat = 1.5f;
				break;
			case 6:
				DefencePower = 1.2f;
				AttackPower = 0.6f;
				LifeFloat = 1.2f;
				SpeedFloat = 1.5f;
				break;
			case 7:
				DefencePower = 1.4f;
				AttackPower = 0.7f;
				LifeFloat = 1.3f;
				SpeedFloat = 1.5f;
				break;
			case 8:
				DefencePower = 1.6f;
				AttackPower = 0.8f;
				LifeFloat = 1.3f;
				SpeedFloat = 1.5f;
				break;
			case 9:
				DefencePower = 1.8f;
				AttackPower = 0.9f;
				LifeFloat = 1.4f;
				SpeedFloat = 1.5f;
				break;
			case 10:
				DefencePower = 2.0f;
				AttackPower = 1.0f;
				LifeFloat = 1.4f;
				SpeedFloat = 1.5f;
				break;
			default:
				break;
			}
			break;
		// Life stays at 1 for every level here; only defence, attack and speed rise, with speed
		// climbing from 1.6 to 3.0.
		case "DifPierot(Clone)":
			int MonsterLevel6 = PlayerPrefs.GetInt("MonsterLevel6");		//LV取り出し
			switch(MonsterLevel6){
			case 1:
				DefencePower = 0.2f;
				AttackPower = 0.2f;
				LifeFloat = 1;
				SpeedFloat = 1.6f;
				break;
			case 2:
				DefencePower = 0.3f;
				AttackPower = 0.3f;
				LifeFloat = 1;
				SpeedFloat = 1.8f;
				break;
			case 3:
				DefencePower = 0.3f;
				AttackPower = 0.3f;
				LifeFloat = 1;
				SpeedFloat = 2.0f;
				break;
			case 4:
				DefencePower = 0.4f;
				AttackPower = 0.4f;
				LifeFloat = 1;
				SpeedFloat = 2.2f;
				break;
			case 5:
				DefencePower = 0.4f;
				AttackPower = 0.4f;
				LifeFloat = 1;
				SpeedFloat = 2.4f;
				break;
			case 6:
				DefencePower = 0.6f;
				AttackPower = 0.6f;
				LifeFloat = 1;
				SpeedFloat = 2.6f;
				break;
			case 7:
				DefencePower = 0.7f;
				AttackPower = 0.7f;
				LifeFloat = 1;
				SpeedFloat = 2.7f;
				break;
			case 8:
				DefencePower = 0.8f;
				AttackPower = 0.8f;
				LifeFloat = 1;
				SpeedFloat = 2.8f;
				break;
			case 9:
				DefencePower = 0.9f;
				AttackPower = 0.9f;
				LifeFloat = 1;
				SpeedFloat = 2.9f;
				break;
			case 10:
				DefencePower = 1.0f;
				AttackPower = 1.0f;
				LifeFloat = 1;
				SpeedFloat = 3.0f;
				break;
			default:
				break;
			}
			break;
		case "DifL(Clone)":
			int MonsterLevel7 = PlayerPrefs.GetInt("MonsterLevel7");		//LV取り出し
			switch(MonsterLevel7){
			case 1:
				DefencePower = 0.2f;
				AttackPower = 0.2f;
				LifeFloat = 1;
				SpeedFloat = 1.5f;
				break;
			case 2:
				DefencePower = 0.2f;
				AttackPower = 0.4f;
				LifeFloat = 1;
				SpeedFloat = 1.5f;
				break;
			case 3:
				DefencePower = 0.3f;
				AttackPower = 0.6f;
				LifeFloat = 1.1f;
				SpeedFloat = 1.5f;
				break;
			case 4:
				DefencePower = 0.4f;
				AttackPower = 0.8f;
				LifeFloat = 1.1f;
				SpeedFloat = 1.5f;
				break;
			case 5:
				DefencePower = 0.5f;
				AttackPower = 1.0f;
				LifeFloat = 1.2f;
				SpeedFloat = 1.5f;
				break;
			case 6:
				DefencePower = 0.6f;
				AttackPower = 1.2f;
				LifeFloat = 1.2f;
				SpeedFloat = 1.5f;
				break;
			case 7:
				DefencePower = 0.7f;
				AttackPower = 1.4f;
				LifeFloat = 1.3f;
				SpeedFloat = 1.5f;
				break;
			case 8:
				DefencePower = 0.8f;
				AttackPower = 1.6f;
				LifeFloat = 1.3f;
				SpeedFloat = 1.5f;
				break;
			case 9:
				DefencePower = 0.9f;
				AttackPower = 1.8f;
				LifeFloat = 1.4f;
				SpeedFloat = 1.5f;
				break;
			case 10:
				DefencePower = 1.0f;
				AttackPower = 2.0f;
				LifeFloat = 1.4f;
				SpeedFloat = 1.5f;
				break;
			default:
				break;
			}
			break;
		case "DifKuneo(Clone)":
			// Life and speed stay at 1.5 for every level; only defence and attack climb, in steps
			// of 0.1.
			int MonsterLevel8 = PlayerPrefs.GetInt("MonsterLevel8");		//LV取り出し
			switch(MonsterLevel8){
			case 1:
				DefencePower = 0.7f;
				AttackPower = 0.7f;
				LifeFloat = 1.5f;
				SpeedFloat = 1.5f;
				break;
			case 2:
				DefencePower = 0.8f;
				AttackPower = 0.8f;
				LifeFloat = 1.5f;
				SpeedFloat = 1.5f;
				break;
			case 3:
				DefencePower = 0.9f;
				AttackPower = 0.9f;
				LifeFloat = 1.5f;
				SpeedFloat = 1.5f;
				break;
			case 4:
				DefencePower = 1.0f;
				AttackPower = 1.0f;
				LifeFloat = 1.5f;
				SpeedFloat = 1.5f;
				break;
			case 5:
				DefencePower = 1.1f;
				AttackPower = 1.1f;
				LifeFloat = 1.5f;
				SpeedFloat = 1.5f;
				break;
			case 6:
				DefencePower = 1.2f;
				AttackPower = 1.2f;
				LifeFloat = 1.5f;
				SpeedFloat = 1.5f;
				break;
			case 7:
				DefencePower = 1.3f;
				AttackPower = 1.3f;
				LifeFloat = 1.5f;
				SpeedFloat = 1.5f;
				break;
			case 8:
				DefencePower = 1.4f;
				AttackPower = 1.4f;
				LifeFloat = 1.5f;
				SpeedFloat = 1.5f;
				break;
			case 9:
				DefencePower = 1.5f;
				AttackPower = 1.5f;
				LifeFloat = 1.5f;
				SpeedFloat = 1.5f;
				break;
			case 10:
				DefencePower = 1.6f;
				AttackPower = 1.6f;
				LifeFloat = 1.5f;
				SpeedFloat = 1.5f;
				break;
			default:
				break;
			}
			break;
		case "DifBlack(Clone)":
			int MonsterLevel9 = PlayerPrefs.GetInt("MonsterLevel9");		//LV取り出し
			switch(MonsterLevel9){
			case 1:
				DefencePower = 0.7f;
				AttackPower = 0.7f;
				LifeFloat = 1.5f;
				SpeedFloat = 1.5f;
				break;
			case 2:
				DefencePower = 0.8f;
				AttackPower = 0.8f;
				LifeFloat = 1.5f;
				SpeedFloat = 1.7f;
				break;
			case 3:
				DefencePower = 0.9f;
				AttackPower = 0.9f;
				LifeFloat = 1.5f;
				SpeedFloat = 1.9f;
				break;
			case 4:
				DefencePower = 1.0f;
				AttackPower = 1.0f;
				LifeFloat = 1.5f;
				SpeedFloat = 2.1f;
				break;
			case 5:
				DefencePower = 1.1f;
				AttackPower = 1.1f;
				LifeFloat = 1.5f;
				SpeedFloat = 2.3f;
				break;
			case 6:
				DefencePower = 1.2f;
				AttackPower = 1.2f;
				LifeFloat = 1.5f;
				SpeedFloat = 2.5f;
				break;
			case 7:
				DefencePower = 1.3f;
				AttackPower = 1.3f;
				LifeFloat = 1.5f;
				SpeedFloat = 2.7f;
				break;
			case 8:
				DefencePower = 1.4f;
				AttackPower = 1.4f;
				LifeFloat = 1.5f;
				SpeedFloat = 2.9f;
				break;
			case 9:
				DefencePower = 1.5f;
				AttackPower = 1.5f;
				LifeFloat = 1.5f;
				SpeedFloat = 3.1f;
				break;
			case 10:
				DefencePower = 1.6f;
				AttackPower = 1.6f;
				LifeFloat = 1.5f;
				SpeedFloat = 3.2f;
				break;
			default:
				break;
			}
			break;
		case "DifFranken(Clone)":
			int MonsterLevel10 = PlayerPrefs.GetInt("MonsterLevel10");		//LV取り出し
			switch(MonsterLevel10){
			case 1:
				DefencePower = 0.7f;
				AttackPower = 0.7f;
				LifeFloat = 2.0f;
				SpeedFloat = 1.5f;
				break;
			case 2:
				DefencePower = 0.8f;
				AttackPower = 0.8f;
				LifeFloat = 2.2f;
				SpeedFloat = 1.5f;
				break;
			case 3:
				DefencePower = 0.9f;
				AttackPower = 0.9f;
				LifeFloat = 2.4f;
				SpeedFloat = 1.5f;
				break;
			case 4:
				DefencePower = 1.0f;
				AttackPower = 1.0f;
				LifeFloat = 2.6f;
				SpeedFloat = 1.5f;
				break;
			case 5:
				DefencePower = 1.1f;
				AttackPower = 1.1f;
				LifeFloat = 2.8f;
				SpeedFloat = 1.5f;
				break;
			case 6:
				DefencePower = 1.2f;
				AttackPower = 1.2f;
				LifeFloat = 3.0f;
				SpeedFloat = 1.5f;
				break;
			case 7:
				DefencePower = 1.3f;
				AttackPower = 1.3f;
				LifeFloat = 3.2f;
				SpeedFloat = 1.5f;
				break;
			case 8:
				DefencePower = 1.4f;
				AttackPower = 1.4f;
				LifeFloat = 3.4f;
				SpeedFloat = 1.5f;
				break;
			case 9:
				DefencePower = 1.5f;
				AttackPower = 1.5f;
				LifeFloat = 3.6f;
				SpeedFloat = 1.5f;
				break;
			case 10:
				DefencePower = 1.6f;
				AttackPower = 1.6f;
				LifeFloat = 4.0f;
				SpeedFloat = 1.5f;
				break;
			default:
				break;
			}
			break;
		case "DifHana(Clone)":
			int MonsterLevel11 = PlayerPrefs.GetInt("MonsterLevel11");		//LV取り出し
			switch(MonsterLevel11){
			case 1:
				DefencePower = 1.0f;
				AttackPower = 0.7f;
				LifeFloat = 1.5f;
				SpeedFloat = 1.5f;
				break;
			case 2:
				DefencePower = 1.2f;
				AttackPower = 0.8f;
				LifeFloat = 1.5f;
				SpeedFloat = 1.5f;
				break;
			case 3:
				DefencePower = 1.4f;
				AttackPower = 0.9f;
				LifeFloat = 1.5f;
				SpeedFloat = 1.5f;
				break;
			case 4:
				DefencePower = 1.6f;
				AttackPower = 1.0f;
				LifeFloat = 1.5f;
				SpeedFloat = 1.5f;
				break;
			case 5:
				DefencePower = 1.8f;
				AttackPower = 1.1f;
				LifeFloat = 1.5f;
				SpeedFloat = 1.5f;
				break;
			case 6:
				DefencePower = 2.0f;
				AttackPower = 1.2f;
				LifeFloat = 1.5f;
				SpeedFloat = 1.5f;
				break;
			case 7:
				DefencePower = 2.2f;
				AttackPower = 1.3f;
				LifeFloat = 1.5f;
				SpeedFloat = 1.5f;
				break;
			case 8:
				DefencePower = 2.4f;
				AttackPower = 1.4f;
				LifeFloat = 1.5f;
				SpeedFloat = 1.5f;
				break;
			case 9:
				DefencePower = 2.6f;
				AttackPower = 1.5f;
				LifeFloat = 1.5f;
				SpeedFloat = 1.5f;
				break;
			case 10:
				DefencePower = 3.0f;
				AttackPower = 1.6f;
				LifeFloat = 1.5f;
				SpeedFloat = 1.5f;
				break;
			default:
				break;
			}
			break;
		case "DifHibiki(Clone)":
			int MonsterLevel12 = PlayerPrefs.GetInt("MonsterLevel12");		//LV取り出し
			switch(MonsterLevel12){
			case 1:
				DefencePower = 1.0f;
				AttackPower = 1.0f;
				LifeFloat = 2.0f;
				SpeedFloat = 1.7f;
				break;
			case 2:
				DefencePower = 1.2f;
				AttackPower = 1.2f;
				LifeFloat = 2.0f;
				SpeedFloat = 1.7f;
				break;
			case 3:
				DefencePower = 1.4f;
				AttackPower = 1.4f;
				LifeFloat = 2.0f;
				SpeedFloat = 1.7f;
				break;
			case 4:
				DefencePower = 1.6f;
				AttackPower = 1.6f;
				LifeFloat = 2.0f;
				SpeedFloat = 1.7f;
				break;
			case 5:
				DefencePower = 1.8f;
				AttackPower = 1.8f;
				LifeFloat = 2.0f;
				SpeedFloat = 1.7f;
				break;
			case 6:
				DefencePower = 2.0f;
				AttackPower = 2.0f;
				LifeFloat = 2.0f;
				SpeedFloat = 1.7f;
				break;
			case 7:
				DefencePower = 2.2f;
				AttackPower = 2.2f;
				LifeFloat = 2.0f;
				SpeedFloat = 1.7f;
				break;
			case 8:
				DefencePower = 2.4f;
				AttackPower = 2.4f;
				LifeFloat = 2.0f;
				SpeedFloat = 1.7f;
				break;
			case 9:
				DefencePower = 2.6f;
				AttackPower = 2.6f;
				LifeFloat = 2.0f;
				SpeedFloat = 1.7f;
				break;
			case 10:
				DefencePower = 3.0f;
				AttackPower = 3.0f;
				LifeFloat = 2.0f;
				SpeedFloat = 1.7f;
				break;
			default:
				break;
			}
			break;
		// Attack stays at 1.0 for every level while defence and life climb, with life reaching 5.0
		// at level 10.
		case "DifKuchinashi(Clone)":
			int MonsterLevel13 = PlayerPrefs.GetInt("MonsterLevel13");		//LV取り出し
			switch(MonsterLevel13){
			case 1:
				DefencePower = 1.0f;
				AttackPower = 1.0f;
				LifeFloat = 2.0f;
				SpeedFloat = 1.2f;
				break;
			case 2:
				DefencePower = 1.2f;
				AttackPower = 1.0f;
				LifeFloat = 2.0f;
				SpeedFloat = 1.2f;
				break;
			case 3:
				DefencePower = 1.4f;
				AttackPower = 1.0f;
				LifeFloat = 2.4f;
				SpeedFloat = 1.2f;
				break;
			case 4:
				DefencePower = 1.6f;
				AttackPower = 1.0f;
				LifeFloat = 2.4f;
				SpeedFloat = 1.2f;
				break;
			case 5:
				DefencePower = 1.8f;
				AttackPower = 1.0f;
				LifeFloat = 2.6f;
				SpeedFloat = 1.2f;
				break;
			case 6:
				DefencePower = 2.0f;
				AttackPower = 1.0f;
				LifeFloat = 2.8f;
				SpeedFloat = 1.2f;
				break;
			case 7:
				DefencePower = 2.2f;
				AttackPower = 1.0f;
				LifeFloat = 3.0f;
				SpeedFloat = 1.2f;
				break;
			case 8:
				DefencePower = 2.4f;
				AttackPower = 1.0f;
				LifeFloat = 3.5f;
				SpeedFloat = 1.2f;
				break;
			case 9:
				DefencePower = 2.6f;
				AttackPower = 1.0f;
				LifeFloat = 4.5f;
				SpeedFloat = 1.2f;
				break;
			case 10:
				DefencePower = 3.0f;
				AttackPower = 1.0f;
				LifeFloat = 5.0f;
				SpeedFloat = 1.2f;
				break;
			default:
				break;
			}
			break;
		case "DifSpone(Clone)":
			int MonsterLevel14 = PlayerPrefs.GetInt("MonsterLevel14");		//LV取り出し
			switch(MonsterLevel14){
			case 1:
				DefencePower = 1.0f;
				AttackPower = 1.0f;
				LifeFloat = 2.0f;
				SpeedFloat = 1.7f;
				break;
			case 2:
				DefencePower = 1.2f;
				AttackPower = 1.2f;
				LifeFloat = 2.0f;
				SpeedFloat = 1.9f;
				break;
			case 3:
				DefencePower = 1.4f;
				AttackPower = 1.4f;
				LifeFloat = 2.0f;
				SpeedFloat = 2.1f;
				break;
			case 4:
				DefencePower = 1.6f;
				AttackPower = 1.6f;
				LifeFloat = 2.0f;
				SpeedFloat = 2.3f;
				break;
			case 5:
				DefencePower = 1.8f;
				AttackPower = 1.8f;
				LifeFloat = 2.0f;
				SpeedFloat = 2.5f;
				break;
			case 6:
				DefencePower = 2.0f;
				AttackPower = 2.0f;
				LifeFloat = 2.0f;
				SpeedFloat = 2.7f;
				break;
			case 7:
				DefencePower = 2.2f;
				AttackPower = 2.2f;
				LifeFloat = 2.0f;
				SpeedFloat = 2.9f;
				break;
			case 8:
				DefencePower = 2.4f;
				AttackPower = 2.4f;
				LifeFloat = 2.0f;
				SpeedFloat = 3.1f;
				break;
			case 9:
				DefencePower = 2.6f;
				AttackPower = 2.6f;
				LifeFloat = 2.0f;
				SpeedFloat = 3.2f;
				break;
			case 10:
				DefencePower = 3.0f;
				AttackPower = 3.0f;
				LifeFloat = 2.0f;
				SpeedFloat = 3.5f;
				break;
			default:
				break;
			}	
			break;
		case "DifHoutai(Clone)":
			// The largest values of all the tables: level 10 gives defence and attack 4.0, life
			// 5.0 and speed 3.0.
			int MonsterLevel15 = PlayerPrefs.GetInt("MonsterLevel15");		//LV取り出し
			switch(MonsterLevel15){
			case 1:
				DefencePower = 2.0f;
				AttackPower = 2.0f;
				LifeFloat = 3.0f;
				SpeedFloat = 1.7f;
				break;
			case 2:
				DefencePower = 2.2f;
				AttackPower = 2.2f;
				LifeFloat = 3.0f;
				SpeedFloat = 1.7f;
				break;
			case 3:
				DefencePower = 2.4f;
				AttackPower = 2.4f;
				LifeFloat = 3.0f;
				SpeedFloat = 1.7f;
				break;
			case 4:
				DefencePower = 2.6f;
				AttackPower = 2.6f;
				LifeFloat = 3.5f;
				SpeedFloat = 2.0f;
				break;
			case 5:
				DefencePower = 2.7f;
				AttackPower = 2.7f;
				LifeFloat = 3.5f;
				SpeedFloat = 2.0f;
				break;
			case 6:
				DefencePower = 2.9f;
				AttackPower = 2.9f;
				LifeFloat = 3.7f;
				SpeedFloat = 2.2f;
				break;
			case 7:
				DefencePower = 3.0f;
				AttackPower = 3.0f;
				LifeFloat = 3.7f;
				SpeedFloat = 2.2f;
				break;
			case 8:
				DefencePower = 3.2f;
				AttackPower = 3.2f;
				LifeFloat = 4.0f;
				SpeedFloat = 2.2f;
				break;
			case 9:
				DefencePower = 3.5f;
				AttackPower = 3.5f;
				LifeFloat = 4.0f;
				SpeedFloat = 2.4f;
				break;
			case 10:
				DefencePower = 4.0f;
				AttackPower = 4.0f;
				LifeFloat = 5.0f;
				SpeedFloat = 3.0f;
				break;
			default:
				break;
			}	
			break;
		default:
			break;
		}

		// This must follow the switch. Hit divides by this value for the gauge, so taking it
		// earlier would measure life against the default 1.0 instead of the level's full life.
		KijyunLifeFloat = LifeFloat;
		// Starts the first leg toward Root1. From here on, ZombieWalk calls itself again through
		// iTween at the end of each leg.
		ZombieWalk();
	}

//*******************************************************************
//
//	更新処理
//
//*******************************************************************

	void Update () {
		// Takes a point offset from the monster by (-0.8, 1.8, 0), converts it to a viewport point
		// with the main camera, and converts that back to world space through the UI camera. This
		// lets the gauge follow the monster on screen, and setting z to 0 keeps it on the UI
		// plane.
		mPos = MainCamera.WorldToViewportPoint(this.gameObject.transform.position + new Vector3(-0.8f, 1.8f, 0));
		mPos = this.UICamera.ViewportToWorldPoint(mPos);
		mPos.z = 0;
		Life.transform.position = mPos;
	}

//*******************************************************************
//
//	行動処理
//
//*******************************************************************
	//Root処理
	void ZombieWalk(){
		// Walks one leg per call, and each finished tween calls this method again. The monster
		// therefore visits Root1 up to Root RootMax in order and stops tweening once RootNumber
		// passes RootMax.
		if (RootMax >= RootNumber){
			// Random.Range with integers excludes the upper bound, so this gives 1 or 2. Both
			// branches play the same walk clip.
			var WalkRand = Random.Range(1,3);		// ゾンビアニメーションランダム化
			switch (WalkRand){
			case 1:
				animation.CrossFade("walk",0.2f);
				break;
			case 2:
				animation.CrossFade("walk",0.2f);
				break;
			}
			var RootName = "Root" + RootNumber;		//どの座標から検索するか
			// Each leg looks up its waypoint by name, so the scene must contain objects named
			// Root1 up to the stage's RootMax.
			Target = GameObject.Find(RootName);		//ゲート検索
			transform.LookAt(Target.transform);		//向きの制御
			// Distance is measured on the X-Z plane between local positions. Dividing it by speed
			// gives the tween time, which keeps the pace steady; for example, a 6-unit leg at
			// speed 1.5 takes 4 seconds.
			var Distance = Mathf.Sqrt (Mathf.Pow(Mathf.Abs(Target.transform.localPosition.x - this.gameObject.transform.localPosition.x),2) + Mathf.Pow(Mathf.Abs(Target.transform.localPosition.z - this.gameObject.transform.localPosition.z),2));
			Distance /= SpeedFloat;
			// Linear easing keeps the pace constant along the leg, and oncomplete starts the next
			// leg on this same object.
			iTween.MoveTo(this.gameObject, iTween.Hash("x",Target.transform.localPosition.x, "y",Target.transform.localPosition.y, "z",Target.transform.localPosition.z, "time", Distance, "islocal",true, "easetype",iTween.EaseType.linear, "oncompletetarget",this.gameObject, "oncomplete","ZombieWalk"));
			// LookAt can tilt the monster toward a waypoint at a different height. Zeroing the X
			// rotation keeps it upright while keeping its heading.
			gameObject.transform.rotation = Quaternion.Euler (0, gameObject.transform.eulerAngles.y, gameObject.transform.eulerAngles.z);
			// RootNumber is advanced after the tween starts, so during a leg it already names the
			// following waypoint. FalseTriggerFlg steps it back for that reason.
			RootNumber++;
		}
	}

	void ZombieDeath(){
		// Stopping every tween on the object ends any walk or attack chain before the death clip
		// plays. The monster and its gauge are destroyed one second later, giving the clip time to
		// run, while DifMainScript's count is lowered at once.
		iTween.Stop(this.gameObject);
		animation.CrossFade("gets_killed",0.2f);
		Destroy(this.gameObject,1);
		Destroy(Life,1);
		var mainscript = GameObject.Find("Root").GetComponent<DifMainScript>();
		mainscript.DelZombieCount();
	}

//*******************************************************************
//
//	バトル処理
//
//*******************************************************************
	//バトル処理
	void ZombieAttack(){
		// Again gives 1 or 2, choosing between the two kick clips.
		var AttackRand = Random.Range(1,3);		// 攻撃モーション
		switch(AttackRand){
		case 1:
			animation.CrossFade("kicking",0.2f);
			break;
		case 2:
			animation.CrossFade("air_kick",0.2f);
			break;
		}
		GateCount = GameObject.FindGameObjectsWithTag("Gate");
		// These MoveTo calls give only a time and no position, and they serve to fire oncomplete
		// half a second later. If the monster is still inside a trigger, another attack round
		// follows. Once TriggerFlg is cleared, ZombieWalk resumes toward the current RootNumber.
		if(TriggerFlg == true){
			iTween.MoveTo(this.gameObject, iTween.Hash("time", 0.5f, "islocal",true, "easetype",iTween.EaseType.linear, "oncompletetarget",this.gameObject, "oncomplete","ZombieAttack"));
		}else if(TriggerFlg == false){
			iTween.MoveTo(this.gameObject, iTween.Hash("time", 0.5f, "islocal",true, "easetype",iTween.EaseType.linear, "oncompletetarget",this.gameObject, "oncomplete","ZombieWalk"));
		}
	}

	//ダメージ算出
	public void Hit(float AttackPower, bool KantuFlg){
		// The parameter hides the field of the same name, so AttackPower here is the incoming
		// attack's power. A piercing hit (KantuFlg) ignores defence and takes the full amount off.
		if(KantuFlg == true){
			LifeFloat = LifeFloat - AttackPower;
		}else{
			// Otherwise only the part of the attack above defence counts. For example, defence 0.5
			// against attack 0.8 takes 0.3 off, and an attack at or below defence leaves life
			// unchanged.
			var Seisan = DefencePower - AttackPower;
			if(Seisan <= 0){
				LifeFloat = LifeFloat + (DefencePower - AttackPower);
			}
		}
		// ZombieDeath runs once, on the first hit that finds the life at or below zero; hits that
		// arrive during the one-second destroy delay don't call DelZombieCount again.
		if (LifeFloat <= 0 && !DeathFlg){
			DeathFlg = true;
			ZombieDeath();
		}
		// The gauge shows life as a fraction of full life; for example, 0.6 left of 1.2 shows 0.5.
		// It is updated on every hit, including the lethal one.
		LifeSli.sliderValue = LifeFloat / KijyunLifeFloat;
	}


	void ok(){
		
	}

	/// <summary>
	/// Exposes the current life, which can be zero or negative once the monster has died.
	/// </summary>
	public float GetLife(){
		return LifeFloat;
	}

//*******************************************************************
//
//	衝突処理
//
//*******************************************************************
	//Target判定
	void OnTriggerEnter(Collider other){
		// Entering any of these six tagged triggers marks the monster as engaged; other tags are
		// ignored.
		switch (other.tag){
		case "Goal":		//　ゴールの場合
		case "Gate":		//　ゲートの場合
		case "Balista":		//　バリスタの場合	
		case "Cannon":		// キャノンの場合
		case "Magic":		// 魔法袋の場合
		case "Sword":		// 剣の場合
			TriggerFlg = true;		//トリガー起動
			print("OnTriggerEnter");
			break;
		}
	}

	//ターゲット攻撃処理
	void OnTriggerStay(Collider other){
		// Runs on every physics step while the overlap lasts. AttackFlg limits strikes to one per
		// AttackTime, and a target whose life is already zero or less is not struck. Each branch
		// reads the target through its own script type: DifGoalScript, DifGateScript or
		// AttackScript.
		switch (other.tag){
		case "Goal":		//　ゴールの場合
			if(AttackFlg == true){
				var GoalS = other.GetComponent<DifGoalScript>();
				var GoalLife = GoalS.GetLife();
				if(GoalLife > 0){
					// Each strike plays an attack clip and restarts the ZombieAttack round that
					// later decides between attacking and walking.
					ZombieAttack();		//攻撃アニメーション
					GoalS.Hit(AttackPower);
					AttackFlg = false;
					// Invoke sets AttackFlg back after AttackTime. While contact lasts, strikes
					// therefore land 0, 2.5, 5 seconds and so on after the first one.
					Invoke("AttackFlgClear", AttackTime);
				}
			}
			break;
		case "Gate":		//　ゲートの場合
			if(AttackFlg == true){
				var GateS = other.GetComponent<DifGateScript>();
				var GateLife = GateS.GetLife();
				if(GateLife > 0){
					ZombieAttack();		//攻撃アニメーション
					GateS.Hit(AttackPower);
					AttackFlg = false;
					Invoke("AttackFlgClear", AttackTime);
				}
			}
			break;
		case "Balista":		//　バリスタの場合	
		case "Cannon":		// キャノンの場合
		case "Magic":		// 魔法袋の場合
		case "Sword":		// 剣の場合
			if(AttackFlg == true){
				// All four weapon tags share AttackScript for reading life and taking damage.
				var Attack = other.GetComponent<AttackScript>();		//AttackScript取得
				var AttackLife = Attack.GetLife();
				if(AttackLife > 0){
					ZombieAttack();		//攻撃アニメーション
					Attack.Hit(AttackPower);
					AttackFlg = false;
					Invoke("AttackFlgClear", AttackTime);
				}
			}
			break;
		}
	}

//*******************************************************************
//
//	エフェクト処理
//
//*******************************************************************
	// 魔法エフェクト起動
	public void MagicEffectStart (){
		// Spawns the effect 0.1 above the monster. The new clone is found by its "(Clone)" name
		// and renamed, so the next call's Find matches the newly made effect and not an older one
		// still alive. Its scale is then set to 1.
		Instantiate(MagicEffect, new Vector3(this.gameObject.transform.localPosition.x, this.gameObject.transform.localPosition.y +0.1f, this.gameObject.transform.localPosition.z), Quaternion.identity);
		var MagicEffectB = GameObject.Find("DarkCircle01_5sec(Clone)");
		MagicEffectB.name = "DarkCircle01_5sec";
		MagicEffectB.transform.localScale = new Vector3(1,1,1);
	}

	// 剣エフェクト起動
	public void SwordEffectStart (){
		// Same pattern, spawned 1 unit above the monster for the slash effect.
		Instantiate(SwordEffect, new Vector3(this.gameObject.transform.localPosition.x, this.gameObject.transform.localPosition.y +1f, this.gameObject.transform.localPosition.z), Quaternion.identity);
		var SwordEffectB = GameObject.Find("Slash09_Mesh(Clone)");
		SwordEffectB.name = "Slash09_Mesh";
		SwordEffectB.transform.localScale = new Vector3(1,1,1);
	}

	// 大砲エフェクト起動
	public void CannonEffectStart(){
		// Same pattern, spawned 1 unit above the monster for the fire effect.
		Instantiate(CannonEffect, new Vector3(this.gameObject.transform.localPosition.x, this.gameObject.transform.localPosition.y +1f, this.gameObject.transform.localPosition.z), Quaternion.identity);
		var CannonEffectB = GameObject.Find("GroundFX_Fire01(Clone)");
		CannonEffectB.name = "GroundFX_Fire01";
		CannonEffectB.transform.localScale = new Vector3(1,1,1);
	}

	// バリスタエフェクト起動
	public void BalistaEffectStart(){
		// Same pattern, spawned 0.1 above the monster for the hit effect.
		Instantiate(BalistaEffect, new Vector3(this.gameObject.transform.localPosition.x, this.gameObject.transform.localPosition.y+0.1f, this.gameObject.transform.localPosition.z), Quaternion.identity);
		var BalistaEffectB = GameObject.Find("HitEffect01(Clone)");
		BalistaEffectB.name = "HitEffect01";
		BalistaEffectB.transform.localScale = new Vector3(1,1,1);
	}

//*******************************************************************
//
//	ターゲット無効処理
//
//*******************************************************************
	void OnTriggerExit(Collider other){
		// Leaving any of the six trigger kinds clears TriggerFlg, so the next ZombieAttack round
		// hands control back to ZombieWalk.
		switch (other.tag){
		case "Goal":		//　ゴールの場合
		case "Gate":		//　ゲートの場合
		case "Balista":		//　バリスタの場合	
		case "Cannon":		// キャノンの場合
		case "Magic":		// 魔法袋の場合
		case "Sword":		// 剣の場合
			TriggerFlg = false;		//トリガー削除
			print("OnTriggerExit");
			break;
		}
	}

	/// <summary>
	/// Public way to release the monster from its current target. It clears TriggerFlg and steps
	/// RootNumber back one, so the resumed ZombieWalk heads again for the waypoint of the leg that
	/// was under way, not the one after it. The guard makes repeated calls lower RootNumber only
	/// once until a trigger sets the flag again.
	/// </summary>
	public void FalseTriggerFlg(){
		if(TriggerFlg == true){
			TriggerFlg = false;
			RootNumber--;
			print("FalseTriggerFlg");
		}
	}

	//攻撃フラグ再起動
	void AttackFlgClear(){
		// Scheduled by Invoke in OnTriggerStay, and it reopens the window for the next strike.
		AttackFlg = true;
	}
}

/*
 * Gives a placed unit a health pool, a cooldown and damage values, picked by its tag and the level
 * digit in its clone name, and shows its health on a UI slider that follows it on screen. Start
 * sets these values and builds the slider, and Update keeps the slider above the unit. While a
 * Player-tagged collider stays inside the trigger, OnTriggerStay hits it once and then closes the
 * attack gate. AttackFlgClear reopens the gate AttackTime seconds later, unless the Goal reports
 * cleared. Hit lowers the unit's own health. At zero it calls FalseTriggerFlg on every
 * Player-tagged object and destroys the unit and its slider.
 */
using UnityEngine;

public class AttackScript : MonoBehaviour
{
	/// <summary>
	/// Cooldown in seconds between attacks. It stays at 2 when the tag matches no case in Start.
	/// </summary>
	private float AttackTime = 2.0f;
	/// <summary>
	/// Attack gate: OnTriggerStay acts only while this is true, and only AttackFlgClear sets it
	/// back after an attack.
	/// </summary>
	private bool AttackFlg = true;
	/// <summary>
	/// Copy of the Goal's clear flag, refreshed each time a cooldown ends.
	/// </summary>
	private bool ClearFlg;
	public AudioClip Yumi;
	public AudioClip Bomb;
	public AudioClip Swing;
	public AudioClip Magic;
	public AudioClip Mon;
	public Transform DifLife;
	private float LifeFloat;
	/// <summary>
	/// Current health, which starts equal to LifeFloat and drops in Hit; the slider shows it as a
	/// fraction of LifeFloat.
	/// </summary>
	private float LifeFloatWari;
	private Camera MainCamera;
	private Camera UICamera;
	private GameObject Life;  //見たいスプライト
	private Vector3 mPos;
	private GameObject panel;
	private UISlider LifeSli;
	private GameObject[] MonsterObj;
	private int StageNo;

	void Start ()
	{
		AttackFlg = true;
		ClearFlg = false;

		// The tag picks the trigger radius and the cooldown, and the exact clone name picks the
		// health. So Cannon2(Clone) gets a 5-second cooldown and 15 health, and a name matching no
		// case leaves LifeFloat at 0.
		switch (gameObject.tag) {
		case "Balista":
			gameObject.GetComponent<SphereCollider> ().radius = 3.0f;
			AttackTime = 2.0f;
			switch (gameObject.name) {
			case "Balista1(Clone)":
				LifeFloat = 1.0f;
				break;
			case "Balista2(Clone)":
				LifeFloat = 7.0f;
				break;
			case "Balista3(Clone)":
				LifeFloat = 25.0f;
				break;
			}
			break;

		case "Cannon":
			gameObject.GetComponent<SphereCollider> ().radius = 3.0f;
			AttackTime = 5.0f;
			switch (gameObject.name) {
			case "Cannon1(Clone)":
				LifeFloat = 6.0f;
				break;
			case "Cannon2(Clone)":
				LifeFloat = 15.0f;
				break;
			case "Cannon3(Clone)":
				LifeFloat = 60.0f;
				break;
			}
			break;

		case "Sword":
			gameObject.GetComponent<SphereCollider> ().radius = 3.0f;
			AttackTime = 1.0f;
			switch (gameObject.name) {
			case "Sword1(Clone)":
				LifeFloat = 3.5f;
				break;
			case "Sword2(Clone)":
				LifeFloat = 12.0f;
				break;
			case "Sword3(Clone)":
				LifeFloat = 45.0f;
				break;
			}
			break;

		case "Magic":
			gameObject.GetComponent<SphereCollider> ().radius = 3.5f;
			AttackTime = 5.0f;
			switch (gameObject.name) {
			case "Magic1(Clone)":
				LifeFloat = 3.0f;
				break;
			case "Magic2(Clone)":
				LifeFloat = 8.0f;
				break;
			case "Magic3(Clone)":
				LifeFloat = 30.0f;
				break;
			}
			break;
		}
		
		StageNo = PlayerPrefs.GetInt ("MonsterStageSelect");
		LifeFloatWari = LifeFloat;

		panel = GameObject.Find ("Panel");
		// Instantiate's return is not kept, so the new bar is found by its default clone name.
		// Renaming it at once keeps later lookups of DifLife(Clone) from returning this bar.
		Instantiate (DifLife, new Vector3 (0, 0, 0), Quaternion.identity);
		Life = GameObject.Find ("DifLife(Clone)"); 
		Life.name = "Life";
		// The bar is parented under Panel, not under this unit, and its localScale is then set
		// back to 1 under Panel.
		Life.transform.parent = panel.transform;
		Life.transform.localScale = new Vector3 (1, 1, 1);
		MainCamera = GameObject.Find ("Main Camera").GetComponent<Camera> ();
		UICamera = GameObject.Find ("UICamera").GetComponent<Camera> ();
		// Projects a point 4 up and 0.7 left of the unit through the main camera into viewport
		// coordinates, then out through the UI camera, so the bar sits over the unit in UI space.
		// Zeroing z keeps the bar on the UI plane.
		mPos = MainCamera.WorldToViewportPoint (gameObject.transform.position + new Vector3 (-0.7f, 4f, 0));
		mPos = UICamera.ViewportToWorldPoint (mPos);
		mPos.z = 0;
		Life.transform.position = mPos;
		LifeSli = Life.GetComponent<UISlider> ();
	}

	void Update ()
	{
		// Repeats Start's projection every frame, so the bar follows when the unit or either
		// camera moves.
		mPos = MainCamera.WorldToViewportPoint (gameObject.transform.position + new Vector3 (-0.7f, 4f, 0));
		mPos = UICamera.ViewportToWorldPoint (mPos);
		mPos.z = 0;
		Life.transform.position = mPos;
	}

	void OnTriggerStay (Collider other)
	{
		// This runs every physics step while the colliders overlap, so AttackFlg is what limits
		// hits to one per cooldown.
		if (other.tag == "Player" && AttackFlg) {
			
			DifMonsterScript Ene = other.GetComponent<DifMonsterScript> ();
			float enelife = Ene.GetLife ();
			
			// Targets with no life left are skipped and do not start a cooldown.
			if (enelife > 0) {
				string name = gameObject.name;
				// Takes the character 8 from the end, which is the digit before (Clone). Example:
				// Sword3(Clone) has length 13, so index 5 gives 3. A name shorter than 8
				// characters makes Substring throw.
				string level = name.Substring (name.Length - 8, 1);
				
				// Magic passes true as Hit's second argument and the others pass false. A level
				// digit outside 1–3 still plays the effect and sound but deals no damage.
				switch (gameObject.tag) {
				case "Balista":
					other.SendMessage ("BalistaEffectStart");
					audio.PlayOneShot (Yumi);
					switch (level) {
					case "1":
						Ene.Hit (0.7f, false);
						break;
					case "2":
						Ene.Hit (1.0f, false);
						break;
					case "3":
						Ene.Hit (2.1f, false);
						break;
					}
					break;
					
				case "Cannon":
					other.SendMessage ("CannonEffectStart");
					audio.PlayOneShot (Bomb);
					switch (level) {
					case "1":
						Ene.Hit (1.4f, false);
						break;
					case "2":
						Ene.Hit (3.0f, false);
						break;
					case "3":
						Ene.Hit (4.1f, false);
						break;
					}
					break;
					
				case "Sword":
					other.SendMessage ("SwordEffectStart");
					audio.PlayOneShot (Swing);
					switch (level) {
					case "1":
						Ene.Hit (0.65f, false);
						break;
					case "2":
						Ene.Hit (1.2f, false);
						break;
					case "3":
						Ene.Hit (2.3f, false);
						break;
					}
					break;
					
				case "Magic":
					other.SendMessage ("MagicEffectStart");
					audio.PlayOneShot (Magic);
					switch (level) {
					case "1":
						Ene.Hit (0.6f, true);
						break;
					case "2":
						Ene.Hit (1.2f, true);
						break;
					case "3":
						Ene.Hit (1.9f, true);
						break;
					}
					break;
				}
				// The cooldown starts after any matching hit, whatever the level.
				AttackFlg = false;
				Invoke ("AttackFlgClear", AttackTime);
				
			}
			
		}
	}

	/// <summary>
	/// Example: Sword1 has 3.5 health, and a hit of 1.4 leaves 2.1, so the slider shows 2.1 / 3.5 =
	/// 0.6.
	/// </summary>
	public void Hit (float AttackPower)
	{
		audio.PlayOneShot (Mon);
		LifeFloatWari -= AttackPower;
		LifeSli.sliderValue = LifeFloatWari / LifeFloat;
		
		if (LifeFloatWari <= 0) {
			//クリエイターズコレクションで、2つ出ていたことがあったので、念の為の処置
			MonsterObj = GameObject.FindGameObjectsWithTag ("Player");
			print ("MonsterObj.Length  " + MonsterObj.Length);
			for (var i = 0; i < MonsterObj.Length; i++) {
				print ("MonsterObj" + i);
				print (MonsterObj [i].name);
				DifMonsterScript Ene = MonsterObj [i].GetComponent<DifMonsterScript> ();
				Ene.FalseTriggerFlg ();
			}
			
			Destroy (gameObject);
			// The bar is not a child of this unit, so it needs its own Destroy.
			Destroy (Life);
		}
	}

	public float GetLife ()
	{
		return LifeFloatWari;
	}

	public bool GatClearFlg ()
	{
		return ClearFlg;
	}

	void AttackFlgClear ()
	{
		// Once the Goal reports cleared, AttackFlg stays false and this unit stops attacking for
		// the rest of the stage.
		DifGoalScript Goal = GameObject.Find ("Goal").GetComponent<DifGoalScript> ();
		ClearFlg = Goal.GatClearFlg ();
		if (!ClearFlg) {
			AttackFlg = true;
		}
	}
}

/*
 * Gives the gate 25 health on stages above 25 and 15 on the others, and shows it on a UI slider
 * kept above the gate each frame. Once Hit drives health to zero or below, the gate and its slider
 * are destroyed.
 */
using UnityEngine;

public class DifGateScript : MonoBehaviour
{
	private Camera MainCamera;
	private Camera UICamera;
	private GameObject Life;  //見たいスプライト
	private Vector3 mPos;
	private GameObject panel;
	private UISlider LifeSli;
	private bool ClearFlg = false;
	public Transform DifLife;
	public AudioClip Mon;
	
	private float LifeFloat;
	private float LifeFloatWari;
	private int StageNo;

	// Use this for initialization
	void Start ()
	{
		ClearFlg = false;
		StageNo = PlayerPrefs.GetInt ("MonsterStageSelect");
		if (StageNo > 25) {
			LifeFloat = 25;
		} else {
			LifeFloat = 15f;
		}
		LifeFloatWari = LifeFloat;
		
		panel = GameObject.Find ("Panel");
		Instantiate (DifLife, new Vector3 (0, 0, 0), Quaternion.identity);
		// Renamed to GateLife so that later lookups of DifLife(Clone) skip this bar.
		Life = GameObject.Find ("DifLife(Clone)"); 
		Life.name = "GateLife";
		Life.transform.parent = panel.transform;
		Life.transform.localScale = new Vector3 (1, 1, 1);
		MainCamera = GameObject.Find ("Main Camera").GetComponent<Camera> ();
		UICamera = GameObject.Find ("UICamera").GetComponent<Camera> ();
		mPos = MainCamera.WorldToViewportPoint (gameObject.transform.position + new Vector3 (0f, 2.7f, 0));
		mPos = UICamera.ViewportToWorldPoint (mPos);
		mPos.z = 0;
		Life.transform.position = mPos;
		LifeSli = Life.GetComponent<UISlider> ();
	}

	void Update ()
	{
		// Projects a point 2.7 above the gate through the main camera and back out through the UI
		// camera. Zeroing z keeps the bar on the UI plane.
		mPos = MainCamera.WorldToViewportPoint (gameObject.transform.position + new Vector3 (0f, 2.7f, 0));
		mPos = UICamera.ViewportToWorldPoint (mPos);
		mPos.z = 0;
		Life.transform.position = mPos;
	}

	public void Hit (float AttackPower)
	{
		audio.PlayOneShot (Mon);
		
		LifeFloatWari -= AttackPower;
		// Example: on stage 10 (15 health), a hit of 3.0 leaves 12 and sets the slider to 0.8.
		LifeSli.sliderValue = LifeFloatWari / LifeFloat;
		
		if (LifeFloatWari <= 0) {
			Destroy (gameObject);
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
}

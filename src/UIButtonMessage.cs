/*
 * Relays NGUI input events to a named method: OnHover, OnPress, OnClick and OnDoubleClick each
 * check that the component is enabled and that the chosen trigger matches, then call Send. Send
 * dispatches functionName by SendMessage to the target, or to every transform under it. The
 * remaining parameterless methods find a scene object by name ("GameObject", "Root" or a label)
 * and forward to a method on its MainScript, DifMainScript, StageSelect or TutorialScript
 * component. The Shop methods also raise a level stored in PlayerPrefs, subtract a number parsed
 * from a UI label from MonsterZombieGold, and ask MainScript to refresh its status.
 */
using System;
using System.Linq;
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Button Message")]
public class UIButtonMessage : MonoBehaviour
{
	/// <summary>
	/// Object on which to call the specified function.
	/// </summary>

	public GameObject target;

	/// <summary>
	/// Name of the function to call on the target.
	/// </summary>

	public string functionName;

	/// <summary>
	/// When set to 'OnClick', the message will only triggered when something like a collider gets a click event.
	/// When set to 'OnMouseOver', the message will be sent when something collides with the cursor or mouse hovers over the collider.
	/// When set to 'OnMouseOut', the message will be sent when the mouse no longer hovers over the collider.
	/// When set to 'OnPress', the message will be sent when the collider is pressed (left mouse, single finger touch).
	/// When set to 'OnRelease', the message will be sent when something collides with the cursor or the collider is released.
	/// </summary>

	public Trigger trigger = Trigger.OnClick;

	/// <summary>
	/// Whether the message will be sent to the target's children as well.
	/// </summary>

	public bool includeChildren = false;

	/// <summary>
	/// Type of interaction that will trigger the notification.
	/// </summary>

	public enum Trigger
	{
		OnClick,
		OnMouseOver,
		OnMouseOut,
		OnPress,
		OnRelease,
		OnDoubleClick,
	}

	/// <summary>
	/// mStarted is set only in Start, so OnEnable does nothing on the first enable before Start has
	/// run; mHighlighted holds the last hover state.
	/// </summary>
	bool mStarted = false;
	bool mHighlighted = false;

	void Start () { mStarted = true; }

	void OnEnable ()
	{
		// When re-enabled while it was highlighted, this re-reads the current highlight from
		// UICamera, so a hover-out that happened while disabled can still fire OnMouseOut.
		if (mStarted && mHighlighted) OnHover(UICamera.IsHighlighted(gameObject));
	}

	void OnHover (bool isOver)
	{
		if (enabled)
		{
			if (((isOver && trigger == Trigger.OnMouseOver) ||
				(!isOver && trigger == Trigger.OnMouseOut))) Send();
			// The hover state is recorded whatever the trigger is, so OnEnable can replay it
			// later.
			mHighlighted = isOver;
		}
	}

	void OnPress (bool isPressed)
	{
		if (enabled)
		{
			// && binds before ||, so this reads as (pressed and OnPress) or (released and
			// OnRelease).
			if (isPressed && trigger == Trigger.OnPress || !isPressed && trigger == Trigger.OnRelease)
			{
				Send();
			}
		}
	}

	void OnClick ()
	{
		if (enabled && trigger == Trigger.OnClick)
		{
			Send();
		}
	}

	void OnDoubleClick()
	{
		if (enabled && trigger == Trigger.OnDoubleClick) Send();
	}

	void Send ()
	{
		// A null or empty functionName turns every trigger into a no-op.
		if (string.IsNullOrEmpty(functionName)) return;
		// An unset target falls back to this object and stays assigned. Once Send has run, later
		// reads of target.name, as in ZukanNo1 and StageNo, see this object.
		if (target == null) target = gameObject;

		if (includeChildren)
		{
			// The array includes the target itself, so with includeChildren the target still
			// receives the message.
			Transform[] transforms = target.GetComponentsInChildren<Transform>();

			for (int i = 0, imax = transforms.Length; i < imax; ++i)
			{
				Transform t = transforms[i];
				// The sending object is passed as the argument, and DontRequireReceiver means
				// objects without a matching method are skipped silently.
				t.gameObject.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
			}
		}
		else
		{
			target.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
		}
	}

	void Camera(){
		// Each forwarding method looks up the object named "GameObject" on every call. That object
		// must exist and carry the component, or the call throws a NullReferenceException.
		MainScript ms = GameObject.Find("GameObject").GetComponent<MainScript>();
		ms.Camera();
	}

	void Zukan(){
		MainScript ms = GameObject.Find("GameObject").GetComponent<MainScript>();
		ms.Zukan();
	}

	void Shop(){
		MainScript ms = GameObject.Find("GameObject").GetComponent<MainScript>();
		ms.Shop();
	}

	void ShopMax(){

		print ("ShopMax");

		// A missing key reads as 0, so the first purchase sets the level to 3, and later purchases
		// add 1 (4, 5, ...).
		int level = PlayerPrefs.GetInt ("MonsterZombieMax");
		if (level == 0) {
			level=3;
		} else {
			level++;

		}
		PlayerPrefs.SetInt ("MonsterZombieMax",level);

		UILabel ul = GameObject.Find ("MaxZpLabel").GetComponent<UILabel> ();
		string str = ul.text;
		// Drops the label's last two characters and parses the rest; for example, text "250xy"
		// gives 250. Text that is not a number followed by two characters makes int.Parse throw or
		// read a different number.
		int l = str.Length-2;
		int kakaku = int.Parse (str.Substring(0, l));
		int gold = PlayerPrefs.GetInt ("MonsterZombieGold");
		gold=gold-kakaku;
		PlayerPrefs.SetInt ("MonsterZombieGold", gold);

		MainScript ms = GameObject.Find("GameObject").GetComponent<MainScript>();
		ms.SetStatus ();
		// FlgChange is called only here, after a ShopMax purchase, and not by the other Shop
		// methods.
		ms.FlgChange ();
	}
	void ShopSpeed(){

		print ("ShopSpeed");

		UILabel ul = GameObject.Find ("SpeedZpLabel").GetComponent<UILabel> ();

		int level = PlayerPrefs.GetInt ("MonsterZombieSpeed");
		// Unlike ShopMax, a missing key (0) becomes 1, which matches simply adding 1.
		if(level==0){
			level=1;
		} else {
			level++;
		}
		PlayerPrefs.SetInt ("MonsterZombieSpeed",level);

		// Same parsing and deduction as ShopMax: the last two characters are dropped and the
		// number is subtracted from MonsterZombieGold.
		string str = ul.text;
		int l = str.Length-2;
		int kakaku = int.Parse (str.Substring(0, l));
		int gold = PlayerPrefs.GetInt ("MonsterZombieGold");
		gold=gold-kakaku;
		PlayerPrefs.SetInt ("MonsterZombieGold", gold);

		MainScript ms = GameObject.Find("GameObject").GetComponent<MainScript>();
		ms.SetStatus ();
	}

	void ShopLight(){

		print ("ShopLight");

		UILabel ul = GameObject.Find ("LightZpLabel").GetComponent<UILabel> ();

		// The level is kept under MonsterLightColorInt, but the cost still comes from the shared
		// MonsterZombieGold balance.
		int level = PlayerPrefs.GetInt ("MonsterLightColorInt");
		if(level==0){
			level=1;
		} else {
			level++;
		}
		PlayerPrefs.SetInt ("MonsterLightColorInt",level);

		string str = ul.text;
		int l = str.Length-2;
		int kakaku = int.Parse (str.Substring(0, l));
		int gold = PlayerPrefs.GetInt ("MonsterZombieGold");
		gold=gold-kakaku;
		PlayerPrefs.SetInt ("MonsterZombieGold", gold);

		MainScript ms = GameObject.Find("GameObject").GetComponent<MainScript>();
		ms.SetStatus ();
	}

	void ShopSyukaku(){

		print ("ShopSyukaku");

		UILabel ul = GameObject.Find ("SyukakuZpLabel").GetComponent<UILabel> ();

		int level = PlayerPrefs.GetInt ("MonsterSyukaku");
		if(level==0){
			level=1;
		} else {
			level++;
		}
		PlayerPrefs.SetInt ("MonsterSyukaku",level);

		string str = ul.text;
		int l = str.Length-2;
		int kakaku = int.Parse (str.Substring(0, l));
		int gold = PlayerPrefs.GetInt ("MonsterZombieGold");
		gold=gold-kakaku;
		PlayerPrefs.SetInt ("MonsterZombieGold", gold);

		MainScript ms = GameObject.Find("GameObject").GetComponent<MainScript>();
		ms.SetStatus ();
	}
	void ZukanNo1(){
		print ("ZukanNo1"+ target.name);

		string str = target.name;
		// Uses everything from the twelfth character of the target's name; for example, eleven
		// letters followed by "4" passes 4 to ZukanNo.
		int dataNo =int.Parse(str.Substring (11));
		MainScript ms = GameObject.Find("GameObject").GetComponent<MainScript>();
		ms.ZukanNo (dataNo);
	}
	void aa(){
		MainScript ms = GameObject.Find("GameObject").GetComponent<MainScript>();
		ms.MoveStatus();
	}
	void DifGotoStageSelect(){
		// The Dif, Review and Twitter methods use the object named "Root" and its DifMainScript
		// instead of "GameObject".
		DifMainScript ms = GameObject.Find("Root").GetComponent<DifMainScript>();
		ms.GotoStageSelect ();
	}

	void GotoStageSelect(){
		MainScript ms = GameObject.Find("GameObject").GetComponent<MainScript>();
		ms.GotoStageSelect ();
	}

	void GotoKaisetu(){
		MainScript ms = GameObject.Find("GameObject").GetComponent<MainScript>();
		ms.GotoKaisetu ();
	}
	void GotoMain(){
		// StageSelect is looked up on the same "GameObject" name that the MainScript methods use.
		StageSelect ss = GameObject.Find("GameObject").GetComponent<StageSelect>();
		ss.GotoMain ();
	}

	void StageNo(){
		string str = target.name;
		// Skips the first five characters of the target's name; for example, "abcde3" passes 3 to
		// GotoDanjon.
		int no =int.Parse((str.Substring (5)));
		print ("StageNo "+no);

		StageSelect ss = GameObject.Find("GameObject").GetComponent<StageSelect>();
		ss.GotoDanjon (no);
	}

	void ReviewYes(){
		DifMainScript ms = GameObject.Find("Root").GetComponent<DifMainScript>();
		ms.RevewYes ();
	}
	void ReviewNo(){
		DifMainScript ms = GameObject.Find("Root").GetComponent<DifMainScript>();
		ms.ReviewNo ();
	}
	void TwitterYes(){
		DifMainScript ms = GameObject.Find("Root").GetComponent<DifMainScript>();
		ms.TwitterYes ();
	}
	void TwitterNo(){
		DifMainScript ms = GameObject.Find("Root").GetComponent<DifMainScript>();
		ms.TwitterNo ();
	}
	void Twitter(){
		DifMainScript ms = GameObject.Find("Root").GetComponent<DifMainScript>();
		ms.Twitter ();
	}

	void StageChange(){
		StageSelect ss = GameObject.Find("GameObject").GetComponent<StageSelect>();
		// This calls StageChange2, while StageChangeDown below calls StageChange.
		ss.StageChange2 ();
	}
	void StageChangeDown(){
		StageSelect ss = GameObject.Find("GameObject").GetComponent<StageSelect>();
		ss.StageChange ();
	}

	void ShowLvUpKakunin(){
		MainScript ms = GameObject.Find("GameObject").GetComponent<MainScript>();
		ms.ShowLvUpKakunin();
	}
	void LvUpNo(){
		MainScript ms = GameObject.Find("GameObject").GetComponent<MainScript>();
		ms.LvUpNo();
	}
	void LvUpYes(){
		MainScript ms = GameObject.Find("GameObject").GetComponent<MainScript>();
		ms.LvUpYes();
	}

	void SkipButton(){
		// The TutorialScript component is expected on the object named "TutorialLabel".
		TutorialScript ts = GameObject.Find("TutorialLabel").GetComponent<TutorialScript> ();
		ts.Skip ();
	}

	void Kakin(){
		MainScript ms = GameObject.Find("GameObject").GetComponent<MainScript>();
		ms.Kakin();
	}

	void FeverYes(){
		MainScript ms = GameObject.Find("GameObject").GetComponent<MainScript>();
		ms.FeverYes();
	}
	void FeverNo(){
		MainScript ms = GameObject.Find("GameObject").GetComponent<MainScript>();
		ms.FeverNo();
	}
	void FeverCoin(){
		MainScript ms = GameObject.Find("GameObject").GetComponent<MainScript>();
		ms.FeverCoin();
	}
	void CoinTarinaiYes(){
		MainScript ms = GameObject.Find("GameObject").GetComponent<MainScript>();
		ms.CoinTarinaiYes();
	}
	void CoinTarinaiNo(){
		MainScript ms = GameObject.Find("GameObject").GetComponent<MainScript>();
		ms.CoinTarinaiNo();
	}
	void ShowGameFeat(){
		MainScript ms = GameObject.Find("GameObject").GetComponent<MainScript>();
		ms.ShowGameFeat();
	}




}

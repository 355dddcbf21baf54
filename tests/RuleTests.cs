/*
 * Checks the rules under the jobs: damage and defence, life and range tables by stage, route
 * length, cooldowns, clear payouts, page cycling, camera limits and button message dispatch. Most
 * tests reach a state with the GameTest helpers, then call game scripts such as
 * DifMonsterScript.Hit or DifGoalScript.Hit directly, so a branch can be hit without timing a
 * whole battle. Theories pair inputs with expected numbers, and each case's comment names the
 * branch it covers. Summon and StepUntil drive single frames through Engine.Frame, which reaches
 * exact timer values that Wait's larger steps could skip over.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests : GameTest
{
	/// <summary>
	/// Seeds the level and gold, taps the button, runs one frame so the clone exists, then finds it
	/// by its prefab name in Scenes.Monsters, where button n maps to index n - 1.
	/// </summary>
	static DifMonsterScript Summon(int button, int level, int gold)
	{
		PlayerPrefs.SetInt("MonsterLevel" + button, level);
		PlayerPrefs.SetInt("MonsterZombieGold", gold);
		Tap("Button" + button);
		Engine.Frame(Engine.FrameTime);
		return Find(Scenes.Monsters[button - 1] + "(Clone)").GetComponent<DifMonsterScript>();
	}

	/// <summary>
	/// Steps one frame at a time until the condition is true; a condition that never becomes true
	/// never returns.
	/// </summary>
	static void StepUntil(System.Func<bool> done)
	{
		while (!done()) Engine.Frame(Engine.FrameTime);
	}

	[Theory]
	[InlineData(1, 5, 0.7f, false, 1.0f)] // defence taken off
	[InlineData(1, 5, 0.5f, false, 1.2f)] // a hit no stronger than the defence does nothing
	[InlineData(1, 5, 0.4f, true, 0.8f)]  // piercing ignores defence
	[InlineData(1, 0, 0.5f, false, 0.8f)] // unsaved level keeps the defaults
	[InlineData(15, 10, 4.5f, false, 4.5f)]
	public void MonsterHitTakesDefenceByNameAndLevel(int button, int level, float attack, bool piercing, float life)
	{
		StartBattle(1);
		DifMonsterScript monster = Summon(button, level, 10000);
		// Summoning uses 10000 gold so that the price of any button is covered.
		monster.Hit(attack, piercing);
		Assert.Equal(life, monster.GetLife(), 3);
	}

	[Fact]
	public void MonsterDiesAtZeroLife()
	{
		StartBattle(1);
		DifMonsterScript monster = Summon(1, 1, 20);
		monster.Hit(0.5f, true);
		// The newest object named Life is the bar of the monster just summoned; one 0.5 hit out of
		// 1 shows 0.5.
		UISlider bar = Engine.Live().Last(g => g.name == "Life").GetComponent<UISlider>();
		Assert.Equal(0.5f, bar.sliderValue, 3);
		monster.Hit(0.5f, true);
		Assert.Equal("gets_killed", monster.animation.playing);
		monster.Hit(0.5f, true); // a hit during the destroy delay counts no second death
		Assert.Equal(0, ZombieCount());
		Wait(1.1f);
		Assert.Null(Find("DifBlue(Clone)"));
		// The bar is destroyed with the monster, and the Unity null check compares true for a
		// destroyed object.
		Assert.True(bar == null);
	}

	[Theory]
	[InlineData(10, 17)]
	[InlineData(11, 26)]
	[InlineData(20, 36)]
	public void RouteLengthFollowsTheStage(int stage, int points)
	{
		StartBattle(stage);
		// Gates and towers are removed and the goal is moved away so that nothing stops the
		// monster before the route's last point.
		foreach (string tag in new[] { "Gate", "Balista", "Sword", "Cannon", "Magic" })
			foreach (GameObject go in GameObject.FindGameObjectsWithTag(tag)) Object.Destroy(go);
		Find("Goal").transform.position = new Vector3(0, -100, 0);
		DifMonsterScript monster = Summon(1, 1, 20);
		Wait(50);
		Assert.Equal(0f, Vector3.Distance(Scenes.RoutePoint(points), monster.transform.position), 2);
	}

	[Theory]
	[InlineData(1, "Balista1", 1f, 3f)]
	[InlineData(20, "Magic2", 8f, 3.5f)]
	[InlineData(20, "Sword2", 12f, 3f)]
	[InlineData(26, "Cannon3", 60f, 3f)]
	public void TowerLifeAndRangeByTagAndCloneName(int stage, string tower, float life, float range)
	{
		StartBattle(stage);
		// Clone names carry the tower type and stage variant; life comes from the AttackScript and
		// range from the collider radius.
		Assert.Equal(life, Get<AttackScript>(tower + "(Clone)").GetLife());
		Assert.Equal(range, Get<SphereCollider>(tower + "(Clone)").radius);
	}

	[Fact]
	public void TowerAttacksOncePerCooldownAndNotAfterAClear()
	{
		StartBattle(20);
		// The magic tower is moved beside the spawn so that the new monster is in range at once.
		Find("Magic2(Clone)").transform.position = Scenes.Spawn + new Vector3(0, 0, 2);
		DifMonsterScript monster = Summon(1, 10, 20);
		Wait(1);
		// A level 10 monster has 1.4 life; one magic hit of 1.2 in the first second leaves 0.2, so
		// only one attack lands per cooldown.
		Assert.Equal(1.4f - 1.2f, monster.GetLife(), 3);
		Assert.NotNull(Find("DarkCircle01_5sec"));
		// The 50-damage hit clears the stage, after which ten more seconds in range take no more
		// life.
		Get<DifGoalScript>("Goal").Hit(50f);
		Wait(10);
		Assert.Equal(0.2f, monster.GetLife(), 3);
	}

	[Fact]
	public void TowerFallingSendsItsMonstersBackOnTheirWay()
	{
		StartBattle(1);
		// The ballista is placed ahead of the spawn so the monster stops at it.
		Find("Balista1(Clone)").transform.position = Scenes.Spawn + new Vector3(-2, 0, 2);
		DifMonsterScript monster = Summon(1, 1, 20);
		Wait(0.5f);
		Vector3 stopped = monster.transform.position;
		Get<AttackScript>("Balista1(Clone)").Hit(5f);
		Wait(2);
		Assert.Null(Find("Balista1(Clone)"));
		// Once the tower falls, the stopped monster walks on toward smaller x.
		Assert.True(monster.transform.position.x < stopped.x);
	}

	[Theory]
	[InlineData(1, 0.7f)]
	[InlineData(3, 2.5f)]
	[InlineData(45, 50f)]
	public void GoalLifeByStage(int stage, float life)
	{
		Load("Danjon", ("MonsterStageSelect", stage));
		Assert.Equal(life, Get<DifGoalScript>("Goal").GetLife());
	}

	[Theory]
	[InlineData(25, 15f)]
	[InlineData(26, 25f)]
	public void GateLifeByStage(int stage, float life)
	{
		Load("Danjon", ("MonsterStageSelect", stage));
		Assert.Equal(life, Get<DifGateScript>("Gate").GetLife());
	}

	[Fact]
	public void ClearPaysOnceForTimeAndStageAndKeepsTheHighestStage()
	{
		// Stage 3 with 5 already cleared checks that a lower stage leaves the saved highest stage
		// at 5.
		StartBattle(3, ("MonsterClearStage", 5), ("MonsterZombieGold", 0));
		DifMainScript main = Get<DifMainScript>("Root");
		// Stopping at 47 seconds left gives a time bonus of 47 x 14% = 6.58, shown as 7MP.
		StepUntil(() => main.GetTime() == 47);
		DifGoalScript goal = Get<DifGoalScript>("Goal");
		goal.Hit(3f);
		goal.Hit(3f);
		Wait(0.5f);
		// Three hits, one after a delay, must pay the clear only once: 7 for time plus 500, making
		// 507, with the clear count at 1.
		goal.Hit(3f);
		Wait(1);
		Assert.Equal(507, Pref("MonsterZombieGold"));
		Assert.Equal("47秒x14% = 7MP", Text("TimeBonusLabel"));
		Assert.Equal("507MP", Text("GoukeiLabel"));
		Assert.Equal(5, Pref("MonsterClearStage"));
		Assert.Equal(1, Pref("MonsterClearCount"));
	}

	[Theory]
	[InlineData(9, 1000f, 0f)]
	[InlineData(2, 1000f, 1000f)]
	public void TweetPromptOnlyAtTheTenthClear(int clearsBefore, float review, float tweet)
	{
		StartBattle(1, ("MonsterClearCount", clearsBefore));
		Get<DifGoalScript>("Goal").Hit(5f);
		Wait(3.5f);
		Assert.Equal(new[] { review, tweet }, new[] { At("ReviewSprite").y, At("TwitterSprite").y });
	}

	[Fact]
	public void TimeLabelShowsMinutesAndPaddedSeconds()
	{
		StartBattle(1);
		DifMainScript main = Get<DifMainScript>("Root");
		// 125 seconds is shown as 2:05 and 9 as 0:09, with seconds padded to two digits.
		StepUntil(() => main.GetTime() == 125);
		Assert.Equal("2:05", Text("TimeLabel"));
		StepUntil(() => main.GetTime() == 9);
		Assert.Equal("0:09", Text("TimeLabel"));
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void NoSummonBeforeTheStartOrAfterAClear(bool started)
	{
		PlayerPrefs.SetInt("MonsterZombieGold", 100);
		if (started)
		{
			StartBattle(1);
			Get<DifGoalScript>("Goal").Hit(5f);
		}
		else Load("Danjon", ("MonsterStageSelect", 1));
		int gold = Pref("MonsterZombieGold");
		Tap("Button1");
		// Both the tap and the direct DifCreateZombie call must be refused, before the start and
		// after a clear alike.
		Get<DifMainScript>("Root").DifCreateZombie("1");
		Wait(0.1f);
		Assert.Null(Find("DifBlue(Clone)"));
		Assert.Equal(gold, Pref("MonsterZombieGold"));
	}

	[Fact]
	public void GameOverNeverFollowsAClear()
	{
		StartBattle(1);
		DifMainScript main = Get<DifMainScript>("Root");
		StepUntil(() => main.GetTime() == 1);
		// The clear lands with one second left, so the timer then reaching 0 must not show the
		// failure sprite.
		Get<DifGoalScript>("Goal").Hit(5f);
		Wait(3);
		Assert.Equal(0, main.GetTime());
		Assert.False(main.GetGameoverFlg() && At("SippaiSprite").y == 0f);
		Assert.Equal(1000f, At("SippaiSprite").y);
	}

	[Theory]
	[InlineData(-1100, 0)] // past x 20
	[InlineData(0, 1500)]  // past z -30
	[InlineData(100, -200)] // ends within 150 pixels of the bottom
	public void CameraDragStaysInsideItsBounds(float dx, float dy)
	{
		Load("Danjon");
		Program.Touch(dx, dy);
		Assert.Equal(new Vector3(0, 15, -10), Find("Main Camera").transform.position);
	}

	[Fact]
	public void SummonButtonNumberCostAndCooldown()
	{
		// 3120 MP pays button 12's 3000, button 1's 20 and button 4's 100, leaving exactly 0.
		StartBattle(1, ("MonsterZombieGold", 3120));
		Tap("Button12");
		Assert.Equal(120, Pref("MonsterZombieGold"));
		Tap("Button1");
		// The second tap falls inside button 1's cooldown, so it costs nothing.
		Tap("Button1");
		Assert.Equal(100, Pref("MonsterZombieGold"));
		Tap("Button4");
		Assert.Equal(0, Pref("MonsterZombieGold"));
		Wait(7.2f);
		Assert.False(Shown("Background1"));
		Assert.True(Get<UISlider>("Progress Bar1").sliderValue >= 1f);
		// After 7.2 s, button 1's reload is done, while button 4, with an 8 s cooldown, is at 0.9.
		Assert.Equal(7.2f / 8f, Get<UISlider>("Progress Bar4").sliderValue, 2);
		Assert.True(Shown("ScrollBack1"));
		Tap("Button1");
		// With no gold left, tapping button 1 plays only the Tap sound.
		Assert.Equal("Tap", Get<AudioSource>("Button1").lastOneShot.name);
	}

	[Theory]
	[InlineData(0, 1)]
	[InlineData(34, 35)]
	public void StagesOpenForTheClearedCount(int cleared, int open)
	{
		Load("StageSelect", ("MonsterClearStage", cleared));
		for (int i = 1; i <= 35; i++) Assert.Equal(i <= open, Get<UIButton>("Stage" + i).isEnabled);
	}

	[Fact]
	public void PagesCycleBothWaysAndShortSwipesTurnNone()
	{
		Load("StageSelect");
		string page = "";
		foreach (string button in new[] { "StageChange", "StageChange", "StageChange", "StageChangeDown", "StageChangeDown", "StageChangeDown" })
		{
			Tap(button);
			page += Get<UISprite>("StageSymbolSprite").spriteName.Substring(11);
		}
		// Forward taps go 1, 2, 3, 1 and back taps go 1, 3, 2, 1; the digits after the first
		// forward tap spell 231321.
		Assert.Equal("231321", page);
		Program.Touch(-40, 0);
		Program.Touch(45, 0);
		// Drags of 40 and 45 pixels are too short to turn a page; a 60-pixel drag turns forward to
		// page 2.
		Assert.Equal("StageSymbol1", Get<UISprite>("StageSymbolSprite").spriteName);
		Program.Touch(60, 0);
		Assert.Equal("StageSymbol2", Get<UISprite>("StageSymbolSprite").spriteName);
	}

	/// <summary>
	/// Counts calls to Ping and keeps the object sent with the last one, so a test can see how many
	/// messages arrived and from where.
	/// </summary>
	class Receiver : MonoBehaviour
	{
		public int Count;
		public GameObject From;
		void Ping(GameObject from) { Count++; From = from; }
	}

	[Theory]
	[InlineData(UIButtonMessage.Trigger.OnClick, "OnClick", null)]
	[InlineData(UIButtonMessage.Trigger.OnPress, "OnPress", true)]
	[InlineData(UIButtonMessage.Trigger.OnRelease, "OnPress", false)]
	[InlineData(UIButtonMessage.Trigger.OnMouseOver, "OnHover", true)]
	[InlineData(UIButtonMessage.Trigger.OnMouseOut, "OnHover", false)]
	[InlineData(UIButtonMessage.Trigger.OnDoubleClick, "OnDoubleClick", null)]
	public void ButtonMessageSendsOnItsTriggerOnly(UIButtonMessage.Trigger trigger, string ev, object value)
	{
		Load("Kaisetu");
		GameObject target = new GameObject("Target");
		Receiver receiver = target.AddComponent<Receiver>();
		GameObject button = new GameObject("Button");
		UIButtonMessage message = button.AddComponent<UIButtonMessage>();
		message.target = target;
		message.functionName = "Ping";
		message.trigger = trigger;
		// Every event and value pair except the configured one is sent first and must not reach
		// the receiver; then the configured one must arrive exactly once, carrying the button.
		foreach (var other in new (string, object)[] { ("OnClick", null), ("OnPress", true), ("OnPress", false), ("OnHover", true), ("OnHover", false), ("OnDoubleClick", null) })
			if (other.Item1 != ev || !Equals(other.Item2, value)) button.SendMessage(other.Item1, other.Item2);
		Assert.Equal(0, receiver.Count);
		button.SendMessage(ev, value);
		Assert.Equal(1, receiver.Count);
		Assert.Same(button, receiver.From);
	}

	[Fact]
	public void ButtonMessageTargetFallbackChildrenAndEmptyName()
	{
		Load("Kaisetu");
		GameObject target = new GameObject("Target");
		GameObject child = new GameObject("Child");
		child.transform.parent = target.transform;
		Receiver onTarget = target.AddComponent<Receiver>(), onChild = child.AddComponent<Receiver>();
		GameObject button = new GameObject("Button");
		Receiver onButton = button.AddComponent<Receiver>();
		UIButtonMessage message = button.AddComponent<UIButtonMessage>();
		// An empty function name sends nothing; once a name is set, a button with no target sends
		// the message to itself.
		UICamera.Click(button);
		Assert.Equal(0, onButton.Count);
		message.functionName = "Ping";
		UICamera.Click(button);
		Assert.Equal(1, onButton.Count);
		message.target = target;
		// With includeChildren set, the target and its child each receive the message once.
		message.includeChildren = true;
		UICamera.Click(button);
		Assert.Equal(new[] { 1, 1 }, new[] { onTarget.Count, onChild.Count });
	}

	[Fact]
	public void ShopPriceIsReadFromItsLabel()
	{
		Load("Main", ("MonsterZombieGold", 1000), ("MonsterZombieMax", 4));
		// The price is read from the label text, so editing it to 777MP makes Light cost 777: 1000
		// - 777 = 223.
		Get<UILabel>("LightZpLabel").text = "777MP";
		Tap("ShopLight");
		Assert.Equal(223, Pref("MonsterZombieGold"));
		Tap("ShopMax");
		Assert.Equal(5, Pref("MonsterZombieMax"));
		// Max at level 4 costs 2500, so the saved gold becomes 223 - 2500.
		Assert.Equal(223 - 2500, Pref("MonsterZombieGold"));
	}
}

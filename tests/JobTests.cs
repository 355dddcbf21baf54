/*
 * Drives each player-facing job through the same calls a player makes, using the shared helpers
 * from GameTest: Load opens a scene with seeded saved values, Tap presses a named object, Wait
 * advances game time, and Pref, Text, At and Shown read back saved ints, label text, positions and
 * visibility. Each test checks the saved values and the visible results after the job. Across the
 * panel tests a position x of 0 means shown and 2000 means hidden. Engine.Said collects the native
 * calls and URLs that the game asks for, so store, share and ad requests can be checked without a
 * device.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One short test for each job in JOBS.md, started as a player would start it.</summary>
public class JobTests : GameTest
{
	[Fact]
	public void SceneChangeFadesOutLoadsAndFadesInWithOneManager()
	{
		Load("Main");
		// The instance is kept so that after the scene load the test can prove the same manager
		// survived and that no second one was made.
		FadeManager kept = FadeManager.Instance;
		Tap("GotoKaisetu");
		// At 0.3 s the fade is half done and the load has not happened yet, so the old scene is
		// still loaded and the overlay is partly opaque.
		Wait(0.3f);
		Assert.Equal("Main", Engine.LoadedScene);
		Assert.InRange(GUI.color.a, 0.3f, 0.9f);
		Wait(0.3f);
		Assert.Equal("Kaisetu", Engine.LoadedScene);
		// By 1.2 s in total the fade-in has finished and the overlay alpha is back to 0.
		Wait(0.6f);
		Assert.Equal(0f, GUI.color.a, 2);
		Assert.Same(kept, FadeManager.Instance);
		Assert.Single(Engine.Live(), g => g.GetComponent<FadeManager>() != null);
	}

	[Fact]
	public void ExplanationShowsPageTwoThenFadesToMain()
	{
		Load("Kaisetu");
		Tap("KaisetuSprite");
		// The first tap only swaps the sprite to page two; the second tap starts the fade back to
		// Main.
		Assert.Equal("Kaisetu2", Get<UISprite>("KaisetuSprite").spriteName);
		Tap("KaisetuSprite");
		Wait(1.2f);
		Assert.Equal("Main", Engine.LoadedScene);
	}

	[Fact]
	public void ShopRaisesTheLevelAndTakesTheLabelPrice()
	{
		// 3000 MP is seeded so that every purchase below can be paid: 500 for Max, then 1500 for
		// Speed, Light and Syukaku together, leaving 1000.
		Load("Main", ("MonsterZombieGold", 3000));
		Assert.Equal("500MP", Text("SpeedZpLabel"));
		Tap("Shop");
		Tap("ShopMax");
		Assert.Equal(3, Pref("MonsterZombieMax"));
		Assert.Equal(2500, Pref("MonsterZombieGold"));
		// After one Max purchase the price label moves on to the next level's price, 2000MP.
		Assert.Equal("2000MP", Text("MaxZpLabel"));
		Wait(1);
		// One second after the purchase the shop panel is back at x 2000, its hidden place.
		Assert.Equal(2000f, At("ShopPanel").x);
		Tap("ShopSpeed");
		Tap("ShopLight");
		Tap("ShopSyukaku");
		Assert.Equal(new[] { 1, 1, 1 }, new[] { Pref("MonsterZombieSpeed"), Pref("MonsterLightColorInt"), Pref("MonsterSyukaku") });
		Assert.Equal(1000, Pref("MonsterZombieGold"));
		Assert.Equal("1000MP", Text("GoldLabel"));
		// The Syukaku price label shows the next price after the purchase, which here equals the
		// remaining 1000 MP.
		Assert.Equal("1000MP", Text("SyukakuZpLabel"));
	}

	[Fact]
	public void PanelsSlideInAndOutAndTheCameraSwitches()
	{
		Load("Main");
		// Each button toggles its own panel: the first tap slides it to x 0 and the second slides
		// it back to x 2000.
		foreach (var (button, panel) in new[] { ("Shop", "ShopPanel"), ("Zukan", "ZukanPanel"), ("aa", "StatusPanel") })
		{
			Tap(button);
			Wait(1);
			Assert.Equal(0f, At(panel).x);
			Tap(button);
			Wait(1);
			Assert.Equal(2000f, At(panel).x);
		}
		Vector3 view = Find("Main Camera").transform.position;
		// The camera button toggles between two views, so two taps restore the first position
		// exactly.
		Tap("Camera");
		Assert.NotEqual(view, Find("Main Camera").transform.position);
		Tap("Camera");
		Assert.Equal(view, Find("Main Camera").transform.position);
	}

	[Fact]
	public void PictureBookPageAndLevelUpPaidInMP()
	{
		// 250 MP with level 7 at 1 lets exactly one level-up at 200 MP, leaving 50.
		Load("Main", ("MonsterZombieGold", 250), ("MonsterLevel7", 1));
		Tap("ZukanButton7");
		Assert.Equal("No.7 Lv.1", Text("ZukanLabel"));
		Tap("ShowLvUpKakunin");
		Wait(1);
		Assert.Equal("200MP", Text("LvUpLabel"));
		Assert.Equal(0f, At("LvUpKakunin").x);
		Tap("LvUpYes");
		Wait(1);
		Assert.Equal(2, Pref("MonsterLevel7"));
		Assert.Equal(50, Pref("MonsterZombieGold"));
		Assert.Equal("No.7 Lv.2", Text("ZukanLabel"));
		Assert.Equal(2000f, At("LvUpKakunin").x);
		// The confirm dialog is already hidden here, so a second Yes must leave the level at 2.
		Tap("LvUpYes");
		Assert.Equal(2, Pref("MonsterLevel7"));
		Tap("ShowLvUpKakunin");
		Tap("LvUpNo");
		Wait(1);
		Assert.Equal(2000f, At("LvUpKakunin").x);
	}

	[Fact]
	public void FeverSpendsCoinsOrAsksForMoreAndBillingAnswersUnpaid()
	{
		// No coins are seeded, so the first Fever attempt falls into the not-enough-coins dialog
		// and changes no level.
		Load("Main", ("MonsterLevel3", 10));
		Tap("FeverCoin");
		Tap("FeverYes");
		Wait(1);
		Assert.Equal(0f, At("CoinTarinaiKakunin").x);
		Assert.Equal(0, Pref("MonsterLevel1"));
		Tap("CoinTarinaiYes");
		Wait(1);
		Assert.Equal("0", Text("CoinLabel"));
		Assert.Equal(2000f, At("CoinTarinaiKakunin").x);

		// After the reset, Kakin credits 100 coins; Fever then costs 10, leaving 90.
		AppCCloud.Items.TestReset(true);
		Tap("Kakin");
		Assert.Equal("100", Text("CoinLabel"));
		Tap("FeverCoin");
		Tap("FeverNo");
		Assert.Equal(0, Pref("MonsterLevel1"));
		Tap("FeverYes");
		Assert.Equal("90", Text("CoinLabel"));
		// Fever sets levels 1 and 15 to 1 while level 3 keeps its seeded 10.
		Assert.Equal(new[] { 1, 10, 1 }, new[] { Pref("MonsterLevel1"), Pref("MonsterLevel3"), Pref("MonsterLevel15") });
		Tap("CoinTarinaiNo");
	}

	[Fact]
	public void OfferWallIsAskedOfTheAdPlugin()
	{
		Load("Main");
		Tap("ShowGameFeat");
		// The offer wall is checked only through the native call text the game logs.
		Assert.Contains("GameFeatPlugin.showGameFeat(com.unity3d.player.UnityPlayer.currentActivity)", Engine.Said);
	}

	[Fact]
	public void MainLeavesForStageSelect()
	{
		Load("Main");
		Tap("GotoStageSelect");
		Wait(1.2f);
		Assert.Equal("StageSelect", Engine.LoadedScene);
	}

	[Fact]
	public void TutorialSkipRemovesTheTutorialAndItsButton()
	{
		Load("Main");
		Tap("SkipButton");
		Assert.Null(Find("TutorialLabel"));
		Assert.Null(Find("SkipButton"));
	}

	[Fact]
	public void StageListOpensUpToOnePastTheLastCleared()
	{
		// With 3 stages cleared, stage 4 is the one open past the last cleared, shown labelled and
		// enabled; stage 5 is blank and disabled.
		Load("StageSelect", ("MonsterClearStage", 3));
		Assert.Equal("4", Text("Label4"));
		Assert.True(Get<UIButton>("Stage4").isEnabled);
		Assert.Equal("", Text("Label5"));
		Assert.False(Get<UIButton>("Stage5").isEnabled);
		Wait(0.1f);
		// After 0.1 s the back button has moved to x -475.
		Assert.Equal(-475f, At("BackButton").x);
	}

	[Fact]
	public void StagePagesTurnForwardBackAndBySwipe()
	{
		Load("StageSelect");
		Tap("StageChange");
		Wait(1);
		Assert.Equal("StageSymbol2", Get<UISprite>("StageSymbolSprite").spriteName);
		// Pages sit 1500 apart, so on page 2 the three page sprites are at -1500, 0 and 1500.
		Assert.Equal(new[] { -1500f, 0f, 1500f }, new[] { At("Sprite1").x, At("Sprite2").x, At("Sprite3").x });
		Tap("StageChangeDown");
		Wait(1);
		Assert.Equal("StageSymbol1", Get<UISprite>("StageSymbolSprite").spriteName);
		Assert.Equal(0f, At("Sprite1").x);
		// A 200-pixel drag to the left from page 1 turns back and wraps around to page 3.
		Program.Touch(-200, 0);
		Assert.Equal("StageSymbol3", Get<UISprite>("StageSymbolSprite").spriteName);
	}

	[Fact]
	public void ChoosingAStageSavesItAndFadesToDanjon()
	{
		Load("StageSelect");
		// Stage 2 is not open with nothing cleared, so tapping it loads no scene.
		Tap("Stage2");
		Wait(1.2f);
		Assert.Equal("StageSelect", Engine.LoadedScene);
		Tap("Stage1");
		Wait(1.2f);
		Assert.Equal(1, Pref("MonsterStageSelect"));
		Assert.Equal("Danjon", Engine.LoadedScene);
		Load("StageSelect");
		Tap("BackButton");
		Wait(1.2f);
		Assert.Equal("Main", Engine.LoadedScene);
	}

	[Fact]
	public void BattleStartsAfterTheStartSpriteAndCountsDown()
	{
		// The stage is saved before loading so that Danjon sets up stage 1.
		PlayerPrefs.SetInt("MonsterStageSelect", 1);
		Load("Danjon");
		Tap("TouchSprite");
		Assert.Null(Find("TouchSprite"));
		Wait(0.5f);
		// Half a second after the touch sprite goes, the start sprite is still sliding and the
		// music has not started.
		Assert.InRange(At("StartSprite").x, 1f, 1999f);
		Assert.False(Get<AudioSource>("Root").isPlaying);
		Wait(1.6f);
		Assert.Equal(-2000f, At("StartSprite").x);
		Assert.True(Get<AudioSource>("Root").isPlaying);
		Assert.Equal("2:59", Text("TimeLabel"));
		Wait(20);
		Assert.Equal("2:39", Text("TimeLabel"));
		// 20 s after 2:59 the label reads 2:39, and the slider shows the remaining 159 of 180
		// seconds.
		Assert.Equal(159f / 180f, Get<UISlider>("TimeSlider").sliderValue, 3);
	}

	[Fact]
	public void SummonPaysSpawnsCoversAndReloads()
	{
		// 100 MP is seeded; summon button 2 costs 35, leaving 65.
		StartBattle(1, ("MonsterZombieGold", 100));
		Tap("Button2");
		Wait(0.1f);
		Assert.NotNull(Find("DifOrange(Clone)"));
		Assert.Equal(65, Pref("MonsterZombieGold"));
		Assert.Equal("65MP", Text("GoldLabel"));
		// The covers on other buttons change with the gold left: 4 and 15 are covered and 3 is
		// not.
		Assert.True(Shown("ScrollBack4") && Shown("ScrollBack15") && !Shown("ScrollBack3"));
		Assert.True(Shown("ScrollBack2") && Shown("Background2") && !Get<UILabel>("Label2").enabled);
		Wait(3.5f);
		// The cooldown is 7 s, so at 3.5 s the reload bar is half full.
		Assert.Equal(0.5f, Get<UISlider>("Progress Bar2").sliderValue, 1);
		Wait(3.5f);
		Assert.False(Shown("ScrollBack2") || Shown("Background2"));
		// When the cooldown ends the covers go away and the reload sound plays on the button.
		Assert.Equal("Reroad", Get<AudioSource>("Button2").lastOneShot.name);
	}

	[Fact]
	public void MonstersWalkTheRouteAndBreakTheTower()
	{
		StartBattle(1, ("MonsterZombieGold", 20), ("MonsterLevel1", 10));
		Tap("Button1");
		Wait(1);
		GameObject monster = Find("DifBlue(Clone)");
		// The monster walks toward smaller x, so after one second it is left of the spawn point.
		Assert.True(monster.transform.position.x < Scenes.Spawn.x);
		Wait(6);
		Assert.Null(Find("Balista1(Clone)"));
		Wait(20);
		Assert.NotNull(Find("DifBlue(Clone)"));
		Assert.True(monster.transform.position.x < Scenes.RoutePoint(10).x);
		// After 27 s the monster has passed route point 10 and the gate has lost some of its 15
		// life.
		Assert.True(Get<DifGateScript>("Gate").GetLife() < 15f);
	}

	[Fact]
	public void ZombieWalksItsRouteAttacksTheGoalAndDies()
	{
		StartBattle(1);
		// A zombie is put together from the DifZip prefab and placed on the goal, so it starts
		// beside what it attacks.
		GameObject prefab = Engine.Prefab("DifZip");
		prefab.AddComponent<DifZombieScript>().DifLife = Get<DifGoalScript>("Goal").DifLife;
		prefab.AddComponent<SphereCollider>();
		prefab.AddComponent<Animation>();
		prefab.AddComponent<AudioSource>();
		Vector3 start = Find("Goal").transform.position;
		DifZombieScript zombie = ((GameObject)Object.Instantiate(prefab, start, Quaternion.identity)).GetComponent<DifZombieScript>();
		Wait(0.5f);
		// Half a second later the goal's life has dropped from 0.7 to 0.6.
		Assert.Equal(0.6f, Get<DifGoalScript>("Goal").GetLife(), 3);
		Assert.NotEqual(start, zombie.transform.position);
		zombie.Hit(0.2f, false);
		Assert.Equal(0.9f, zombie.GetLife(), 3);
		zombie.Hit(1f, true);
		// The zombie count is taken after the killing hit, so the next hit must not count a second
		// death.
		int count = ZombieCount();
		zombie.Hit(1f, true);
		Assert.Equal(count, ZombieCount());
		Wait(1.1f);
		Assert.Null(Find("DifZip(Clone)"));
	}

	[Fact]
	public void TowerHitsAMonsterInRangeAndFalls()
	{
		// 55 MP pays for both summons: 20 for button 1 and 35 for button 2.
		StartBattle(1, ("MonsterZombieGold", 55));
		Tap("Button1");
		Tap("Button2");
		Wait(3.5f);
		Assert.NotNull(Find("HitEffect01"));
		Assert.True(Get<AttackScript>("Balista1(Clone)").GetLife() < 1f);
		Wait(10);
		Assert.Null(Find("Balista1(Clone)"));
		GameObject survivor = Find("DifBlue(Clone)") ?? Find("DifOrange(Clone)");
		// One of the two monsters survives the ballista and walks past route point 5.
		Assert.True(survivor.transform.position.x < Scenes.RoutePoint(5).x);
	}

	[Fact]
	public void GateIsHitAndDestroyed()
	{
		StartBattle(1, ("MonsterZombieGold", 20), ("MonsterLevel1", 10));
		Tap("Button1");
		Wait(20);
		// After 20 s the gate bar is partly drained; by 60 s the gate and its bar are both gone.
		Assert.InRange(Get<UISlider>("GateLife").sliderValue, 0.5f, 0.99f);
		Wait(40);
		Assert.Null(Find("Gate"));
		Assert.Null(Find("GateLife"));
	}

	[Fact]
	public void ClearSavesProgressPaysOutAndShowsTheResults()
	{
		// A clear count of 1 makes this clear the second, which is the one that shows the review
		// prompt at y 0.
		StartBattle(1, ("MonsterZombieGold", 20), ("MonsterLevel1", 10), ("MonsterClearCount", 1));
		Tap("Button1");
		Wait(70);
		Assert.True(Get<DifGoalScript>("Goal").GatClearFlg());
		Assert.Equal(1, Pref("MonsterClearStage"));
		Assert.Equal(2, Pref("MonsterClearCount"));
		Assert.Equal(Pref("MonsterZombieGold") + "MP", Text("GoukeiLabel"));
		Assert.Equal("200MP", Text("ClearBonusLabel"));
		string time = Text("TimeLabel");
		Wait(2);
		// Two seconds later the time label is unchanged, because the timer stops at the clear.
		Assert.Equal(time, Text("TimeLabel"));
		Assert.Equal(155f, At("ClearSprite").y);
		Assert.Equal(-555f, At("GoukeiSprite").x);
		Assert.Equal(0f, At("ReviewSprite").y);
		Assert.Equal(1000f, At("TwitterSprite").y);
		// A popup ad is requested through the logged native call after the clear.
		Assert.Contains("PopupAdPlugin.loadPopupAd(com.unity3d.player.UnityPlayer.currentActivity, Root)", Engine.Said);
	}

	[Fact]
	public void TimeRunningOutFailsTheStage()
	{
		StartBattle(1, ("MonsterZombieGold", 20));
		// 179 s runs the three-minute timer to 0:00; one more second shows the failure sprite and
		// stops the music.
		Wait(179);
		Assert.Equal("0:00", Text("TimeLabel"));
		Wait(1);
		Assert.Equal(0f, At("SippaiSprite").y);
		Assert.False(Get<AudioSource>("Root").isPlaying);
		Tap("Button1");
		Wait(0.1f);
		Assert.Null(Find("DifBlue(Clone)"));
		// Summoning after the failure makes no monster and leaves the seeded 20 MP unspent.
		Assert.Equal(20, Pref("MonsterZombieGold"));
	}

	[Fact]
	public void OneFingerDragPansTheCamera()
	{
		Load("Danjon");
		Program.Touch(100, -50);
		// A drag of (100, -50) pixels moves the camera from (0, 15, -10) to (-2, 15, -9), so x and
		// z each change by -0.02 per pixel.
		Assert.Equal(new Vector3(-2f, 15f, -9f), Find("Main Camera").transform.position);
	}

	[Fact]
	public void ReviewAndTweetPromptsPayCoinsAndOpenTheStoreOrShare()
	{
		Load("Danjon");
		// SetAppc is sent so that the review and share prompts are shown.
		Find("Root").SendMessage("SetAppc");
		Tap("ReviewYes");
		Assert.Contains(Engine.Said, s => s.StartsWith("OpenURL https://play.google.com/store/apps/details?id="));
		Assert.Null(Find("ReviewSprite"));
		Tap("TwitterYes");
		Assert.Contains(Engine.Said, s => s.StartsWith("share android.intent.action.SEND text/plain: ") && s.Contains("goo.gl/pLclJd"));
		Assert.Null(Find("TwitterSprite"));
		// The review and share rewards bring the mcoin count to 60.
		Assert.Equal(60, new AppCCloud().Purchase.GetItemCount("mcoin"));
		Tap("Twitter");
		Assert.Equal(2, Engine.Said.Count(s => s.StartsWith("share android.intent.action.SEND text/plain: ")));
		// A second share from the plain Twitter button is sent but adds no more mcoin.
		Assert.Equal(60, new AppCCloud().Purchase.GetItemCount("mcoin"));
	}

	[Fact]
	public void PromptsCloseOnNo()
	{
		Load("Danjon");
		Tap("ReviewNo");
		Tap("TwitterNo");
		Assert.Null(Find("ReviewSprite"));
		Assert.Null(Find("TwitterSprite"));
	}

	[Fact]
	public void BackButtonsFadeToStageSelect()
	{
		// Each back button is tested from a freshly loaded Danjon scene.
		foreach (string button in new[] { "BackButton", "DifGotoStageSelect" })
		{
			Load("Danjon");
			Tap(button);
			Wait(1.2f);
			Assert.Equal("StageSelect", Engine.LoadedScene);
		}
	}
}

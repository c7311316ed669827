/*
 * Drives the game's scenes with text commands sent through Host.Do, then checks scene objects,
 * saved PlayerPrefs values and console output captured into a log. Play's constructor resets the
 * shared static state before each test: saved prefs, ad setup, chosen cars, fail counters and
 * tilt. xUnit builds a new instance for every test, so each test in the derived classes starts
 * from that same state. Helpers find objects by name or by tag among Engine.sceneObjects and read
 * their visibility or label text. Tests load a scene with Engine.Load, advance time with "wait"
 * commands, and place checks just before and just after each expected event.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one static world, so the tests take turns.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Plays the scenes that example/ builds, through the host's own commands, from a fresh install:
/// nothing saved, no car chosen, the ads not yet initialised.
/// </summary>
public abstract class Play {
	/// <summary>
	/// Every Console write made during a test lands here, so checks on ad calls and opened pages
	/// search this text; each test instance gets a fresh writer.
	/// </summary>
	protected readonly StringWriter log = new StringWriter ();

	protected Play ()
	{
		// Console output is global, so it is redirected before any scene loads; otherwise the
		// first calls a scene makes would be missed.
		Console.SetOut (log);
		PlayerPrefs.DeleteAll ();
		Advertisement.Initialize (null);
		// These flags are static and would otherwise carry over between tests; with all of them
		// false no car is chosen, and Fly sets c1 itself.
		Car.c1 = Car.c2 = Car.c3 = Car.c4 = Car.c5 = false;
		// failad counts fails towards the result-screen ad, and the every-third-fail test depends
		// on it starting at zero.
		gameplay.failad = 0;
		gameplay.cuntdown = false;
		// Zero tilt keeps the plane from drifting unless a test sends a "tilt" command.
		Input.acceleration = new Vector3 ();
		Scenes.Register ();
	}

	protected static void Do (params string[] commands)
	{
		// Commands run in order, each to completion, so a "wait" placed between two clicks
		// advances time between them.
		foreach (var command in commands)
			Host.Do (command);
	}

	protected static GameObject Obj (string name)
	{
		// First throws if no object has this name, which fails the test; with duplicates the
		// earliest object in the list wins, including inactive ones.
		return Engine.sceneObjects.First (o => o.name == name);
	}

	protected static GameObject First (string tag)
	{
		// Only active objects match, so an inactive object with the same tag is skipped.
		return Engine.sceneObjects.First (o => o.tag == tag && o.activeInHierarchy);
	}

	protected static bool Shown (string name)
	{
		// activeInHierarchy is also false when a parent is inactive, so this reflects what is
		// actually shown, not only the object's own flag.
		return Obj (name).activeInHierarchy;
	}

	protected static string Label (string name)
	{
		return Obj (name).GetComponent<Text> ().text;
	}

	protected static void OpenVehicleScreen ()
	{
		// Scene 1 is the main menu, and the vehicle screen is its levelselection panel; the short
		// wait lets time advance once the panel opens.
		Engine.Load (1);
		Do ("open levelselection", "wait 0.02");
	}

	/// <summary>The gameplay scene with car 1 chosen, past the start countdown.</summary>
	protected static void Fly ()
	{
		Car.c1 = true;
		Engine.Load (2);
		// 3.1 s clears the start countdown, which holds steering until about 3 s.
		Do ("wait 3.1");
	}
}

public class LoadingTests : Play {
	[Fact]
	public void LoadingAsksForTheAdsAndOpensTheMenuAt6s ()
	{
		Engine.Load (0);
		// The timeline checked here: the ads are initialised by 3.9 s, the loading ad is requested
		// between 3.9 and 4.1 s, and the scene is still Loading at 5.9 s but is the menu by 6.1 s.
		Do ("wait 3.9");
		Assert.Contains ("AdsManager.InitUnityadd test-UnityId", log.ToString ());
		Assert.DoesNotContain ("ShowGameLoadingAds", log.ToString ());
		Do ("wait 0.2");
		Assert.Contains ("AdsManager.ShowGameLoadingAds", log.ToString ());
		Do ("wait 1.8");
		Assert.Equal ("Loading", Engine.sceneName);
		Do ("wait 0.2");
		Assert.Equal ("mainmenu", Engine.sceneName);
	}

	[Fact]
	public void WithAdsRemovedNoAdIsAskedForAndTheMenuOpensAt2s ()
	{
		PlayerPrefs.SetInt ("Removeads", 1);
		Engine.Load (0);
		Do ("wait 1.9");
		Assert.Equal ("Loading", Engine.sceneName);
		Do ("wait 0.2");
		Assert.Equal ("mainmenu", Engine.sceneName);
		// No load, show or init call may appear at all when Removeads is 1.
		Assert.DoesNotMatch ("AdsManager\\.(Load|Show|InitUnityadd|InitHeyzapAds)", log.ToString ());
	}
}

public class VehicleScreenTests : Play {
	[Fact]
	public void BrowsingShowsEachCarLockedOrNotFromItsKey ()
	{
		PlayerPrefs.SetInt ("u2", 1);
		PlayerPrefs.SetInt ("u4", 1);
		OpenVehicleScreen ();
		// Car n is unlocked by key u(n-1). Setting u2 and u4 unlocks cars 3 and 5, so cars 2, 3, 4
		// and 5 read locked, open, locked, open.
		bool[] locked = { true, false, true, false };
		foreach (var (command, car) in new[] { ("next", 2), ("next", 3), ("next", 4), ("next", 5), ("previous", 4), ("previous", 3), ("previous", 2) }) {
			Do ("click levelselection " + command);
			Assert.True (Shown ("car" + car));
			Assert.Equal (locked[car - 2], Shown ("locked" + car));
			Assert.Equal (!locked[car - 2], Shown ("selectbtn" + car));
		}
		// Going back from car 2 reaches car 1, and its previous button is hidden because no
		// earlier car exists.
		Do ("click levelselection previous");
		Assert.True (Shown ("car1"));
		Assert.False (Shown ("prebtn"));
	}

	[Fact]
	public void UnlockingACarPaysFromTheBalance ()
	{
		PlayerPrefs.SetFloat ("highscore", 12000);
		OpenVehicleScreen ();
		// Car 2 costs 10000, so a balance of 12000 leaves 2000.
		Do ("click levelselection next", "click levelselection carunlock1");
		Assert.Equal (1, PlayerPrefs.GetInt ("u1"));
		Assert.Equal (2000, PlayerPrefs.GetFloat ("highscore"));
		Assert.Equal ("2000", Label ("highscoretext"));
		Assert.True (Shown ("selectbtn2"));
		Assert.False (Shown ("locked2"));
	}

	[Fact]
	public void EachCarHasItsPriceAndTooLittleShowsTheNoticeUntilOk ()
	{
		PlayerPrefs.SetFloat ("highscore", 45000);
		OpenVehicleScreen ();
		// From 45000, cars 3 and 4 together take 35000. The third unlock then fails with 10000
		// left, so u4 stays 0.
		Do ("click levelselection carunlock2", "click levelselection carunlock3", "click levelselection carunlock4");
		Assert.Equal (10000, PlayerPrefs.GetFloat ("highscore"));
		Assert.Equal (new[] { 0, 1, 1, 0 }, new[] { "u1", "u2", "u3", "u4" }.Select (PlayerPrefs.GetInt));
		Assert.True (Shown ("cashfailpanel"));
		Assert.False (Shown ("cars"));
		Do ("click levelselection cashpanelok");
		Assert.False (Shown ("cashfailpanel"));
		Assert.True (Shown ("cars"));
	}

	[Fact]
	public void SelectingACarShowsAdsThenFliesOnlyThatPlane ()
	{
		PlayerPrefs.SetInt ("u1", 1);
		OpenVehicleScreen ();
		Do ("click levelselection next", "click levelselection select", "wait 0.02");
		Assert.Contains ("AdsManager.ShowAdmobInterstitial", log.ToString ());
		Assert.True (Shown ("loading"));
		// The scene is still the menu 1.42 s after selecting and becomes gameplay about 0.12 s
		// later. Only the chosen car's plane, jetcontrol2, is active there.
		Do ("wait 1.4");
		Assert.Equal ("mainmenu", Engine.sceneName);
		Do ("wait 0.1", "wait 0.02");
		Assert.Equal ("gameplay", Engine.sceneName);
		Assert.Equal (new[] { "jetcontrol2" }, Engine.sceneObjects.Where (o => o.name.StartsWith ("jetcontrol") && o.activeSelf).Select (o => o.name));
	}

	[Fact]
	public void AWatchedRewardedAdPays1000 ()
	{
		Engine.Load (0);
		// Passing through the Loading scene for more than 6 s makes a rewarded video ready. The
		// next test opens the screen directly and gets the no-network panel instead.
		Do ("wait 6.1", "open levelselection", "wait 0.02", "click levelselection ADPanel", "click levelselection ShowRewardedAd");
		Assert.Equal (1000, PlayerPrefs.GetFloat ("highscore"));
		Assert.Equal ("1000", Label ("highscoretext"));
		Do ("click levelselection ADPanelOK");
		Assert.False (Shown ("adpanel"));
		Assert.True (Shown ("cars"));
	}

	[Fact]
	public void WithNoVideoReadyTheNoNetworkPanelShowsUntilOk ()
	{
		OpenVehicleScreen ();
		Do ("click levelselection ADPanel", "click levelselection ShowRewardedAd");
		Assert.True (Shown ("badnetpanel"));
		Assert.False (Shown ("adpanel"));
		Assert.False (Shown ("cars"));
		Assert.Equal (0, PlayerPrefs.GetFloat ("highscore"));
		Do ("click levelselection badnetpanelok");
		Assert.True (Shown ("cars"));
	}

	[Fact]
	public void BackShowsTheBackAdAndReopensTheMenu ()
	{
		OpenVehicleScreen ();
		var screen = Obj ("levelselection");
		Do ("click levelselection back", "wait 0.02");
		Assert.Contains ("AdsManager.ShowBackPressAds LevelSelectionBack", log.ToString ());
		Assert.Equal ("mainmenu", Engine.sceneName);
		// Back reloads the scene, so the screen is a new object, not the one held before.
		Assert.NotSame (screen, Obj ("levelselection"));
	}

	[Fact]
	public void TheBackKeyQuitsWhenNoBackAdShows ()
	{
		Engine.Load (1);
		// With no back ad to show, Escape quits.
		Do ("key Escape");
		Assert.True (Engine.quit);
	}
}

public class RunTests : Play {
	[Fact]
	public void TheSceneryCyclesAndTheSpawnersDropIntoTheScene ()
	{
		Engine.Load (2);
		// The scenery clones a new environment every 10 s: 2 at 10.1 s, 3 at 20.1 s, then 1 again.
		// After the full cycle count is back to 0 and fastspeed is 3.
		Do ("wait 10.1");
		Assert.Single (Engine.sceneObjects, o => o.name == "environment2(Clone)");
		Do ("wait 10");
		Assert.Single (Engine.sceneObjects, o => o.name == "environment3(Clone)");
		Do ("wait 10");
		Assert.Equal (2, Engine.sceneObjects.Count (o => o.name == "environment1(Clone)"));
		Assert.Equal (0, gameplay.count);
		Assert.Equal (3, gameplay.fastspeed);
		// Drops are the objects parented to spawnermover; their distinct tags, sorted, must be
		// exactly these three.
		var drops = Engine.sceneObjects.Where (o => o.transform.parent == Obj ("spawnermover").transform).ToList ();
		Assert.Equal (new[] { "Finish", "hurdle", "shadowsprite" }, drops.Select (o => o.tag).Distinct ().OrderBy (t => t));
	}

	[Fact]
	public void TheSpeedRisesWithTheLevel ()
	{
		Engine.Load (2);
		Do ("wait 0.1");
		var scenery = Obj ("spawnermover").GetComponent<movescene> ();
		var spawner = Obj ("movespawner").GetComponent<movespawner> ();
		// Speeds per level: the start gives 30 and 5, fastspeed 3 gives 45 and 8, and fastspeed 7
		// gives 60 and 8.
		Assert.Equal ((30f, 5f), (scenery.Speed, spawner.Speed));
		gameplay.fastspeed = 3;
		float z = scenery.transform.position.z;
		Do ("wait 0.02");
		Assert.Equal ((45f, 8f), (scenery.Speed, spawner.Speed));
		// One frame at speed 45 moves the scenery back 45 × Engine.step in z, compared to three
		// decimals.
		Assert.Equal (z - 45 * Engine.step, scenery.transform.position.z, 3);
		gameplay.fastspeed = 7;
		Do ("wait 0.02");
		Assert.Equal ((60f, 8f), (scenery.Speed, spawner.Speed));
	}

	[Fact]
	public void TheHurdleSpawnersReachEveryLane ()
	{
		Engine.Load (2);
		var lanes = new HashSet<(float, float)> ();
		var spawners = new[] { Obj ("spawner3").transform, Obj ("hurdlespawner").transform };
		// Over 6000 frames both spawners' positions are collected; each of the two expected
		// positions must turn up at least once.
		for (int frame = 0; frame < 6000; frame++) {
			Engine.Step ();
			foreach (var spawner in spawners)
				lanes.Add ((spawner.position.x, spawner.position.y));
		}
		Assert.Contains ((2.8f, 1.25f), lanes);
		Assert.Contains ((0f, -2.56f), lanes);
	}

	[Fact]
	public void TiltSteersOnlyAfterTheCountdownAndWithinTheLanes ()
	{
		Car.c1 = true;
		Engine.Load (2);
		var plane = Obj ("jetcontrol1").transform;
		// With full tilt held, the plane is still at x 0 at 2.9 s because of the countdown. By 4.4
		// s it rests at (5.17, 6.23), and reversed tilt takes it to (-6, -2.56) within 2 s, so the
		// two edges differ.
		Do ("tilt 1 1", "wait 2.9");
		Assert.Equal (0f, plane.position.x);
		Do ("wait 1.5");
		Assert.Equal ((5.17f, 6.23f), (plane.position.x, plane.position.y));
		Do ("tilt -1 -1", "wait 2");
		Assert.Equal ((-6f, -2.56f), (plane.position.x, plane.position.y));
	}

	[Fact]
	public void TheSpinButtonSpinsEveryPlaneAndItsReleaseStraightensThem ()
	{
		Fly ();
		var planes = Enumerable.Range (1, 5).Select (i => Obj ("jetcontrol" + i)).ToList ();
		// Spin enables Planespin on all five planes; after 0.5 s plane 1 reaches 180° in z (to one
		// decimal), and the release sets it back to 0.
		Do ("click plainfunction spinfunction", "wait 0.5");
		Assert.All (planes, p => Assert.True (p.GetComponent<Planespin> ().enabled));
		Assert.Equal (180f, planes[0].transform.localEulerAngles.z, 1);
		Do ("click plainfunction spinfunctionleft", "wait 0.1");
		Assert.All (planes, p => Assert.False (p.GetComponent<Planespin> ().enabled));
		Assert.Equal (0f, planes[0].transform.localEulerAngles.z);
	}

	[Fact]
	public void AStarCountsOnceOnScoreAndCounterAndPays10 ()
	{
		PlayerPrefs.SetFloat ("highscore", 100);
		Fly ();
		var star = First ("Finish");
		var shadow = First ("shadowsprite");
		// Hitting both the star and its shadow counts one point on score and timer and pays 10, so
		// 100 becomes 110.
		Do ("hit jetcontrol1 Finish", "hit jetcontrol1 shadowsprite", "wait 0.1");
		Assert.Equal (("1", "1"), (Label ("scoretext"), Label ("timer")));
		Assert.Equal (110, PlayerPrefs.GetFloat ("highscore"));
		Assert.Equal ("110", Label ("highscoretext"));
		Assert.False (star.GetComponent<SpriteRenderer> ().enabled);
		Assert.False (star.GetComponent<BoxCollider> ().enabled);
		Assert.False (shadow.GetComponent<SpriteRenderer> ().enabled);
	}

	[Fact]
	public void AHurdleBringsThePlaneDownAndFreezesTheWorld ()
	{
		Fly ();
		var hurdle = First ("hurdle");
		Do ("hit jetcontrol1 hurdle", "wait 0.02");
		Assert.True (Shown ("b1"));
		Assert.True (Shown ("videopanel"));
		Assert.False (Shown ("spawner1"));
		Assert.False (Obj ("jetcontrol1").GetComponent<minicraftcontrol> ().enabled);
		Assert.False (Obj ("spawnermover").GetComponent<movescene> ().enabled);
		Assert.False (hurdle.GetComponent<MeshRenderer> ().enabled);
		// The b1 object shows for less than 1.12 s after the crash.
		Do ("wait 1.1");
		Assert.False (Shown ("b1"));
	}

	[Fact]
	public void APaidResumeCosts300AndTheWorldMovesOnceTheCountdownEnds ()
	{
		PlayerPrefs.SetFloat ("highscore", 1250);
		Fly ();
		// 1250 minus the 300 resume cost is 950; u1 staying 0 shows the charge did not unlock
		// anything.
		Do ("hit jetcontrol1 hurdle", "wait 0.1", "click SceneGenerator resumeyes");
		Assert.Equal (950, PlayerPrefs.GetFloat ("highscore"));
		Assert.Equal ("950", Label ("highscoretext"));
		Assert.Equal (0, PlayerPrefs.GetInt ("u1"));
		var control = Obj ("jetcontrol1").GetComponent<minicraftcontrol> ();
		var scenery = Obj ("spawnermover").GetComponent<movescene> ();
		// The world stays frozen 3.0 s after the crash and is moving again by 3.3 s.
		Do ("wait 2.9");
		Assert.False (control.enabled || scenery.enabled);
		Do ("wait 0.3");
		Assert.True (control.enabled && scenery.enabled);
		Assert.True (Shown ("spawner1"));
	}

	[Fact]
	public void UnderThe300TheNoticeShowsAndItsOkFailsTheRunHalfASecondLater ()
	{
		PlayerPrefs.SetFloat ("highscore", 299);
		Fly ();
		Do ("hit jetcontrol1 hurdle", "wait 0.1", "click SceneGenerator resumeyes");
		Assert.True (Shown ("cashfailpanel"));
		Assert.Equal (299, PlayerPrefs.GetFloat ("highscore"));
		// The run fails between 0.44 and 0.54 s after OK, and the fail banner shows by 0.64 s.
		Do ("click SceneGenerator cashfailpanelok", "wait 0.44");
		Assert.False (gameplay.fail);
		Do ("wait 0.1");
		Assert.True (gameplay.fail);
		Do ("wait 0.1");
		Assert.True (Shown ("failbanner"));
	}

	[Fact]
	public void FireSendsAShotThatBlastsOnAHurdleHidesOnAStarAndGoesAfter4s ()
	{
		Fly ();
		Do ("click firespawner firefunction", "wait 0.1");
		var shot = Obj ("shot(Clone)");
		// The shot starts above y 4. A hurdle hit shows the blast, passing a star hides its mesh,
		// and it is removed within 4 s.
		Assert.True (shot.transform.position.y > 4);
		Do ("hit shot(Clone) hurdle", "pass shot(Clone) Finish");
		Assert.True (Shown ("shotblast"));
		Assert.False (shot.GetComponent<SkinnedMeshRenderer> ().enabled);
		Do ("wait 4");
		Assert.DoesNotContain (shot, Engine.sceneObjects);
	}
}

public class ResultTests : Play {
	static void CrashAndGiveUp ()
	{
		// Declining the resume and waiting 0.6 s brings up the fail panel.
		Do ("hit jetcontrol1 hurdle", "wait 0.1", "click SceneGenerator resumeno", "wait 0.6");
	}

	static int[] Table ()
	{
		// Reads Highscore1 to Highscore5; GetInt gives 0 for an unset key.
		return Enumerable.Range (1, 5).Select (i => PlayerPrefs.GetInt ("Highscore" + i)).ToArray ();
	}

	[Fact]
	public void GivingUpOpensTheResultScreenWithRestartHomeAndRate ()
	{
		Fly ();
		CrashAndGiveUp ();
		Assert.True (Shown ("failbanner"));
		Do ("click failpanel rate");
		// The rate button opens the game's store page.
		Assert.Contains ("OpenURL https://play.google.com/store/apps/details?id=com.example.app", log.ToString ());
		Do ("click failpanel restart", "wait 0.6");
		Assert.Equal ("gameplay", Engine.sceneName);
		Assert.False (Shown ("failpanel"));
		CrashAndGiveUp ();
		Do ("click failpanel home", "wait 0.02");
		Assert.Equal ("Loading", Engine.sceneName);
	}

	[Fact]
	public void TheResultScreenShowsItsAdsOnEveryThirdFail ()
	{
		Fly ();
		for (int fail = 1; fail <= 3; fail++) {
			CrashAndGiveUp ();
			// The result ad appears only on the third fail, and failad is back to 0 afterwards.
			Assert.Equal (fail == 3, log.ToString ().Contains ("AdsManager.ShowLevelPauseCompleteQuitAds levelcomplete"));
			Do ("click failpanel restart", "wait 0.6");
		}
		Assert.Equal (0, gameplay.failad);
	}

	[Fact]
	public void ACrashAfterAStarWritesTheTableAndANewRecordShowsItsBadge ()
	{
		Fly ();
		Do ("hit jetcontrol1 Finish", "wait 0.1");
		Assert.True (Shown ("newrecord"));
		Do ("hit jetcontrol1 hurdle", "wait 0.1");
		// The star's score of 1 goes into first place, and the other places read 0.
		Assert.Equal (new[] { 1, 0, 0, 0, 0 }, Table ());
	}

	[Theory]
	[InlineData (34, new[] { 50, 40, 35, 30, 20 })]
	[InlineData (29, new[] { 50, 40, 30, 20, 10 })]
	public void TheTableTakesAScoreInItsPlaceAndATieLeavesIt (int before, int[] after)
	{
		// The table starts at 50, 40, 30, 20, 10, and the star adds 1 to fscore. 34 becomes 35,
		// which goes below 40, shifts 30 and 20 down and drops 10. 29 becomes 30, which ties and
		// leaves the table as it was. Neither score beats 50, so no badge shows.
		for (int i = 1; i <= 5; i++)
			PlayerPrefs.SetInt ("Highscore" + i, 60 - 10 * i);
		Fly ();
		uiManager.fscore = before;
		Do ("hit jetcontrol1 Finish", "wait 0.1", "hit jetcontrol1 hurdle", "wait 0.1");
		Assert.Equal (after, Table ());
		Assert.False (Shown ("newrecord"));
	}

	[Fact]
	public void ACrashWithoutAStarLeavesTheTableUnwritten ()
	{
		Fly ();
		Do ("hit jetcontrol1 hurdle", "wait 0.1");
		// Checks that the key was never saved at all, not only that it reads 0.
		Assert.DoesNotContain ("Highscore1", Engine.saved.Keys);
	}
}

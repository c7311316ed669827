// Stands in for the game's Unity scenes, which are not part of this project: builds the three
// scenes of the build list from the real scripts, their fields wired as a scene wires them, with
// blank objects in place of the art.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
	/// <summary>Registers the build list: 0 Loading, 1 mainmenu, 2 gameplay.</summary>
	public static void Register ()
	{
		// The order of the pairs is the build index, so Host's Engine.Load (0) builds Loading and
		// SceneManager.LoadScene ("gameplay") finds index 2.
		Engine.Register (("Loading", Loading), ("mainmenu", Mainmenu), ("gameplay", Gameplay));
	}

	/// <summary>
	/// Each new GameObject adds itself to the loaded scene; one made inactive here gets no Awake,
	/// OnEnable or Start until it and its parents are active and a frame runs.
	/// </summary>
	static GameObject Obj (string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		var o = new GameObject (name) { tag = tag };
		o.transform.parent = parent?.transform;
		o.SetActive (active);
		return o;
	}

	static Text Label (string name, GameObject parent = null)
	{
		return Obj (name, parent).AddComponent<Text> ();
	}

	/// <summary>Fills a field as the scene's serialized value would, private ones too.</summary>
	static void Set (object script, string field, object value)
	{
		// A name the script's type lacks makes GetField return null, so this call then throws a
		// NullReferenceException.
		script.GetType ().GetField (field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).SetValue (script, value);
	}

	static void Loading ()
	{
		var ads = Obj ("AdInitialization").AddComponent<AdInitialization> ();
		// Every private string field of AdInitialization receives a non-empty id made from its own
		// name, e.g. a field named abc gets "test-abc".
		foreach (var id in typeof (AdInitialization).GetFields (BindingFlags.NonPublic | BindingFlags.Instance).Where (f => f.FieldType == typeof (string)))
			id.SetValue (ads, "test-" + id.Name);
		Obj ("StartAppBackPlugin").AddComponent<StartAppBackPlugin> ();
	}

	static void Mainmenu ()
	{
		Obj ("StartAppBackPlugin").AddComponent<StartAppBackPlugin> ();
		// Hidden until the menu's Play button shows it.
		var screen = Obj ("levelselection", active: false);
		var car = screen.AddComponent<Car> ();
		car.cars = Obj ("cars", screen);
		for (int i = 1; i <= 5; i++) {
			var model = Obj ("car" + i, car.cars);
			Set (car, "car" + i, model);
			// car1 gets only its model; for cars 2 to 5 each of the six parts becomes a child of
			// that car's model, e.g. i = 3 fills the field buy3 with an object buy3 under car3.
			if (i > 1)
				foreach (var part in new[] { "selectbtn", "buy", "locked", "unlocked", "free", "purchase" })
					Set (car, part + i, Obj (part + i, model));
		}
		car.nxtbtn = Obj ("nxtbtn", screen);
		car.prebtn = Obj ("prebtn", screen);
		car.cashfailpanel = Obj ("cashfailpanel", screen, false);
		car.badnetpanel = Obj ("badnetpanel", screen, false);
		car.adpanel = Obj ("adpanel", screen, false);
		car.loading = Obj ("loading", screen, false);
		car.highscoretext = Label ("highscoretext", screen);
	}

	static void Gameplay ()
	{
		var state = Obj ("gameplay").AddComponent<gameplay> ();
		var generator = Obj ("SceneGenerator").AddComponent<SceneGenerator> ();
		var planes = Obj ("plainfunction").AddComponent<plainfunction> ();
		var gameOver = Label ("GameOverText");
		// The countdown starts active, so on the first frame countdownclip hides GameOverText and
		// shows it again 3 s later.
		var countdown = Obj ("countdown");
		countdown.AddComponent<countdownclip> ().GameOverText = gameOver.gameObject;
		for (int i = 1; i <= 5; i++) {
			// All five planes get a collider so Host's hit and pass accept them; gameplay.Start
			// then leaves on only those that Car's c1 to c5 flags choose.
			var plane = Obj ("jetcontrol" + i);
			plane.AddComponent<BoxCollider> ();
			var blast = Obj ("b" + i, plane, false);
			plane.AddComponent<minicraftcontrol> ().blast = blast;
			plane.AddComponent<Planespin> ();
			plane.AddComponent<hidesprite> ();
			plane.AddComponent<hidesprite1> ();
			plane.AddComponent<destroyextrasprite> ();
			Set (state, "jet" + i, plane);
			Set (planes, "p" + i, plane);
			Set (generator, "jetcontrol" + i, plane);
			Set (generator, "b" + i, blast);
			Set (generator, "nosefect" + i, Obj ("nosefect" + i, plane));
		}
		planes.object1 = Obj ("object1");
		planes.object2 = Obj ("object2");
		planes.objectmain = Obj ("objectmain");
		planes.GameOverText = gameOver;

		for (int i = 1; i <= 3; i++) {
			// Prefab takes the piece out of the scene but returns the same object, so components
			// added afterwards still go into every Instantiate copy.
			var piece = Engine.Prefab (Obj ("environment" + i));
			piece.AddComponent<movescene> ();
			Set (generator, "environment" + i, piece);
		}
		generator.spawnermover = Obj ("spawnermover", tag: "Scene");
		generator.spawnermover.AddComponent<movescene> ();
		// The tags Finish and hurdle are the ones minicraftcontrol's OnCollisionEnter checks, for
		// pay and for a crash.
		var star = Engine.Prefab (Obj ("star", tag: "Finish"));
		star.AddComponent<SpriteRenderer> ();
		star.AddComponent<BoxCollider> ();
		var hurdle = Engine.Prefab (Obj ("hurdle", tag: "hurdle"));
		hurdle.AddComponent<MeshRenderer> ();
		hurdle.AddComponent<MeshCollider> ();
		var shadow = Engine.Prefab (Obj ("shadow", tag: "shadowsprite"));
		shadow.AddComponent<SpriteRenderer> ();
		shadow.AddComponent<BoxCollider> ();
		// Each array is as long as its spawner's Random.Range needs.
		generator.spawner1 = Obj ("spawner1");
		// One prefab fills every slot, so whichever index Random.Range picks, the same star is
		// spawned.
		generator.spawner1.AddComponent<Spawner> ().couples = Enumerable.Repeat (star, 13).ToArray ();
		generator.spawner2 = Obj ("spawner2");
		generator.spawner2.AddComponent<Spawner1> ().couples = Enumerable.Repeat (star, 15).ToArray ();
		generator.spawner3 = Obj ("spawner3");
		generator.spawner3.AddComponent<Spawnerhurdle> ().couples = Enumerable.Repeat (hurdle, 6).ToArray ();
		Obj ("hurdlespawner").AddComponent<Spawnerhurdle1> ().couples = Enumerable.Repeat (hurdle, 3).ToArray ();
		Obj ("shadowspawner").AddComponent<shadowSpawner> ().couples = new[] { shadow };
		Obj ("movespawner").AddComponent<movespawner> ();

		generator.videopanel = Obj ("videopanel", active: false);
		generator.cashfailpanel = Obj ("cashfailpanel", active: false);
		generator.countdown = countdown;
		generator.GameOverText = gameOver;
		generator.highscoretext = Label ("highscoretext");

		var ui = Obj ("uiManager").AddComponent<uiManager> ();
		ui.scoreText = Label ("scoretext");
		ui.highscoreText = Obj ("newrecord", active: false);
		var counter = Label ("timer");
		counter.gameObject.AddComponent<timer> ();

		// shot is built in the scene and then made the prefab; bullet points at shot itself and
		// blast at its child, and Engine.Copy remaps both, so each clone's bullet is that clone
		// and its blast is the clone's own child.
		var shot = Obj ("shot");
		shot.AddComponent<SkinnedMeshRenderer> ();
		shot.AddComponent<BoxCollider> ();
		var fire = shot.AddComponent<movefire> ();
		fire.blast = Obj ("shotblast", shot, false);
		fire.bullet = shot;
		Obj ("firespawner").AddComponent<firespawner> ().fire = Engine.Prefab (shot);

		state.failpanel = Obj ("failpanel", active: false);
		// The fail panel starts hidden; gameplay.Update shows it once fail is set.
		state.failpanel.AddComponent<failcomplete> ().fail = Obj ("failbanner", state.failpanel, false);
	}
}

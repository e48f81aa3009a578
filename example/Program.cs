// The engine's part, so that the game can be started without the engine: it builds in code the scene
// of a level, runs its frames and delivers the contacts and clicks that a player causes, then prints
// what the player would see. Usage: dotnet run --project example -- LEVEL STEP...
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MadLevelManager;
using UnityEngine;
using UnityEngine.UI;

public class Scene
{
	/// <summary>
	/// The bodies that a step can name: car, arrow, passenger, drop, marker, police, target,
	/// target1 to target18, hardals, traffic.
	/// </summary>
	public readonly Dictionary<string, GameObject> bodies = new Dictionary<string, GameObject>();
	/// <summary>
	/// The fixed places of the scene, by the script field and index that hold them, such as
	/// pos[4]; a printed position names the place it stands on.
	/// </summary>
	public readonly Dictionary<string, GameObject> places = new Dictionary<string, GameObject>();
	public readonly int n;
	int rows;
	public readonly GameObject camera;
	public readonly Popwindows pop;
	public readonly Gui gui;
	public readonly VehicleControl car;
	public Taxi taxi;
	public arrow arrowScript;
	public DeliveryLevel walker;
	public LookAt pointer;
	public time clock;
	public GameObject arrowMarker, sign, dropTarget, levelMarker, police;
	public GameObject[] passengers, drops, persons;
	public Parking parking;
	public Timer timer;
	public SetCarLocation location;

	/// <summary>
	/// Loads the level as the level select does and, the load done, builds its scene; null for a
	/// name that is no taxi level or parking stage of the configuration.
	/// </summary>
	public static Scene Load (string levelName) {
		Engine.Reset();
		MadLevel.activeConfiguration = new MadLevelConfiguration();
		var level = MadLevel.activeConfiguration.FindLevelByName(levelName);
		if (level == null || level.type != MadLevel.Type.Level)
			return null;
		Engine.scenes.AddRange(MadLevel.activeConfiguration.levels.Select(l => l.sceneName).Distinct());
		MadLevel.LoadLevelByName(levelName);
		Engine.Frame();
		Application.loadedLevel = Engine.scenes.IndexOf(level.sceneName);
		return new Scene();
	}

	/// <summary>
	/// Builds the scene for MadLevel.arguments (P… the taxi city, else the parking lot), wired as
	/// the scene file would wire it, then runs one frame.
	/// </summary>
	public Scene () {
		int.TryParse(MadLevel.arguments.Substring(Math.Min(1, MadLevel.arguments.Length)), out n);
		camera = Make("main camera");
		camera.AddComponent<Camera>();
		camera.AddComponent<SepiaToneEffect>().shader = new Shader { name = "Sepia Tone" };
		camera.AddComponent<TwirlEffect>().shader = new Shader { name = "Twirl" };
		camera.AddComponent<VortexEffect>().shader = new Shader { name = "Vortex" };
		pop = Make("popups").AddComponent<Popwindows>();
		pop.success = Make("success").AddComponent<Canvas>();
		pop.fail = Make("fail").AddComponent<Canvas>();
		pop.pause = Make("pause").AddComponent<Canvas>();
		pop.score = Make("score label").AddComponent<Text>();
		gui = Make("menu").AddComponent<Gui>();
		car = Make("car", 9).AddComponent<VehicleControl>();
		bodies["car"] = car.gameObject;
		car.gameObject.AddComponent<AudioSource>().Play();
		car.mainCamera = camera.GetComponent<Camera>();
		car.rotCamera = Make("rotating camera").AddComponent<Camera>();
		car.rotCamera.enabled = false;
		car.camPosition = Make("camPosition").transform;
		car.camPosition.position = new Vector3(0, 50, -50);
		car.carSounds.successSound = Make("success sound").AddComponent<AudioSource>();
		car.carSounds.failureSound = Make("failure sound").AddComponent<AudioSource>();
		if (MadLevel.arguments.StartsWith("P"))
			BuildTaxiCity();
		else
			BuildParkingLot();
		Engine.Frame();
	}

	GameObject Make (string name, int layer = 0) {
		return new GameObject(name) { layer = layer };
	}

	/// <summary>
	/// A row of fixed places, each on a position of its own.
	/// </summary>
	GameObject[] Places (string field, int count) {
		var row = new GameObject[count];
		rows++;
		for (int i = 0; i < count; i++) {
			row[i] = places[field + "[" + i + "]"] = Make(field + "[" + i + "]");
			row[i].transform.position = new Vector3(100 * rows, 0, 10 * i + 10);
		}
		return row;
	}

	/// <summary>
	/// The arrow is made before Taxi, as the project's script order has it: on the frame after a
	/// delivery, arrow clears the taxi's hit before Taxi looks at it.
	/// </summary>
	void BuildTaxiCity () {
		var policecarway = Places("policecarway", 15);
		police = bodies["police"] = Make("police car", 10);
		arrowMarker = Make("arrow marker");
		sign = Make("arrow sign");
		persons = Enumerable.Range(0, 23).Select(i => Make("person " + (i + 1))).ToArray();
		foreach (var p in persons)
			p.SetActive(false);
		arrowScript = Make("arrow").AddComponent<arrow>();
		bodies["arrow"] = arrowScript.gameObject;
		arrowScript.arowLoc = arrowScript.arow = arrowMarker;
		arrowScript.posi = sign;
		arrowScript.person = persons;
		arrowScript.policecarway = policecarway;
		arrowScript.policecar = police;
		arrowScript.loc = Places("loc", 23);
		arrowScript.hospital = Places("hospital", 16);
		drops = Enumerable.Range(0, 23).Select(i => Make("drop marker " + (i + 1)).AddComponent<DropPassenger>().gameObject).ToArray();
		passengers = Enumerable.Range(0, 23).Select(i => Make("passenger " + (i + 1)).AddComponent<Pickpassenger>()).Select(p => { p.drop = drops; return p.gameObject; }).ToArray();
		taxi = Make("taxi").AddComponent<Taxi>();
		taxi.Passengers = passengers;
		taxi.DropLocation = drops;
		taxi.policecarway = policecarway;
		taxi.policecar = police;
		taxi.fail = pop.fail;
		var pickAndDrop = Make("pick and drop").AddComponent<PickAndDrop>();
		pickAndDrop.arrow = arrowScript.gameObject;
		pickAndDrop.drop = drops[0];
		pickAndDrop.pos = Places("pos", 23);
		pickAndDrop.loc = arrowScript.loc.Select(l => l.transform).ToArray();
		levelMarker = bodies["marker"] = Make("level marker");
		levelMarker.AddComponent<level>();
		pointer = Make("pointer").AddComponent<LookAt>();
		pointer.target = Places("target", 46).Select(t => t.transform).ToArray();
		walker = Make("walking passenger").AddComponent<DeliveryLevel>();
		walker.gameObject.AddComponent<Animator>();
		walker.success = pop.success;
		walker.fail = pop.fail;
		walker.partical = Make("particles");
		walker.text = Make("dollar label").AddComponent<Text>();
		walker.target = Places("walk target", 1)[0].transform;
		walker.dropTargt = Places("dropTargt", 23);
		walker.pos = (dropTarget = Make("drop target")).transform;
		walker.speed = 2;
		clock = Make("clock").AddComponent<time>();
		clock.timer = Make("clock label").AddComponent<Text>();
		clock.timebar = Make("clock bar").AddComponent<Scrollbar>();
		clock.myTimer = 60;
		if (n >= 1 && n <= 23) {
			bodies["passenger"] = passengers[n - 1];
			bodies["drop"] = drops[n - 1];
		}
	}

	void BuildParkingLot () {
		parking = car.gameObject.AddComponent<Parking>();
		parking.Wheel = Enumerable.Range(0, 4).Select(i => car.gameObject.AddComponent<WheelCollider>()).ToArray();
		location = Make("car location").AddComponent<SetCarLocation>();
		location.PlayerCar = car.transform;
		location.Location = Places("Location", 18).Select(l => l.transform).ToArray();
		location.targetObject = Places("targetObject", 18);
		for (int i = 0; i < 18; i++) {
			location.targetObject[i].layer = 12 + i;
			bodies["target" + (i + 1)] = location.targetObject[i];
		}
		location.conesObject = Places("conesObject", 18);
		if (n >= 1 && n <= 18)
			bodies["target"] = location.targetObject[n - 1];
		timer = Make("parking clock").AddComponent<Timer>();
		timer.bar = Make("clock bar").AddComponent<Scrollbar>();
		bodies["hardals"] = Make("obstacle");
		bodies["hardals"].tag = "hardals";
		bodies["traffic"] = Make("traffic car");
		bodies["traffic"].tag = "TrafficCar";
	}

	/// <summary>
	/// Runs one step: wait:S, touch:NAME[:BY], enter:NAME[:BY], click:LABEL, press:METHOD,
	/// set:menu|win|lose, android or render; all but wait then run one frame. False for a step
	/// that this scene has not.
	/// </summary>
	public bool Run (string step) {
		var part = step.Split(':');
		var arg = part.Length > 1 ? part[1] : "";
		switch (part[0]) {
		case "wait":
			float seconds;
			if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
				return false;
			for (int i = 0; i < Math.Round(seconds / Engine.step); i++)
				Engine.Frame();
			return true;
		case "touch":
		case "enter":
			var by = part.Length > 2 ? part[2] : "car";
			if (!bodies.ContainsKey(arg) || !bodies.ContainsKey(by))
				return false;
			if (!Engine.Contact(bodies[by], bodies[arg], part[0] == "enter"))
				Console.WriteLine("(" + arg + " or " + by + " is hidden: no contact)");
			break;
		case "click":
			Engine.Click(step.Substring(6));
			break;
		case "press":
			if (typeof(Popwindows).GetMethod(arg) == null)
				return false;
			pop.gameObject.SendMessage(arg);
			break;
		case "set":
			if (arg == "menu")
				gui.num = true;
			else if (arg == "win" && parking)
				parking.winMenu = true;
			else if (arg == "lose" && parking)
				parking.showMenu = true;
			else
				return false;
			break;
		case "android":
			Application.platform = RuntimePlatform.Android;
			break;
		case "render":
			Engine.Render(camera);
			break;
		default:
			return false;
		}
		Engine.Frame();
		return true;
	}

	/// <summary>
	/// The place that the object stands on, else its position.
	/// </summary>
	public string At (GameObject o) {
		var place = places.Values.FirstOrDefault(p => p.transform.position.ToString() == o.transform.position.ToString());
		return place ? place.name : o.transform.position.ToString();
	}

	/// <summary>
	/// The target that the pointer faces, else its direction.
	/// </summary>
	public string Faces () {
		var f = pointer.transform.forward;
		var t = pointer.target.FirstOrDefault(p => {
			var d = p.position - pointer.transform.position;
			return (d * (1 / d.magnitude) - f).magnitude < 0.0001f;
		});
		return t ? t.name : f.ToString();
	}

	static string Shown (GameObject o) {
		return o.name + (o.activeSelf ? " shown" : " hidden");
	}

	static string On (Behaviour b) {
		return b.name + (b.enabled ? " on" : " off");
	}

	static string Playing (AudioSource a) {
		return a.name + (a.isPlaying ? " playing" : " off");
	}

	static string Units (float f) {
		return f.ToString("0.##", CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// What the player sees now.
	/// </summary>
	public string Describe () {
		var lines = new List<string> {
			"arguments " + MadLevel.arguments + " | time scale " + Units(Time.timeScale) + " | dollar " + PlayerPrefs.GetInt("dollar") + " | Score " + PlayerPrefs.GetInt("Score") + " | score label \"" + pop.score.text + "\"",
			"canvases: " + On(pop.success) + ", " + On(pop.fail) + ", " + On(pop.pause) + " | cameras: " + On(car.mainCamera) + ", " + On(car.rotCamera) + " at " + car.rotCamera.transform.position,
			"sounds: engine " + (car.audio.isPlaying ? "playing" : "off") + ", " + Playing(car.carSounds.successSound) + ", " + Playing(car.carSounds.failureSound),
		};
		if (taxi) {
			lines.Add("clock " + Units(clock.myTimer) + " (bar " + Units(clock.timebar.size) + ", label \"" + clock.timer.text + "\") | level score " + clock.remaningTime + " | dollar label \"" + walker.text.text + "\" | " + MadLevel.currentLevelName + (MadLevelProfile.IsCompleted(MadLevel.currentLevelName) ? " completed" : " not completed"));
			lines.Add("pick " + arrowScript.pick + ", drop " + arrowScript.drop + " | " + Shown(arrowScript.gameObject) + " at " + At(arrowScript.gameObject) + " | " + Shown(arrowMarker) + " at " + At(arrowMarker) + " | " + Shown(sign) + " | police car at " + At(police) + " | drop target at " + At(dropTarget));
			lines.Add("walking passenger at " + At(walker.gameObject) + ", Walk " + walker.GetComponent<Animator>().GetBool("Walk") + " | pointer faces " + Faces() + " | " + Shown(levelMarker));
			lines.Add("shown: " + string.Join(", ", passengers.Concat(drops).Where(o => o.activeSelf).Select(o => o.name))
				+ string.Concat(persons.Where(o => o.activeSelf).Select(o => ", " + o.name + " at " + At(o))));
		}
		else {
			lines.Add("clock " + Units(timer.myTimer) + " (bar " + Units(timer.bar.size) + ") | car at " + At(car.gameObject) + " | stage score " + parking.score);
			lines.Add("shown: " + string.Join(", ", location.targetObject.Concat(location.conesObject).Where(o => o.activeSelf).Select(o => o.name)));
		}
		lines.Add("drew: " + string.Join(", ", Engine.drawn));
		return string.Join(Environment.NewLine, lines.Select(l => "  " + l));
	}

	public static int Main (string[] args) {
		var scene = args.Length > 0 ? Load(args[0]) : null;
		if (scene == null) {
			Console.WriteLine(args.Length > 0 ? "Unknown level " + args[0] + ": the levels are P1-P23 and C1-C18" : "Usage: LEVEL STEP...");
			return 2;
		}
		Console.WriteLine("== " + args[0]);
		Console.WriteLine(scene.Describe());
		foreach (var step in args.Skip(1)) {
			Console.WriteLine("== " + step);
			if (!scene.Run(step)) {
				Console.WriteLine("Unknown step " + step);
				return 2;
			}
			Console.WriteLine(UnityEngine.Object.FindObjectOfType(typeof(Popwindows)) ? scene.Describe() : "  the scene is unloaded | time scale " + Units(Time.timeScale));
		}
		return 0;
	}
}

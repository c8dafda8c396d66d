/*
 * Builds each scene of the build list in code, the way a scene file would. Make registers every
 * object in Engine.objects in creation order. GameObject.Find and FindGameObjectWithTag return the
 * first active match, so the order of creation decides which object scripts get. AddComponent runs
 * a script's Awake at once, before the fields set after it. Start runs on the next frame, after
 * all the wiring here. Bind makes named buttons whose click, press and release actions Program's
 * commands invoke.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A button of the player's scenes: the handlers the scene binds to its click, pointer-down and
/// pointer-up events.
/// </summary>
public class Button : MonoBehaviour
{
	/// <summary>
	/// Program's click, press and release commands run the matching action; a null action is
	/// skipped.
	/// </summary>
	public Action click, press, release;
}

/// <summary>
/// The scenes of the build list: the objects the game's scripts look up by name and tag, and the
/// wiring of their public fields that the inspector would hold.
/// </summary>
public static class Scenes
{
	public static void Splash()
	{
		// Every builder makes its own sound object, because a level load clears all objects.
		Sound();
		Make("SplashScreen").AddComponent<SplashScreenScript>();
	}

	public static void MainMenu()
	{
		SoundManager sound = Sound();
		Make("Constants").AddComponent<Constants>();
		MainMenuScript menu = Make("MainMenu").AddComponent<MainMenuScript>();
		Transform canvas = Ui("Canvas").transform;
		menu.sound1 = sound;
		// Bind returns the Button, while the menu's fields hold its GameObject.
		menu.playbtn = Bind("Play", canvas, menu.PlayBtnClicked).gameObject;
		menu.rateusbtn = Bind("Rate", canvas, menu.RateBtnClicked).gameObject;
		menu.morefun = Bind("More", canvas, menu.MorefunBtnClicked).gameObject;
	}

	public static void LevelSelection()
	{
		SoundManager sound = Sound();
		// This object is named LevelManager, like the one in Gameplay, but it carries a different
		// script.
		UI_LevelManager_Templete1 manager = Make("LevelManager").AddComponent<UI_LevelManager_Templete1>();
		Transform canvas = Ui("Canvas").transform;
		manager.sound1 = sound;
		// The panel starts inactive, so its OK button cannot be clicked until the panel is shown.
		manager.lockedPanel = Ui("LockedPanel", canvas, false);
		Bind("OK", manager.lockedPanel.transform, manager.OnOK);
		Bind("Back", canvas, manager.OnBack);
		Bind("Play", canvas, manager.OnPlay);
		Transform levels = Ui("Levels", canvas).transform;
		// Index i holds level i+1 in all three arrays, e.g. levelNumbers[2] is Level3.
		manager.levelNumbers = new GameObject[10];
		manager.NormalImages = new Sprite[10];
		manager.PressedImages = new Sprite[10];
		for (int i = 0; i < 10; i++)
		{
			// The click is set after the Image exists, because the lambda needs the Image on the
			// button's own object.
			Button level = Bind("Level" + (i + 1), levels, null);
			Image image = level.gameObject.AddComponent<Image>();
			// image is declared inside the loop, so each button's lambda captures its own Image.
			level.click = () => manager.GetlevelSetImage(image);
			// Each level button holds its lock as a child, e.g. Level3 holds Lock3.
			Ui("Lock" + (i + 1), level.transform);
			manager.levelNumbers[i] = level.gameObject;
			// The sprites carry only names, which is what Show prints for them.
			manager.NormalImages[i] = new Sprite { name = "level" + (i + 1) };
			manager.PressedImages[i] = new Sprite { name = "level" + (i + 1) + " pressed" };
		}
	}

	public static void Gameplay()
	{
		SoundManager sound = Sound();
		LevelManager levels = Make("LevelManager").AddComponent<LevelManager>();
		// SmoothFollow gets no target here.
		GameObject mainCamera = Make("Main Camera");
		mainCamera.AddComponent<Camera>();
		SmoothFollow follow = mainCamera.AddComponent<SmoothFollow>();

		// The HUD: banner, clock, end panels, dialogs and the driving buttons.
		Transform canvas = Ui("Canvas").transform;
		GameObject names = Ui("Names", canvas);
		names.AddComponent<Image>();
		GameObject clock = Ui("TimerText", canvas);
		clock.AddComponent<Text>();
		// Score starts hidden, along with the end panels and the dialogs.
		GameObject score = Ui("Score", canvas, false);
		score.AddComponent<Text>();
		GameObject complete = Ui("LevelComplete", canvas, false), fail = Ui("LevelFail", canvas, false), timeUp = Ui("TimeUp", canvas, false);
		GameObject warning = Ui("Warning", canvas, false), pauseDialog = Ui("PauseDialog", canvas, false), rateUs = Ui("RateUs", canvas, false);
		GameCompleteScript ending = Make("GameCompCond").AddComponent<GameCompleteScript>();
		ending.levelcomp = complete;
		ending.levelfail = fail;
		ending.timeup = timeUp;
		ending.warning = warning;
		ending.timer = clock;
		ending.score = score;
		// Timer writes to the same TimerText object that ending.timer holds.
		Make("TimerEmptyObject").AddComponent<Timer>().text = clock;
		GameController controller = Make("GameController").AddComponent<GameController>();
		controller.pausedialog = pauseDialog;
		controller.rateusdialoge = rateUs;
		// RateUsScript sits on the dialog it also holds as rateusdialoge.
		RateUsScript rate = rateUs.AddComponent<RateUsScript>();
		rate.rateusdialoge = rateUs;
		Bind("Like", rateUs.transform, rate.ILikeIt);
		Bind("Dismiss", rateUs.transform, rate.Dismise);
		ending.NextBtn = Bind("Next", complete.transform, controller.NextLevelBtnClicked).gameObject;
		// Each end panel gets its own Menu and Restart. Because the names repeat, a click command
		// reaches the one under the active panel.
		foreach (GameObject panel in new[] { complete, fail, timeUp })
		{
			Bind("Menu", panel.transform, controller.MainMenubtnClicked);
			Bind("Restart", panel.transform, controller.RestartbtnClicked);
		}
		Bind("WarningOK", warning.transform, ending.warningdialoge);
		Bind("Menu", pauseDialog.transform, controller.MainMenubtnClicked);
		// Restart on the pause dialog goes to PauseRestartbtnClicked, not to RestartbtnClicked
		// like the end panels.
		Bind("Restart", pauseDialog.transform, controller.PauseRestartbtnClicked);
		Button resume = Bind("Resume", pauseDialog.transform, controller.ResumebtnClicked);
		Button pause = Bind("Pause", canvas, controller.pausebtnClicked);

		// Accelerator and Brake are driven by press and release, so their click stays null.
		Button gas = Bind("Accelerator", canvas, null);
		Accelerate accelerate = gas.gameObject.AddComponent<Accelerate>();
		gas.press = accelerate.clickstart;
		gas.release = accelerate.clickend;
		Button brake = Bind("Brake", canvas, null);
		BreakScript brakes = brake.gameObject.AddComponent<BreakScript>();
		// A brake press both applies the brake and plays the brake clip.
		brake.press = () => { brakes.ApplyBreak(); sound.playCarBreak(); };
		brake.release = brakes.RemoveBreak;
		gearScript gears = Ui("Gears", canvas).AddComponent<gearScript>();
		gears.gearNeutral = Bind("GearNeutral", gears.transform, gears.GearNeutral).gameObject;
		// Gear up and gear down start inactive, and only neutral can be clicked at first.
		gears.gearup = Bind("GearUp", gears.transform, gears.GearForward, false).gameObject;
		gears.geardown = Bind("GearDown", gears.transform, gears.GearBack, false).gameObject;
		Button cameraButton = Bind("Camera", canvas, null);
		InternalCamScript internalCamera = cameraButton.gameObject.AddComponent<InternalCamScript>();
		cameraButton.click = internalCamera.IntercamEn;
		internalCamera.MainCam = mainCamera;
		LifterAnimation liftButtons = Ui("LiftButtons", canvas).AddComponent<LifterAnimation>();
		GameObject up = Bind("Up", liftButtons.transform, liftButtons.animateup).gameObject;
		GameObject down = Bind("Down", liftButtons.transform, liftButtons.animatedown).gameObject;
		liftButtons.lifterup = up;
		liftButtons.lifterdown = down;
		Ui("SteeringWheel", canvas).AddComponent<Rotation>();
		GameObject tapHere = Ui("tap here", canvas);
		// The fader is added, and its Awake runs, before the Image it is given exists. Its Start
		// sees the Image.
		tapHere.AddComponent<ImageFadeInOut>().taphere = tapHere.AddComponent<Image>();

		// The vehicles, in this order: the first active one is the Maincar the HUD drives.
		CarMoving tow = Vehicle("Tow_Truck");
		// The hook is a trigger under the tow truck; the bed below carries the tow animation.
		Make("TowHook", tow.transform).AddComponent<Collider>().isTrigger = true;
		GameObject bed = Make("TowBed", tow.transform);
		// TowUp lasts 1 s, calls setAnimbool at 1 s and setAnimbooldown at 0 s.
		bed.AddComponent<Animation>().AddClip("TowUp", 1f, Event(1f, "setAnimbool"), Event(0f, "setAnimbooldown"));
		bed.AddComponent<TowTruckAnim>();
		// Equip runs after CarMoving's Awake, so Awake sees none of these parts; Start does.
		Equip(tow);
		tow.gameObject.AddComponent<Animation>();
		TowtruckWorking towWorking = tow.gameObject.AddComponent<TowtruckWorking>();
		PoliceLightsblinking police = tow.gameObject.AddComponent<PoliceLightsblinking>();
		police.blue = Make("TowBlueLight", tow.transform);
		police.red = Make("TowRedLight", tow.transform);
		ArrowScript towArrow = Make("TowArrow", tow.transform).AddComponent<ArrowScript>();

		CarMoving lifterCar = Vehicle("Lifter");
		// The fork is tagged LifterTool and is a solid collider, unlike the tow hook.
		Make("LifterFork", lifterCar.transform, "LifterTool").AddComponent<Collider>();
		Equip(lifterCar);
		Animation lifterClips = lifterCar.gameObject.AddComponent<Animation>();
		// Clip names keep the case the scripts ask for: "up", "Down", "normal".
		foreach (string clip in new[] { "up", "Down", "normal" })
			lifterClips.AddClip(clip, 1f);
		LifterWorking lifter = lifterCar.gameObject.AddComponent<LifterWorking>();
		ArrowScript lifterArrow = Make("LifterArrow", lifterCar.transform).AddComponent<ArrowScript>();

		// The parking area is made before the truck so that TruckArrow can target it.
		GameObject parking = Make("CarParking");
		CarMoving truck = Vehicle("Truck");
		GameObject trailer = Make("Trailer", truck.transform, "loaderTruck");
		// The trailer is a child of the truck, tagged loaderTruck, with its own 800 mass.
		trailer.AddComponent<Rigidbody>().mass = 800;
		trailer.AddComponent<Collider>();
		GameObject trailerUper = Make("TrailerUper", trailer.transform, "trailerUperCollider");
		trailerUper.AddComponent<Collider>().isTrigger = true;
		Equip(truck);
		Make("TruckArrow", truck.transform).AddComponent<ArrowScript>().target = parking;

		// Cars carry their numbers 1 and 2. Car2 is inactive at start, so tag and name lookups
		// skip it until it is shown.
		CarworkingwithTrailer car1 = Car("Car1", 1), car2 = Car("Car2", 2);
		car2.gameObject.SetActive(false);
		parking.AddComponent<Collider>().isTrigger = true;
		CarParkingScript parkingScript = parking.AddComponent<CarParkingScript>();
		Make("ParkFloor", parking.transform, "park").AddComponent<Collider>();
		// Ground and Body are unparented colliders tagged PLAN and body.
		Make("Ground", null, "PLAN").AddComponent<Collider>();
		Make("Body", null, "body").AddComponent<Collider>();
		GameObject plane = Make("AeroPlane");
		plane.AddComponent<Animation>().AddClip("open", 1f);
		Make("PlanArea", plane.transform, "PlanArea").AddComponent<Collider>().isTrigger = true;

		// The inspector's wiring.
		levels.lifter = lifterCar.gameObject;
		// The capital and lower-case truck fields both get the same truck.
		levels.Truck = levels.truck = truck.gameObject;
		levels.TowTruck = tow.gameObject;
		levels.car1 = car1.gameObject;
		levels.car2 = car2.gameObject;
		levels.parkingarea = parking;
		levels.trailerupercollider = trailerUper;
		levels.trailer = trailer;
		levels.smoothFollowScript = follow;
		levels.names = names;
		levels.plan = plane;
		towWorking.car1 = car1.gameObject;
		// Both arrows point at car1 at start.
		towArrow.target = lifterArrow.target = car1.gameObject;
		lifter.car1 = car1.gameObject;
		lifter.car2 = car2.gameObject;
		lifter.warningdialoge = warning;
		lifter.taphere = tapHere;
		lifter.AeroPlane = plane;
		lifter.arrow = lifterArrow;
		lifter.carparkingpoint = parking;
		liftButtons.lift = lifter;
		liftButtons.tow = towWorking;
		// Both cars get identical references, including one to car2 itself.
		foreach (CarworkingwithTrailer car in new[] { car1, car2 })
		{
			car.trailer = trailer;
			car.car2 = car2.gameObject;
			car.lifter = lifterCar.gameObject;
			car.Towtruck = tow.gameObject;
			car.truck = accelerate;
			car.gearup = gears.gearup;
			car.geardown = gears.geardown;
			car.gearneutral = gears.gearNeutral;
			car.animationupbtn = up;
			car.animationdownbtn = down;
			car.carparkingpoint = parking;
			// Both cars use the tow truck's internal camera.
			car.internalcm = tow.internalcm;
			car.maincam = mainCamera;
			car.smoothFollowScript = follow;
			car.cararrow = lifterArrow;
			car.towarrow = towArrow;
			car.trailerUperObject = trailerUper;
		}
		parkingScript.car1 = car1.gameObject;
		parkingScript.car2 = car2.gameObject;
		parkingScript.lifterarrow = lifterArrow;
		parkingScript.arrow = towArrow;
		parkingScript.animationupbtn = up;
		parkingScript.animationdownbtn = down;
		parkingScript.gearup = gears.gearup;
		parkingScript.geardown = gears.geardown;
		parkingScript.gearneutral = gears.gearNeutral;
		parkingScript.MainCam = mainCamera;
		parkingScript.smoothFollowScript = follow;

		// One more car, tagged GamePlay, driven by CarController with the pads it finds by name in
		// front of a HUD camera, and a wall to crash into.
		GameObject hud = Make("HudCamera");
		// The HUD camera sits at (1000, 1000, 0), far from the vehicles, with orthographic size
		// 50.
		hud.transform.position = new Vector3(1000, 1000, 0);
		Camera hudCamera = hud.AddComponent<Camera>();
		hudCamera.orthographicSize = 50;
		// pad puts a named 8 by 8 collider at the world point seen at pixel (x, y), depth 10, of
		// the HUD camera. For example, Gas at (730, 100) lies at the lower right of an 800 by 480
		// screen.
		Func<string, float, float, GameObject> pad = (name, x, y) =>
		{
			GameObject p = Make(name);
			p.transform.position = hudCamera.ScreenToWorldPoint(new Vector3(x, y, 10));
			p.transform.localScale = new Vector3(8, 8, 1);
			p.AddComponent<Collider>();
			return p;
		};
		pad("Gas", 730, 100);
		pad("Break", 620, 100);
		GameObject gear = Make("gear");
		gear.transform.position = hudCamera.ScreenToWorldPoint(new Vector3(720, 300, 10));
		// Gearlevel starts at the gear's screen point and is then put under gear at local (0, 0,
		// -1).
		GameObject gearLevel = pad("Gearlevel", 720, 300);
		gearLevel.transform.parent = gear.transform;
		gearLevel.transform.localPosition = new Vector3(0, 0, -1);
		Animation gearClips = gearLevel.AddComponent<Animation>();
		gearClips.AddClip("GearUpAnimation", 0.5f);
		gearClips.AddClip("GearDownAnimation", 0.5f);
		pad("Gear_Base", 720, 300).transform.parent = gear.transform;
		pad("up", 480, 400);
		pad("down", 560, 400);
		pad("cambutton", 640, 400);
		// This car is tagged GamePlay, not Maincar, so the HUD's Maincar lookups never pick it.
		GameObject racer = Make("GamePlayCar", null, "GamePlay");
		racer.AddComponent<Rigidbody>().mass = 1500;
		racer.AddComponent<Collider>();
		racer.AddComponent<AudioSource>();
		Animation racerClips = racer.AddComponent<Animation>();
		foreach (string clip in new[] { "up", "Down", "normal" })
			racerClips.AddClip(clip, 1f);
		CarController controllerCar = racer.AddComponent<CarController>();
		controllerCar.hcamera = hudCamera;
		controllerCar.hornButton = pad("Horn", 400, 100);
		controllerCar.hornSound = new AudioClip { name = "horn" };
		controllerCar.crashsound = new AudioClip { name = "crash" };
		controllerCar.enginePower = 500;
		// One wheel collider and one tyre per corner, in Corners order.
		controllerCar.wheels = Corners.Select(c => Make("GamePlayWheel" + c, racer.transform).AddComponent<WheelCollider>().transform).ToArray();
		controllerCar.tyre = Corners.Select(c => Make("GamePlayTyre" + c, racer.transform).transform).ToArray();
		// Take(2) gives the front tyres only because Corners lists FL and FR first.
		controllerCar.frdisks = controllerCar.tyre.Take(2).ToArray();
		controllerCar.internalcamera = Make("GamePlayCamera", racer.transform).AddComponent<Camera>();
		// The wall is tagged Collider.
		Make("Wall", null, "Collider").AddComponent<Collider>();
		Bind("Start", canvas, () => controllerCar.isGameStarted(true));
		// += keeps the controller's pause handler, so Pause and Resume drive both scripts.
		pause.click += () => controllerCar.Pause(true);
		resume.click += () => controllerCar.Pause(false);
	}

	static readonly string[] Corners = { "FL", "FR", "RL", "RR" };

	/// <summary>
	/// The new object is appended to Engine.objects before its tag, parent and active flag are set.
	/// Passing RectTransform in types gives it a RectTransform.
	/// </summary>
	static GameObject Make(string name, Transform parent = null, string tag = "Untagged", bool active = true, params Type[] types)
	{
		GameObject go = new GameObject(name, types);
		go.tag = tag;
		go.transform.parent = parent;
		go.SetActive(active);
		return go;
	}

	static GameObject Ui(string name, Transform parent = null, bool active = true)
	{
		return Make(name, parent, "Untagged", active, typeof(RectTransform));
	}

	/// <summary>
	/// An inactive button, as with active false, cannot be found by Program's button commands.
	/// </summary>
	static Button Bind(string name, Transform parent, Action click, bool active = true)
	{
		Button button = Ui(name, parent, active).AddComponent<Button>();
		button.click = click;
		return button;
	}

	/// <summary>
	/// The time in seconds comes first, then the name of the method to call.
	/// </summary>
	static KeyValuePair<float, string> Event(float time, string function)
	{
		return new KeyValuePair<float, string>(time, function);
	}

	/// <summary>"Game play Sound", in every scene.</summary>
	static SoundManager Sound()
	{
		// The name is the same in every scene; the clips carry only names.
		GameObject go = Make("Game play Sound");
		go.AddComponent<AudioSource>();
		SoundManager sound = go.AddComponent<SoundManager>();
		sound.buttonClip = new AudioClip { name = "button click" };
		sound.gameoverclip = new AudioClip { name = "game over" };
		sound.gamecompleteclip = new AudioClip { name = "game complete" };
		sound.collision = new AudioClip { name = "collision" };
		sound.carbreak = new AudioClip { name = "car brake" };
		return sound;
	}

	/// <summary>
	/// Every vehicle is tagged Maincar, with mass 1500 and a collider. CarMoving is added last, so
	/// its Awake finds both.
	/// </summary>
	static CarMoving Vehicle(string name)
	{
		GameObject body = Make(name, null, "Maincar");
		body.AddComponent<Rigidbody>().mass = 1500;
		body.AddComponent<Collider>();
		return body.AddComponent<CarMoving>();
	}

	/// <summary>A vehicle's wheels, wheel colliders, lights, back-camera pointer and internal camera.</summary>
	static void Equip(CarMoving car)
	{
		// Part names get the vehicle's name as prefix: "Tow_Truck" gives "Tow_TruckWheelFL",
		// holding "Tow_TruckTyreFL".
		string name = car.name;
		Transform body = car.transform;
		car.wheelarray = Corners.Select(c =>
		{
			GameObject wheel = Make(name + "Wheel" + c, body);
			Make(name + "Tyre" + c, wheel.transform);
			return wheel;
		}).ToArray();
		car.wheelcollider = Corners.Select(c => Make(name + "WheelCollider" + c, body).AddComponent<WheelCollider>().gameObject).ToArray();
		car.backlight = Make(name + "BackLight", body, "Untagged", false);
		car.reverselight = Make(name + "ReverseLight", body, "Untagged", false);
		car.headlight = Make(name + "HeadLight", body, "Untagged", false);
		// An empty array, not null, so scripts can loop over it.
		car.particles = new GameObject[0];
		// Lights and the back camera pointer start inactive. The pointer sits 3 up and 10 back in
		// body space.
		car.BackCameraPointer = Make(name + "BackCamera", body, "Untagged", false);
		car.BackCameraPointer.transform.localPosition = new Vector3(0, 3, -10);
		car.internalcm = Make(name + "InternalCamera", body).AddComponent<Camera>();
		// The internal camera starts disabled.
		car.internalcm.enabled = false;
	}

	static CarworkingwithTrailer Car(string name, int number)
	{
		// Cars are tagged Boats, with mass 200 and trigger doors tagged leftdoor and rightdoor.
		GameObject body = Make(name, null, "Boats");
		body.AddComponent<Rigidbody>().mass = 200;
		body.AddComponent<Collider>();
		Make(name + "LeftDoor", body.transform, "leftdoor").AddComponent<Collider>().isTrigger = true;
		Make(name + "RightDoor", body.transform, "rightdoor").AddComponent<Collider>().isTrigger = true;
		CarworkingwithTrailer car = body.AddComponent<CarworkingwithTrailer>();
		car.car = number;
		return car;
	}
}

/*
 * Plays the game end to end and checks what it prints. Each test hands Player.Run a script of
 * commands: waits, clicks, presses, touches, key presses, enter and stay contacts, and show and
 * prefs dumps. It then asserts on the returned text, which covers scene loads, ads, Java calls,
 * sounds and object states. Player.Level1, Selection, Doors1, TowCar1, UnloadCar1, TowCar2,
 * Trailer and Reach(n) are command collections spread into the scripts, so a test starts from a
 * known point in play. Every test starts its own run, and two of them start a second one.
 */
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// What each screen, button and vehicle does, through the player's scenes and commands.
/// </summary>
public class Jobs
{
	[Fact]
	public void SplashGoesToTheMainMenu()
	{
		// The scene switch must fall between 1.4 and 1.6 seconds after start.
		string output = Player.Run("wait 1.4", "wait 0.2");
		Assert.DoesNotContain("Scene 3", output.Of("wait 1.4"));
		Assert.Contains("Scene 3: main menu", output.Of("wait 0.2"));
	}

	[Fact]
	public void MainMenuShowsAdsAndTheExitDialog()
	{
		string output = Player.Run("wait 2", "key Escape");
		// The banner is set up at TopLeft before it is shown, and both happen before the Escape
		// key is pressed.
		Assert.Contains("Banner banner at TopLeft\n  Banner shown", output.Of("wait 2"));
		Assert.Contains("Ad shown: interstitial-start", output.Of("wait 2"));
		Assert.Contains("Java com.unity.exitdialog.MainActivity.CreateExitDialog()", output.Of("wait 2"));
		// The exit dialog is created on arrival at the menu but shown only on Escape, together
		// with the exit interstitial.
		Assert.Contains("Java com.unity.exitdialog.MainActivity.ShowExitDialog()", output.Of("key Escape"));
		Assert.Contains("Ad shown: interstitial-exit", output.Of("key Escape"));
	}

	[Fact]
	public void PlayOpensTheLevelSelection()
	{
		Assert.Contains("Scene 1: level selection", Player.Run("wait 2", "click Play").Of("click Play"));
	}

	[Fact]
	public void RateSendsTheFeedbackMail()
	{
		Assert.Contains("Java com.oas.emailcompose.EmailActivity.sendEmail(Car Transporter Feedback, com.example.rescue.car.transporter, 1.0, feedback@example.com)",
			Player.Run("wait 2", "click Rate").Of("click Rate"));
	}

	[Fact]
	public void MoreOpensTheStoreSearch()
	{
		Assert.Contains("OpenURL market://search?q=pub:Example+Game+Maker", Player.Run("wait 2", "click More").Of("click More"));
	}

	[Fact]
	public void LevelSelectionUnlocksLevel1AndStartsIt()
	{
		// The prefs dump checks that a fresh selection screen stores level 1 as both the current
		// and the only unlocked level.
		string output = Player.Run([.. Player.Selection, "prefs", "show Lock1", "show Lock2", "click Level1", "wait 0.1"]);
		Assert.Contains("LevelNo = 1\n  UnLockedLevels = 1", output.Of("prefs"));
		Assert.Contains("Lock1: active False", output.Of("show Lock1"));
		Assert.Contains("Lock2: active True", output.Of("show Lock2"));
		Assert.Contains("Scene 2: gameplay", output.Of("click Level1"));
		// This line comes from the gameplay scene after one more frame and echoes the stored
		// LevelNo.
		Assert.Contains("player pref in level manager : 1", output.Of("wait 0.1"));
	}

	[Fact]
	public void LevelManagerSetsUpTheLevelAndItsBanner()
	{
		string output = Player.Run([.. Player.Level1, "show Tow_Truck", "show Lifter", "show CarParking", "show Names", "wait 6", "show Names"]);
		Assert.Contains("Tow_Truck: active True, tag Maincar, position (-73, 3, -12.9)", output);
		Assert.Contains("Lifter: active False", output);
		Assert.Contains("CarParking: active True, tag Untagged, position (158.16, 1.52, 606.7)", output);
		Assert.Contains("sprite Names/l1", output.Of("show Names"));
		// After 6 seconds the level-name banner carries sprite Names/l1 and rests at x 20.9.
		Assert.Contains("Names: active True, tag Untagged, position (20.9, 0, 0)", output.Of("show Names"));
	}

	[Fact]
	public void GasDrivesTheMaincarsWheels()
	{
		string output = Player.Run([.. Player.Level1, "click GearNeutral", "press Accelerator", "wait 0.1", "show Tow_TruckWheelColliderRL"]);
		// A rear wheel of the main car gets 150 torque with no brake after neutral is chosen and
		// the accelerator is held.
		Assert.Contains("motorTorque 150, brakeTorque 0", output.Of("show Tow_TruckWheelColliderRL"));
	}

	[Fact]
	public void SteeringWheelTurnsTheFrontWheels()
	{
		string output = Player.Run([.. Player.Level1, "touch 100 200", "move 160 200", "show Tow_TruckWheelColliderFL", "lift", "show Tow_TruckWheelColliderFR"]);
		// A drag from x 100 to x 160 is 60 pixels to the right and gives a steer angle of 10.
		// Lifting the touch returns the wheels to 0.
		Assert.Contains("steerAngle 10", output.Of("show Tow_TruckWheelColliderFL"));
		Assert.Contains("steerAngle 0", output.Of("show Tow_TruckWheelColliderFR"));
	}

	[Fact]
	public void CameraFollowsTheVehicle()
	{
		string output = Player.Run([.. Player.Level1, "show Main Camera"]);
		// The truck stands at (-73, 3, -12.9), so the camera sits 5 above it and 10 behind it
		// along z.
		Assert.Contains("position (-73, 8, -22.9)", output);
		Assert.Contains("target Tow_Truck,", output);
	}

	[Fact]
	public void CameraButtonSwitchesToTheInternalCamera()
	{
		string output = Player.Run([.. Player.Level1, "click Camera", "show Tow_TruckInternalCamera", "show Main Camera"]);
		Assert.Contains("enabled True", output.Of("show Tow_TruckInternalCamera"));
		Assert.Contains("Main Camera: active False", output);
	}

	[Fact]
	public void TowBedGoesUpAndDownAfterBothDoors()
	{
		// Doors1 opens both doors first; liftnow 2 is what the truck shows after that.
		string output = Player.Run([.. Player.Level1, .. Player.Doors1, "show Tow_Truck", "click Up", "wait 1.1", "show TowBed", "click Down", "show TowHook"]);
		Assert.Contains("liftnow 2", output.Of("show Tow_Truck"));
		Assert.Contains("towupanim True, towupanimdown False", output.Of("show TowBed"));
		Assert.Contains("TowBed plays TowUp", output.Of("click Down"));
		// A second run without the doors checks that Up, a wait, then Down and a further second
		// leave the bed in its down state.
		Assert.Contains("towupanim False, towupanimdown True", Player.Run([.. Player.Level1, "click Up", "wait 1.1", "click Down", "wait 1", "show TowBed"]));
	}

	[Fact]
	public void TowTruckLoadsTheCar()
	{
		string output = Player.Run([.. Player.Level1, .. Player.TowCar1, "show Car1", "prefs"]);
		Assert.Contains("parent Tow_Truck", output.Of("show Car1"));
		// Loading a car removes its Rigidbody while it rides on the truck.
		Assert.DoesNotContain("Rigidbody:", output.Of("show Car1"));
		Assert.Contains("cars = 1", output.Of("prefs"));
	}

	[Fact]
	public void ParkingUnloadsTheCarsAndCompletesTheLevel()
	{
		string output = Player.Run([.. Player.Level1, .. Player.TowCar1, .. Player.UnloadCar1, "show Car1", "show Car2", "show CarParking", .. Player.TowCar2, "show LevelComplete"]);
		Assert.Contains("parent none", output.Of("show Car1"));
		// Unloading restores a Rigidbody with mass 200 and frees the car from the truck. The
		// parking spot then moves to (157, 2, 655.2) for the second car.
		Assert.Contains("Rigidbody: mass 200", output.Of("show Car1"));
		Assert.Contains("Car2: active True", output);
		Assert.Contains("position (157, 2, 655.2)", output.Of("show CarParking"));
		Assert.Contains("LevelComplete: active True", output);
	}

	[Fact]
	public void LifterMovesItsForkAndOpensThePlane()
	{
		string output = Player.Run([.. Player.Reach(2), "click Up", "wait 1.1", "click Down", "wait 1.1", "click Down", "click Up", "wait 2.1", "enter Lifter PlanArea"]);
		// Reach(2) plays through level 1 first, so only text after the last click Next is
		// searched. Level 1's lines cannot satisfy these asserts.
		output = output.Substring(output.LastIndexOf("> click Next"));
		Assert.Contains("Lifter plays up", output.Of("click Up", true));
		Assert.Contains("Lifter plays Down", output.Of("click Down", true));
		Assert.Contains("Lifter plays normal", output.Of("click Down"));
		// Up pressed while "normal" still plays is kept until it ends.
		Assert.Contains("Lifter plays up", output.Of("wait 2.1"));
		Assert.Contains("AeroPlane plays open", output.Of("enter Lifter PlanArea"));
	}

	[Fact]
	public void LifterLoadsTheTrailerAndTheTruckCompletesAtTheParking()
	{
		// At level 2 the lifter puts Car1 on the trailer and then hides itself. The camera then
		// follows the truck, and the truck entering the parking ends the level.
		string output = Player.Run([.. Player.Reach(2), .. Player.Trailer, "show Car1", "show Main Camera", "show Lifter", "enter CarParking Truck", "show LevelComplete"]);
		Assert.Contains("parent Trailer", output.Of("show Car1"));
		Assert.Contains("target Truck,", output.Of("show Main Camera"));
		Assert.Contains("Lifter: active False", output);
		Assert.Contains("level over", output.Of("enter CarParking Truck"));
		Assert.Contains("LevelComplete: active True", output);
	}

	[Fact]
	public void LifterTakesTheCarsOffTheTrailerToTheParking()
	{
		string output = Player.Run([.. Player.Reach(5), "show Car2", "enter LifterFork Car1", "show Car1", "enter CarParking Car1", "show CarParking", "enter LifterFork Car2", "enter CarParking Car2", "show LevelComplete"]);
		Assert.Contains("parent Trailer", output.Of("show Car2"));
		Assert.Contains("parent none", output.Of("show Car1"));
		// Once Car1 is parked, the parking spot moves to (-507.94, 5.36, 357.86) for Car2.
		Assert.Contains("position (-507.94, 5.36, 357.86)", output.Of("show CarParking"));
		Assert.Contains("LevelComplete: active True", output);
	}

	[Fact]
	public void CarOnTheGroundFailsTheLevel()
	{
		string output = Player.Run([.. Player.Level1, "enter Car1 Ground", "show LevelFail", "show Score"]);
		Assert.Contains("Sound: collision", output.Of("enter Car1 Ground"));
		Assert.Contains("LevelFail: active True", output);
		// A failed level scores 0.
		Assert.Contains("text 0,", output.Of("show Score"));
	}

	[Fact]
	public void CompletionScoresUnlocksAndNextPlaysTheNextLevel()
	{
		string output = Player.Run([.. Player.Level1, .. Player.TowCar1, .. Player.UnloadCar1, .. Player.TowCar2, "show Score", "prefs", "click Next", "wait 0.1"]);
		Match time = Regex.Match(output, @"secnd : (\d+)\n  Mint : (\d+)");
		// The seconds left are read back from the printed clock. With 9 minutes and 50 seconds
		// left, that is 590.
		int left = int.Parse(time.Groups[2].Value) * 60 + int.Parse(time.Groups[1].Value);
		// The expected score is left * 3 + 180 - left, which is 2 * left + 180. For 590 seconds
		// left, that is 1360.
		Assert.Contains("text " + (left * 3 + 180 - left) + ",", output.Of("show Score"));
		// Completing level 1 stores level 2 as both current and unlocked, and Next starts it.
		Assert.Contains("LevelNo = 2\n  UnLockedLevels = 2", output.Of("prefs"));
		Assert.Contains("player pref in level manager : 2", output.Of("wait 0.1"));
	}

	[Fact]
	public void ClockCountsDownToTimeUp()
	{
		string output = Player.Run([.. Player.Level1, "wait 58.5", "show TimerText", "wait 541", "show TimerText", "show TimeUp"]);
		// After 58.5 seconds the clock reads 09:00. A further 541 seconds brings it to 00:00 with
		// the TimeUp panel shown.
		Assert.Contains("text 09:00", output.Of("show TimerText", true));
		Assert.Contains("  time up", output.Of("wait 541"));
		// Neither time up nor the game-over sound may appear with an "(x" suffix.
		Assert.DoesNotContain("time up  (x", output);
		Assert.DoesNotContain("Sound: game over  (x", output);
		Assert.Contains("text 00:00", output.Of("show TimerText"));
		Assert.Contains("TimeUp: active True", output);
	}

	[Fact]
	public void PauseResumeRestartAndMenu()
	{
		string output = Player.Run([.. Player.Level1, "click Pause", "show TimerText", "wait 1", "show PauseDialog", "click Resume", "wait 1", "show TimerText", "click Pause", "click Restart"]);
		Assert.Contains("text 09:58", output.Of("show TimerText", true));
		Assert.Contains("PauseDialog: active True", output);
		// The clock reads 09:58 when paused and 09:57 one second after Resume, so the second spent
		// paused was not counted.
		Assert.Contains("text 09:57", output.Of("show TimerText"));
		Assert.Contains("Ad shown: interstitial-pause\n", output.Of("click Restart"));
		Assert.Contains("Scene 2: gameplay", output.Of("click Restart"));
		output = Player.Run([.. Player.Level1, "click Pause", "click Menu", "wait 2"]);
		Assert.Contains("Scene 0: splash", output.Of("click Menu"));
		Assert.Contains("Scene 3: main menu", output.Of("wait 2"));
		// Returning to the menu through the splash does not show the start interstitial again.
		Assert.DoesNotContain("Ad shown: interstitial-start", output.Of("wait 2"));
	}

	[Fact]
	public void RateUsDialogOpensTheStorePage()
	{
		// The rate dialog shows here after the pause menu was opened twice and Menu chosen.
		string output = Player.Run([.. Player.Level1, "click Pause", "click Resume", "click Pause", "click Menu", "show RateUs", "click Like"]);
		Assert.Contains("RateUs: active True", output);
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.rescue.car.transporter&hl=en", output.Of("click Like"));
		Assert.Contains("Scene 0: splash", output.Of("click Like"));
	}

	[Fact]
	public void SoundsPlayForButtonsAndBrakes()
	{
		string output = Player.Run([.. Player.Level1, "press Brake", "click Camera"]);
		Assert.Contains("Sound: car brake", output.Of("press Brake"));
		Assert.Contains("Sound: button click", output.Of("click Camera"));
	}

	[Fact]
	public void PoliceLightsBlink()
	{
		string output = Player.Run([.. Player.Level1, "show TowBlueLight", "wait 0.5", "show TowRedLight"]);
		Assert.Contains("TowBlueLight: active False", output.Of("show TowBlueLight"));
		Assert.Contains("TowRedLight: active False", output.Of("show TowRedLight"));
	}

	[Fact]
	public void TapHereFadesIn()
	{
		string output = Player.Run([.. Player.Level1, "show tap here", "wait 1", "show tap here"]);
		Assert.Contains("color RGBA(1, 1, 1, 0),", output.Of("show tap here", true));
		Assert.Contains("color RGBA(1, 1, 1, 0.5),", output.Of("show tap here"));
	}

	[Fact]
	public void ArrowsPointAtTheNextGoal()
	{
		string output = Player.Run([.. Player.Level1, "show TowArrow", .. Player.TowCar1, "show TowHook"]);
		// In Unity's 0 to 360 range, the x value of 359.34 is a slight upward tilt toward a goal
		// that lies almost along +x.
		Assert.Contains("rotation (359.34, 98.02, 0)", output.Of("show TowArrow"));
		// While Car1 rests on the truck, the goal reported is the parking spot.
		Assert.Contains("gameObject name : CarParking", output.Of("stay Car1 Tow_Truck"));
	}

	[Fact]
	public void CarControllerDrivesFromItsPads()
	{
		string output = Player.Run([.. Player.Level1, "touch Horn", "click Start", "wait 2.1", "touch Horn", "touch Gas", "wait 0.1", "show GamePlayWheelRL"]);
		// A horn touch before Start makes no sound; after Start and 2.1 seconds it does.
		Assert.DoesNotContain("Sound: horn", output.Of("touch Horn", first: true));
		Assert.Contains("Sound: horn", output.Of("touch Horn"));
		// This controller's gas pad gives 300 torque, double the 150 of the tow truck's
		// accelerator.
		Assert.Contains("motorTorque 300, brakeTorque 0", output.Of("show GamePlayWheelRL"));
	}
}

/*
 * Each test starts the game as its own process through Player.Run, which feeds it a command script
 * and fails the test if the output contains Error or a "  no " line. The test then checks the
 * printed state of named objects. Player.Of cuts out what a single command printed: its last run
 * by default, or its first when asked. Where a command repeats, that flag picks which moment is
 * checked. Scripts are built by spreading Player's command lists, with Reach bringing the game to
 * a level first.
 */
using System.Linq;
using Xunit;

/// <summary>
/// The game's rules, branches and error paths, and the faults that were mended.
/// </summary>
public class Rules
{
	[Fact]
	public void LevelsSixToTenMirrorOneToFiveAndLevelTenIsTheLast()
	{
		// Play's modulo maps levels 6 to 9 onto plays 1 to 4, and each is followed by Next, so
		// after Reach(6) this script stands on level 10, whose play is OffTrailer.
		string[] toTen = Enumerable.Range(6, 4).SelectMany(l => Player.Play(l).Append("click Next").Append("wait 0.1")).ToArray();
		string output = Player.Run([.. Player.Reach(6), "show Tow_Truck", "show Lifter", "show CarParking", .. toTen, "show Car1", "show Lifter",
			"show Trailer", .. Player.Play(10), "show Next", "prefs", "click Menu", "wait 2", "click Play", "wait 0.1", "show Lock10"]);
		Assert.Contains("Tow_Truck: active True, tag Maincar, position (-73, 3, -12.9)", output);
		// Lifter is shown twice, on level 6 and again on level 10; the first flag reads the level
		// 6 one, and the default reads the level 10 one.
		Assert.Contains("Lifter: active False", output.Of("show Lifter", true));
		Assert.Contains("position (158.16, 1.52, 606.7)", output.Of("show CarParking"));
		Assert.Contains("parent Trailer", output.Of("show Car1"));
		Assert.Contains("Lifter: active True, tag Maincar, position (-439, 4, 52)", output.Of("show Lifter"));
		Assert.Contains("Rigidbody: mass 800, drag 0, useGravity True, isKinematic True", output.Of("show Trailer"));
		// This searches the whole output: once level 10 is completed, the Next button is expected
		// to be hidden.
		Assert.Contains("Next: active False", output);
		// The prefs are printed after level 10 is played, so both the current level and the
		// unlocked count should read 10.
		Assert.Contains("LevelNo = 10\n  UnLockedLevels = 10", output.Of("prefs"));
		// Going back through Menu and Play reloads the selection, where level 10's lock should now
		// be hidden.
		Assert.Contains("Lock10: active False", output);
	}

	[Fact]
	public void LockedLevelShowsThePanelAndTheOtherButtonsLeave()
	{
		string output = Player.Run([.. Player.Selection, "click Level2", "show LockedPanel", "click OK", "click Back"]);
		Assert.Contains("LockedPanel: active True", output.Of("show LockedPanel"));
		// A locked level only opens the panel; with no Scene line, no scene was loaded.
		Assert.DoesNotContain("Scene", output.Of("click Level2"));
		Assert.Contains("Scene 0: splash", output.Of("click Back"));
		// This second run clicks Play on the selection scene too, and Of picks that last Play,
		// which should load the gameplay scene.
		output = Player.Run([.. Player.Selection, "click Play", "wait 0.1"]);
		Assert.Contains("Scene 2: gameplay", output.Of("click Play"));
		Assert.Contains("player pref in level manager : 1", output.Of("wait 0.1"));
	}

	[Fact]
	public void LevelThreeHandsOverToTheLifterThatMustLiftCarOneFirst()
	{
		// Level 3 plays as level 1's towing plus the trailer list; stopping before Trailer and
		// forking Car2 first should show the warning and then the fail panel.
		string output = Player.Run([.. Player.Reach(3), .. Player.TowCar1, .. Player.UnloadCar1, .. Player.TowCar2, "show Tow_Truck", "show Main Camera",
			"enter LifterFork Car2", "show Warning", "click WarningOK", "show LevelFail"]);
		Assert.Contains("Tow_Truck: active False", output);
		Assert.Contains("target Lifter,", output.Of("show Main Camera"));
		Assert.Contains("Warning: active True", output);
		Assert.Contains("LevelFail: active True", output);
	}

	[Fact]
	public void TowTruckLoadsNoCarWithoutBothDoorsAndTheBedUp()
	{
		// Only the left door is hooked, so raising the bed must leave Car1 without a parent.
		Assert.Contains("parent none", Player.Run([.. Player.Level1, "enter TowHook Car1LeftDoor", "click Up", "wait 1.1", "stay Car1 Tow_Truck", "show Car1"]).Of("show Car1"));
		// Both doors are hooked, but the bed is never raised.
		Assert.Contains("parent none", Player.Run([.. Player.Level1, .. Player.Doors1, "stay Car1 Tow_Truck", "show Car1"]).Of("show Car1"));
	}

	[Fact]
	public void EmptyTruckDoesNotCompleteAtTheParking()
	{
		// Level 2 plays as Trailer and then driving the truck in; driving in straight away with no
		// cars loaded must leave the complete panel hidden.
		Assert.Contains("LevelComplete: active False", Player.Run([.. Player.Reach(2), "enter CarParking Truck", "show LevelComplete"]));
	}

	[Fact]
	public void BrakeOutranksGasReverseLooksBackAndLightsFollow()
	{
		string output = Player.Run([.. Player.Level1, "click GearNeutral", "press Accelerator", "press Brake", "wait 0.1", "show Tow_TruckWheelColliderRL",
			"show Tow_TruckBackLight", "release Brake", "press Accelerator", "click GearUp", "wait 0.1", "show Tow_TruckWheelColliderRR",
			"show Tow_TruckReverseLight", "show Main Camera", "key L", "show Tow_TruckHeadLight"]);
		// With gas and brake held together, the rear wheel gets brake torque and no motor torque.
		Assert.Contains("motorTorque 0, brakeTorque 150", output.Of("show Tow_TruckWheelColliderRL"));
		Assert.Contains("Tow_TruckBackLight: active True", output);
		// After GearUp the gas drives backward, so motor torque turns negative and the camera
		// follows the back camera.
		Assert.Contains("motorTorque -150, brakeTorque 0", output.Of("show Tow_TruckWheelColliderRR"));
		Assert.Contains("Tow_TruckReverseLight: active True", output);
		Assert.Contains("target Tow_TruckBackCamera,", output.Of("show Main Camera"));
		Assert.Contains("Tow_TruckHeadLight: active True", output);
	}

	[Fact]
	public void BrakeLightGoesOffASecondAfterTheBrakeInNeutral()
	{
		string output = Player.Run([.. Player.Level1, "press Brake", "wait 0.1", "release Brake", "show Tow_TruckBackLight", "wait 1", "show Tow_TruckBackLight"]);
		// The first show comes right after the release, and the last one a second later.
		Assert.Contains("Tow_TruckBackLight: active True", output.Of("show Tow_TruckBackLight", true));
		Assert.Contains("Tow_TruckBackLight: active False", output.Of("show Tow_TruckBackLight"));
	}

	[Fact]
	public void SteeringWheelTakesTheLeftHalfUpTo180DegreesAndNoneWhilePaused()
	{
		string output = Player.Run([.. Player.Level1, "touch 500 200", "move 700 200", "show Tow_TruckWheelColliderFL", "lift",
			"touch 100 200", "move 400 200", "show Tow_TruckWheelColliderFR", "lift", "click Pause", "touch 100 200", "move 160 200", "show Tow_Truck"]);
		// A drag starting at x 500 should not steer, one from x 100 dragged 300 pixels right
		// should steer 30, and no drag steers while paused.
		Assert.Contains("steerAngle 0", output.Of("show Tow_TruckWheelColliderFL"));
		Assert.Contains("steerAngle 30", output.Of("show Tow_TruckWheelColliderFR"));
		Assert.Contains("steer 0,", output.Of("show Tow_Truck"));
	}

	[Fact]
	public void CarControllerGearsLiftCameraPauseHoldAndCrash()
	{
		string output = Player.Run([.. Player.Level1, "click Start", "wait 2.1", "touch Break", "show GamePlayWheelFL", "lift", "click Pause", "show GamePlayWheelFR",
			"click Resume", "touch Gearlevel", "lift", "touch Gas", "wait 0.1", "show GamePlayWheelRR", "lift", "touch up", "lift", "touch cambutton", "lift",
			"show GamePlayCamera", "enter GamePlayCar Wall", "touch Gas", "wait 0.1", "show GamePlayWheelRL"]);
		// Brake torque is 105 while driving and 1350 once paused.
		Assert.Contains("brakeTorque 105", output.Of("show GamePlayWheelFL"));
		Assert.Contains("brakeTorque 1350", output.Of("show GamePlayWheelFR"));
		Assert.Contains("Gearlevel plays GearDownAnimation", output.Of("touch Gearlevel"));
		// After the gear-down animation, Gas drives at minus 300.
		Assert.Contains("motorTorque -300", output.Of("show GamePlayWheelRR"));
		Assert.Contains("GamePlayCar plays up", output.Of("touch up"));
		Assert.Contains("enabled False", output.Of("show GamePlayCamera"));
		Assert.Contains("Sound: crash", output.Of("enter GamePlayCar Wall"));
		// After hitting the wall, the crash sound plays and Gas no longer gives motor torque.
		Assert.Contains("motorTorque 0", output.Of("show GamePlayWheelRL"));
	}
}

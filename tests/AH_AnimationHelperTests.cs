/*
 * Drives the helicopter script as the engine would: Helicopter builds it, nulls any named parts
 * and calls Awake, and Frame steps it by setting the shared Time.deltaTime before each Update. The
 * assertions read the script's public fields and the parts' angles.
 */
using UnityEngine;
using Xunit;

// One class, since Time.deltaTime is shared by all the tests.
public class AH_AnimationHelperTests
{
	// Builds the helicopter as the example does, without the named parts, and calls Awake.
	static AH_AnimationHelper Helicopter(params string[] missing)
	{
		// engineOn starts true and targetRPM at 0, so every test spins the rotors unless it turns
		// the engine off.
		var helicopter = new AH_AnimationHelper { name = "Test", mainRotor = new Transform(), tailRotor = new Transform(), pilotWindow = new Transform(), gunnerWindow = new Transform(), gunPod = new Transform(), guns = new Transform(), helicopterSound = new AudioSource { volume = 0.8f }, exhaustParticles = new ParticleSystem(), hasRotatableWindows = true, hasRotatableGuns = true, useAcceleration = true, engineOn = true };
		foreach (var part in missing)
		{
			// GetField takes the exact public field name, and a misspelt name throws here; nulling
			// comes before Awake so Awake sees the part as missing.
			typeof(AH_AnimationHelper).GetField(part).SetValue(helicopter, null);
		}
		helicopter.Awake();
		return helicopter;
	}

	static void Frame(AH_AnimationHelper helicopter, float deltaTime)
	{
		// Update reads the static Time.deltaTime, so it is set on every frame rather than once per
		// test.
		Time.deltaTime = deltaTime;
		helicopter.Update();
	}

	[Fact]
	public void AwakeSetsRatesAndVolume()
	{
		var helicopter = Helicopter();
		Assert.Equal(0.2f, helicopter.accelerationRate);
		Assert.Equal(3f, helicopter.WindowAccelerationRate);
		Assert.Equal(0.8f, helicopter.initialVolume);
		Assert.True(helicopter.hasRotors && helicopter.hasRotatableGuns && helicopter.hasRotatableWindows);
	}

	[Theory]
	[InlineData("mainRotor", false, true, true)]
	[InlineData("tailRotor", false, true, true)]
	[InlineData("gunPod", true, false, true)]
	[InlineData("guns", true, false, true)]
	[InlineData("pilotWindow", true, true, false)]
	[InlineData("gunnerWindow", true, true, false)]
	public void MissingPartTurnsOffItsJob(string part, bool rotors, bool guns, bool windows)
	{
		var helicopter = Helicopter(part);
		Frame(helicopter, 0.5f);
		Assert.Equal(rotors, helicopter.currentRPM > 0);
		Assert.Equal(guns, helicopter.hasRotatableGuns);
		Assert.Equal(windows, helicopter.hasRotatableWindows);
	}

	[Fact]
	public void MissingSoundAndExhaustAreSkipped()
	{
		var helicopter = Helicopter("helicopterSound", "exhaustParticles");
		Assert.True(helicopter.disableAudio && helicopter.disableParticles);
		// Nothing is asserted: the frames pass if Update throws neither with the engine running
		// nor when stopping at once.
		Frame(helicopter, 0.5f);
		helicopter.engineOn = false;
		helicopter.useAcceleration = false;
		Frame(helicopter, 0.5f);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void RotorsSpinUpToMappedTarget(bool isMobileModel)
	{
		var helicopter = Helicopter();
		helicopter.isMobileModel = isMobileModel;
		helicopter.targetRPM = 0.5f;
		Frame(helicopter, 0.5f);
		// A rate of 0.2 per second over 0.5 s gives 0.1 for either model; the main rotor has
		// turned back 73 degrees, and the tail turns on x for mobile models, on z otherwise.
		Assert.Equal(0.1f, helicopter.currentRPM, 4);
		Assert.Equal(360f - 73f, helicopter.mainRotor.localEulerAngles.y, 3);
		Assert.Equal(isMobileModel ? 73f : 0f, helicopter.tailRotor.localEulerAngles.x, 3);
		Assert.Equal(isMobileModel ? 0f : 73f, helicopter.tailRotor.localEulerAngles.z, 3);
		Frame(helicopter, 5f);
		// The rpm settles at 0.65, not at targetRPM 0.5; dropping the target to 0 lowers it by one
		// 1-second step of 0.2, to 0.45.
		Assert.Equal(0.65f, helicopter.currentRPM, 4);
		helicopter.targetRPM = 0f;
		Frame(helicopter, 1f);
		Assert.Equal(0.45f, helicopter.currentRPM, 4);
	}

	[Fact]
	public void EngineOffWithAccelerationCoastsDown()
	{
		var helicopter = Helicopter();
		Frame(helicopter, 5f);
		helicopter.engineOn = false;
		Frame(helicopter, 1f);
		// One step of 0.2 down leaves 0.1, and the next step stops at 0 instead of going negative.
		Assert.Equal(0.1f, helicopter.currentRPM, 4);
		Frame(helicopter, 1f);
		Assert.Equal(0f, helicopter.currentRPM);
	}

	[Fact]
	public void WithoutAccelerationRotorsJumpToTargetAndStopAtOnce()
	{
		var helicopter = Helicopter();
		helicopter.useAcceleration = false;
		helicopter.targetRPM = 0.5f;
		Frame(helicopter, 0.1f);
		Assert.Equal(0.65f, helicopter.currentRPM, 4);
		var turned = helicopter.mainRotor.localEulerAngles.y;
		helicopter.engineOn = false;
		Frame(helicopter, 0.1f);
		Assert.Equal(turned, helicopter.mainRotor.localEulerAngles.y);
	}

	[Fact]
	public void SoundFollowsRPM()
	{
		var helicopter = Helicopter();
		Frame(helicopter, 0.75f);
		Assert.True(helicopter.helicopterSound.isPlaying);
		// After 0.75 s at 0.2 per second the rpm is 0.15 and the volume 0.4; after 1.75 s the
		// volume is 0.8, the level Awake read.
		Assert.Equal(0.4f, helicopter.helicopterSound.volume, 3);
		Frame(helicopter, 1f);
		Assert.Equal(0.8f, helicopter.helicopterSound.volume, 3);
		helicopter.useAcceleration = false;
		helicopter.engineOn = false;
		Frame(helicopter, 0.1f);
		Assert.False(helicopter.helicopterSound.isPlaying);
	}

	[Fact]
	public void ExhaustFollowsRPM()
	{
		var helicopter = Helicopter();
		helicopter.targetRPM = 1f;
		Frame(helicopter, 2.5f);
		Assert.True(helicopter.exhaustParticles.isPlaying);
		// A target of 1 over 2.5 s at 0.2 per second gives rpm 0.5, which shows as start speed 2
		// and 50 particles.
		Assert.Equal(2f, helicopter.exhaustParticles.startSpeed, 4);
		Assert.Equal(50, helicopter.exhaustParticles.maxParticles);
		helicopter.useAcceleration = false;
		helicopter.engineOn = false;
		Frame(helicopter, 0.1f);
		Assert.False(helicopter.exhaustParticles.isPlaying);
	}

	[Fact]
	public void WindowsOpenInAThirdOfASecondAndCloseWins()
	{
		var helicopter = Helicopter();
		helicopter.openPilotWindow = helicopter.openGunnerWindow = true;
		Frame(helicopter, 1f / 6f);
		// A sixth of a second opens the pilot window 50 degrees; a set close returns it to 0
		// though open stays set, while the gunner window reaches -60.
		Assert.Equal(50f, helicopter.pilotWindow.localEulerAngles.z, 3);
		helicopter.closePilotWindow = true;
		Frame(helicopter, 1f / 6f);
		Assert.Equal(0f, helicopter.pilotWindow.localEulerAngles.z, 3);
		Assert.Equal(-60f, helicopter.gunnerWindow.localEulerAngles.z, 3);
	}

	[Fact]
	public void GunsMapAndClampAngles()
	{
		var helicopter = Helicopter();
		helicopter.gunAngleVertically = 1f;
		Frame(helicopter, 0.1f);
		Assert.Equal(90f, helicopter.gunPod.localEulerAngles.y, 3);
		Assert.Equal(15f, helicopter.guns.localEulerAngles.z, 3);
		helicopter.gunAngleHorizontally = -3f;
		helicopter.gunAngleVertically = -2f;
		Frame(helicopter, 0.1f);
		Assert.Equal(-25f, helicopter.gunPod.localEulerAngles.y, 3);
		Assert.Equal(-15f, helicopter.guns.localEulerAngles.z, 3);
	}
}

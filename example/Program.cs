// The start: does the engine's part. It makes the helicopter and its parts, calls Awake once and
// Update every frame at a fixed Time.deltaTime, sets the controls as a game would, and prints the
// parts that the script moved once a simulated second.
using System;
using UnityEngine;

var helicopter = new AH_AnimationHelper
{
	name = "Example", mainRotor = new Transform(), tailRotor = new Transform(),
	pilotWindow = new Transform(), gunnerWindow = new Transform(), gunPod = new Transform(), guns = new Transform(),
	helicopterSound = new AudioSource { volume = 0.8f }, exhaustParticles = new ParticleSystem(),
	hasRotatableWindows = true, hasRotatableGuns = true, useAcceleration = true, targetRPM = 0.5f
};
helicopter.Awake();
Time.deltaTime = 0.1f;
for (int frame = 1; frame <= 120; frame++)
{
	// Engine on for six seconds, then off to coast down; windows open at 1 s, the gunner's closes
	// at 3 s; the guns are aimed at 4 s.
	helicopter.engineOn = frame <= 60;
	if (frame == 10)
	{
		helicopter.openPilotWindow = helicopter.openGunnerWindow = true;
	}
	if (frame == 30)
	{
		helicopter.closeGunnerWindow = true;
	}
	if (frame == 40)
	{
		helicopter.gunAngleHorizontally = 0.5f;
		helicopter.gunAngleVertically = -1f;
	}
	helicopter.Update();
	if (frame % 10 == 0)
	{
		Console.WriteLine($"{frame / 10,2}s rpm {helicopter.currentRPM:0.00} main {helicopter.mainRotor.localEulerAngles.y,3:0} tail {helicopter.tailRotor.localEulerAngles.z,3:0}"
			+ $" sound {helicopter.helicopterSound.volume:0.00} {(helicopter.helicopterSound.isPlaying ? "on " : "off")} exhaust {helicopter.exhaustParticles.startSpeed:0.0}"
			+ $" windows {helicopter.pilotWindow.localEulerAngles.z,3:0} {helicopter.gunnerWindow.localEulerAngles.z,3:0} pod {helicopter.gunPod.localEulerAngles.y:0} guns {helicopter.guns.localEulerAngles.z:0}");
	}
}

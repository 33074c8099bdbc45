using UnityEngine;

// The Inspector fields of the script: the parts' transforms, the sound and the exhaust, and the
// flags and controls that the game sets.
public partial class AH_AnimationHelper : MonoBehaviour
{
	public Transform mainRotor, tailRotor, pilotWindow, gunnerWindow, gunPod, guns;
	public AudioSource helicopterSound;
	public ParticleSystem exhaustParticles;
	public bool hasRotors, hasRotatableWindows, hasRotatableGuns, isMobileModel, disableAudio, disableParticles;
	public bool engineOn, useAcceleration, openPilotWindow, closePilotWindow, openGunnerWindow, closeGunnerWindow;
	public float targetRPM, currentRPM, clampedRPM, accelerationRate, initialVolume, WindowAccelerationRate;
	public float pilotWindowAngle, gunnerWindowAngle, gunAngleHorizontally, gunAngleVertically;
}

/*
 * Animates a helicopter model each frame. It spins the main and tail rotors at a speed that ramps
 * toward a throttle-derived target, and drives the engine sound volume and exhaust particles from
 * that speed. It also swings the pilot and gunner windows between closed and open, and aims a gun
 * pod and guns from inputs in the range -1 to 1. Awake sets the rates and then ControlSetup checks
 * the assigned parts, switching off any feature whose transforms are missing, so Update only runs
 * the routines whose flags survive. The window flags clear themselves once a swing finishes.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public partial class AH_AnimationHelper : MonoBehaviour
{
	public AH_AnimationHelper()
	{
	}

	public virtual void Awake()
	{
		accelerationRate = 0.2f;
		WindowAccelerationRate = 3f;
		ControlSetup();
	}

	public virtual void Update()
	{
		if (hasRotors)
		{
			HelicopterRotor();
		}
		if (hasRotatableWindows)
		{
			HelicopterWindows();
		}
		if (hasRotatableGuns)
		{
			HelicopterGuns();
		}
	}

	public virtual void HelicopterRotor()
	{
		// Because && binds tighter than ||, this branch runs while the engine is on, or while the
		// rotor is still spinning down with acceleration enabled; with acceleration off, turning
		// the engine off stops the rotors at once.
		if (engineOn || currentRPM > 0 && useAcceleration)
		{
			// Maps targetRPM onto 0.3 to 1 so a running engine idles at 30% speed; for example,
			// targetRPM 0.5 gives 0.65 and targetRPM 0 gives 0.3.
			clampedRPM = global::UnityEngine.Mathf.Clamp(targetRPM * 0.7f + 0.3f, 0.3f, 1f);
			if (useAcceleration)
			{
				if (engineOn)
				{
					// Below the target, speed climbs by accelerationRate per second, capped at the
					// target; above it, speed falls. At rate 0.2, going from 0 to 0.3 takes 1.5
					// seconds.
					if (!(currentRPM > clampedRPM))
					{
						currentRPM = global::UnityEngine.Mathf.Clamp(currentRPM + accelerationRate * global::UnityEngine.Time.deltaTime, 0f, clampedRPM);
					}
					else
					{
						currentRPM = global::UnityEngine.Mathf.Clamp(currentRPM - accelerationRate * global::UnityEngine.Time.deltaTime, 0f, 1f);
					}
				}
				else
				{
					currentRPM = global::UnityEngine.Mathf.Clamp(currentRPM - accelerationRate * global::UnityEngine.Time.deltaTime, 0f, 1f);
				}
			}
			else
			{
				currentRPM = clampedRPM;
			}
			// At full speed the main rotor turns 1460 degrees per second about its local Y axis.
			mainRotor.Rotate(new global::UnityEngine.Vector3(0f, -1460f * currentRPM * global::UnityEngine.Time.deltaTime, 0f), Space.Self);
			// The tail rotor spins about local X on the mobile model and about local Z otherwise.
			if (isMobileModel)
			{
				tailRotor.Rotate(new global::UnityEngine.Vector3(1460f * currentRPM * global::UnityEngine.Time.deltaTime, 0f, 0f), Space.Self);
			}
			else
			{
				tailRotor.Rotate(new global::UnityEngine.Vector3(0f, 0f, 1460f * currentRPM * global::UnityEngine.Time.deltaTime), Space.Self);
			}
			if (!disableAudio)
			{
				if (!helicopterSound.isPlaying)
				{
					helicopterSound.Play();
				}
				// Volume reaches initialVolume once currentRPM is about 0.3 or more and fades
				// linearly below that; for example, 0.15 gives roughly half volume.
				helicopterSound.volume = global::UnityEngine.Mathf.Clamp(initialVolume * global::UnityEngine.Mathf.Clamp(currentRPM * 3.333f, 0f, 1f), 0f, initialVolume);
			}
			if (!disableParticles)
			{
				if (exhaustParticles.isStopped)
				{
					exhaustParticles.Play();
				}
				exhaustParticles.startSpeed = 4f * currentRPM;
				exhaustParticles.maxParticles = (int)(100f * currentRPM);
			}
		}
		else
		{
			if (!disableParticles)
			{
				if (exhaustParticles.isPlaying)
				{
					exhaustParticles.Stop();
				}
			}
			if (!disableAudio)
			{
				helicopterSound.Stop();
			}
		}
	}

	public virtual void HelicopterWindows()
	{
		// If both open and close are requested for a window, close wins.
		if (openPilotWindow && closePilotWindow)
		{
			openPilotWindow = false;
		}
		if (openGunnerWindow && closeGunnerWindow)
		{
			openGunnerWindow = false;
		}
		// Window angle is a 0 to 1 fraction, so at rate 3 a full swing takes about a third of a
		// second; a request made at the end stop is simply cleared.
		if (openPilotWindow && !(pilotWindowAngle >= 1))
		{
			pilotWindowAngle += global::UnityEngine.Time.deltaTime * WindowAccelerationRate;
			if (!(pilotWindowAngle <= 1f))
			{
				pilotWindowAngle = 1f;
				openPilotWindow = false;
			}
		}
		else
		{
			openPilotWindow = false;
		}
		if (closePilotWindow && !(pilotWindowAngle <= 0f))
		{
			pilotWindowAngle -= global::UnityEngine.Time.deltaTime * WindowAccelerationRate;
			if (!(pilotWindowAngle >= 0f))
			{
				pilotWindowAngle = 0;
				closePilotWindow = false;
			}
		}
		else
		{
			closePilotWindow = false;
		}
		if (openGunnerWindow && !(gunnerWindowAngle >= 1))
		{
			gunnerWindowAngle += global::UnityEngine.Time.deltaTime * WindowAccelerationRate;
			if (!(gunnerWindowAngle <= 1f))
			{
				gunnerWindowAngle = 1f;
				openGunnerWindow = false;
			}
		}
		else
		{
			openGunnerWindow = false;
		}
		if (closeGunnerWindow && !(gunnerWindowAngle <= 0f))
		{
			gunnerWindowAngle -= global::UnityEngine.Time.deltaTime * WindowAccelerationRate;
			if (!(gunnerWindowAngle >= 0f))
			{
				gunnerWindowAngle = 0;
				closeGunnerWindow = false;
			}
		}
		else
		{
			closeGunnerWindow = false;
		}
		// A fully open pilot window sits at 100 degrees about Z, and a fully open gunner window at
		// -60.
		pilotWindow.localEulerAngles = new global::UnityEngine.Vector3(7.6768f, 0f, global::UnityEngine.Mathf.Clamp(pilotWindowAngle, 0f, 1f) * 100f);
		gunnerWindow.localEulerAngles = new global::UnityEngine.Vector3(45.7234f, 0f, -global::UnityEngine.Mathf.Clamp(gunnerWindowAngle, 0f, 1f) * 60f);
	}

	public virtual void HelicopterGuns()
	{
		gunAngleHorizontally = global::UnityEngine.Mathf.Clamp(gunAngleHorizontally, -1f, 1f);
		gunAngleVertically = global::UnityEngine.Mathf.Clamp(gunAngleVertically, -1f, 1f);
		// Input is mapped to 0..1, so the pod's yaw spans -25 to 205 degrees (0 gives 90) and the
		// guns' pitch spans -15 to 15.
		gunPod.localEulerAngles = new global::UnityEngine.Vector3(0f, 230f * ((gunAngleHorizontally + 1f) * 0.5f) - 25f, 0f);
		guns.localEulerAngles = new global::UnityEngine.Vector3(0f, 0f, 30f * ((gunAngleVertically + 1f) * 0.5f) - 15f);
	}

	public virtual void ControlSetup()
	{
		hasRotors = true;
		// Rotors need both transforms. Guns and windows are only switched off if they were
		// enabled, and a missing particle system or audio source sets its disable flag instead.
		if (!mainRotor)
		{
			hasRotors = false;
			global::UnityEngine.Debug.Log("AH-1: " + name + " – won't rotate rotors – manually attach the transform of the Main Rotor in the Inspector.");
		}
		if (!tailRotor)
		{
			hasRotors = false;
			global::UnityEngine.Debug.Log("AH-1: " + name + " –  won't rotate rotors – manually attach the transform of the Tail Rotor in the Inspector.");
		}
		if (!gunPod && hasRotatableGuns)
		{
			hasRotatableGuns = false;
			global::UnityEngine.Debug.Log("AH-1: " + name + " –  won't rotate guns – manually attach the transform of the Gun Pod in the Inspector.");
		}
		if (!guns && hasRotatableGuns)
		{
			hasRotatableGuns = false;
			global::UnityEngine.Debug.Log("AH-1: " + name + " –  won't rotate guns – manually attach the transform of the Guns in the Inspector.");
		}
		if (!pilotWindow && hasRotatableWindows)
		{
			hasRotatableWindows = false;
			global::UnityEngine.Debug.Log("AH-1: " + name + " –  won't rotate Pilot Window – manually attach the transform of the Pilot Window Parent in the Inspector.");
		}
		if (!gunnerWindow && hasRotatableWindows)
		{
			hasRotatableWindows = false;
			global::UnityEngine.Debug.Log("AH-1: " + name + " –  won't rotate Gunner Window – manually attach the transform of the Gunner Window Parent in the Inspector.");
		}
		if (!exhaustParticles)
		{
			disableParticles = true;
		}
		if (!helicopterSound)
		{
			disableAudio = true;
		}
		else
		{
			// Captures the volume set on the source as the ceiling that HelicopterRotor scales
			// against.
			initialVolume = helicopterSound.volume;
		}
	}

	public virtual void Main()
	{
	}
}

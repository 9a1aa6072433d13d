/*
 * Turns four held-or-released direction flags into values that ramp up toward 1 and back down
 * toward 0. The Pressed and Released methods set static flags, and each frame Update steps every
 * matching impression by ButtonSensitivity. The fields are static, so all instances share them,
 * and each active instance adds its own step per frame.
 */
using System;
using UnityEngine;

[Serializable]
public class PlaneLevelData : MonoBehaviour {
	[NonSerialized]
	public static bool LeftPressed;
	[NonSerialized]
	public static float LeftImpression;

	[NonSerialized]
	public static bool RightPressed;
	[NonSerialized]
	public static float RightImpression;

	[NonSerialized]
	public static bool ForwardPressed;
	[NonSerialized]
	public static float ForwardImpression;

	[NonSerialized]
	public static bool BackPressed;
	[NonSerialized]
	public static float BackImpression;

	/// <summary>
	/// The step is applied once per frame, not scaled by time, so ramp speed depends on frame rate.
	/// </summary>
	public float ButtonSensitivity;

	public virtual void Start () {
	
	}

	public virtual void Update () {
		// The bound is checked before stepping, so values overshoot: with a step of 0.3 a held
		// button goes 0, 0.3, 0.6, 0.9, then about 1.2.
		if(RightPressed){
			if(RightImpression<1)
				RightImpression+=ButtonSensitivity;
		}else{
			if(RightImpression>0)
				RightImpression-=ButtonSensitivity;
		}
		if(LeftPressed){
			if(LeftImpression<1)
				LeftImpression+=ButtonSensitivity;
		}else{
			if(LeftImpression>0)
				LeftImpression-=ButtonSensitivity;
		}
		if(ForwardPressed){
			if(ForwardImpression<1)
				ForwardImpression+=ButtonSensitivity;
		}else{
			if(ForwardImpression>0)
				ForwardImpression-=ButtonSensitivity;
		}
		if(BackPressed){
			if(BackImpression<1)
				BackImpression+=ButtonSensitivity;
		}else{
			if(BackImpression>0)
				BackImpression-=ButtonSensitivity;
		}
	}

	public virtual void RightPressedFunc () {
		RightPressed = true;
	}
	public virtual void RightReleased () {
		RightPressed = false;
	}

	public virtual void LeftPressedFunc () {
		LeftPressed = true;
	}
	public virtual void LeftReleased () {
		LeftPressed = false;
	}

	public virtual void ForwardPressedFunc () {
		ForwardPressed = true;
	}
	public virtual void ForwardReleased () {
		ForwardPressed = false;
	}

	public virtual void BackPressedFunc () {
		BackPressed = true;
	}
	public virtual void BackReleased () {
		BackPressed = false;
	}
}

/*
 * Drives the Gear and Breakes clips of this object's legacy Animation component from the static
 * GearAction.gearUp and BreakAction.breakAll flags. It stores the last seen value of each flag and
 * acts only when one changes. The sign of a clip's speed decides whether it plays forwards or
 * backwards.
 */
using UnityEngine;

public class BoeingAnimations : MonoBehaviour {
	private bool stateGear;
	private bool stateBreak;
	
	private float veloGear = 1f;
	private float veloBreak = 2f;
	
	private void Start () {
		stateGear = GearAction.gearUp;
		stateBreak = BreakAction.breakAll;
		
		if(GearAction.gearUp) {
			animation["Gear"].speed = -10;
			animation.Play();
		} else {
			animation["Gear"].speed = 10;
			animation.Play();	
		}
	}
	
	private void LateUpdate () {
		if(stateGear != GearAction.gearUp) {
			stateGear = GearAction.gearUp;
			
			Debug.Log("0");
			
			// When gearUp turns true, an idle clip plays backwards from 5 seconds; when it turns
			// false, it plays forwards from 0. A clip that is already playing just reverses from
			// its current time.
			if(GearAction.gearUp) {
				
				if(!animation.IsPlaying("Gear")) {
					animation["Gear"].time = 5f;
				}
				
				animation["Gear"].speed = -veloGear;
				animation.Play("Gear");	
			} else {
				if(!animation.IsPlaying("Gear")) {
					animation["Gear"].time = 0f;
				}
				
				animation["Gear"].speed = veloGear;
				animation.Play("Gear");	
			}
		}
			
		
		if(stateBreak != BreakAction.breakAll) {
			stateBreak = BreakAction.breakAll;
			
			animation["Breakes"].speed = -veloBreak;
			
			if(BreakAction.breakAll) {
				animation["Breakes"].time = 0;
				animation["Breakes"].speed = veloBreak;
				
				if(animation.isPlaying)
					animation.Blend("Breakes");
				else
					animation.Play("Breakes");
			} else {
				animation["Breakes"].time = 5f;
				animation["Breakes"].speed = -veloBreak;
				
				if(animation.isPlaying)
					animation.Blend("Breakes");
				else
					animation.Play("Breakes");
			}		
		}	
	}
}

/*
 * Every vezes frames the light brightens by 1.5 a frame until it passes 5, which takes four frames
 * (1.5, 3, 4.5, 6). It then falls to 0 on the next frame.
 */
using UnityEngine;

public class Pisca : MonoBehaviour {
	
	public Light luz;
	public int vezes;
	
	private int ctd;
	private bool lightOn;
	private int ctdLightOn;
	
	void Start () {
		luz.intensity = 0;
	}
	
	void Update () {
		ctd++;
		if(ctd % vezes == 0) {
			lightOn = true;
			ctdLightOn = 0;
		}
		
		float brightness = 1.5f;
		
		if(lightOn) {
			luz.intensity += brightness;
			
			if(luz.intensity > 5) {
				lightOn = false;
			}
		} else {
			luz.intensity = 0;
		}
	}
}

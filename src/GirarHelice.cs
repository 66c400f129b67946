/*
 * Rotates this object about z by 1 + moveairplane.speed/20 degrees a frame. At speed 0 the rate
 * falls by 0.005 more each frame, reaching 0 after 200 frames.
 */
using UnityEngine;

public class GirarHelice : MonoBehaviour {
	
	float desacelera;
	
	void Start () {
	}
	
	void Update () {
		float velocidadeHelice = 1f;
		
		velocidadeHelice += moveairplane.speed / 20f;
		
		if(moveairplane.speed == 0) {
			desacelera += 0.005f;
			
			velocidadeHelice -= desacelera;
		} else {
			desacelera = 0f;
		}
		
		velocidadeHelice = (velocidadeHelice < 0) ? 0 : velocidadeHelice;
		
		transform.Rotate(new Vector3(0, 0, velocidadeHelice));
	}
}

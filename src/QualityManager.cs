/*
 * Once a second, reads FPSCounter.quality and sets the far clip distance of five cameras. It also
 * sets which of four layer objects stay active.
 */
using UnityEngine;

public class QualityManager : MonoBehaviour {
	public Camera cam1;
	public Camera cam2;
	public Camera cam3;
	public Camera cam4;
	public Camera cam5;
	public GameObject invisibleLayer0;
	public GameObject invisibleLayer1;
	public GameObject invisibleLayer2;
	public GameObject invisibleLayer3;
	private float nextUpdate=0;
	// Once a second:
	private float updateRate = 1.0f;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Time.time > nextUpdate)
		{
			// 1/1.0 gives a one-second interval.
			nextUpdate = Time.time + 1/updateRate;
			float distante = 1000;
			// Every layer is re-enabled first, so moving back to a higher quality restores the
			// layers a lower one hid.
			invisibleLayer0.SetActive(true);
			invisibleLayer1.SetActive(true);
			invisibleLayer2.SetActive(true);
			invisibleLayer3.SetActive(true);
			// Quality 1 gives 3000 and 2 gives 2000. Quality 3 gives 1000 and hides layers 0 and
			// 1, and 4 gives 500 and hides all four. Any other value keeps 1000 with everything
			// shown.
			if(FPSCounter.quality == 1){
				distante = 3000;
			}else if(FPSCounter.quality == 2){
				distante = 2000;
			}else if(FPSCounter.quality == 3){
				distante = 1000;
				invisibleLayer0.SetActive(false);
				invisibleLayer1.SetActive(false);
			}else if(FPSCounter.quality == 4){
				distante = 500;
				invisibleLayer0.SetActive(false);
				invisibleLayer1.SetActive(false);
				invisibleLayer2.SetActive(false);
				invisibleLayer3.SetActive(false);
			}
			cam1.far = distante;
			cam2.far = distante;
			cam3.far = distante;
			cam4.far = distante;
			cam5.far = distante;
		}
	}
}

using UnityEngine;

/// <summary>
/// Health holder; explode plays the effect once, then after 50 frames destroys toDestroy and returns
/// to the menu, where each is set.
/// </summary>
public class LifeManager : MonoBehaviour {
	public int life = 0;
	public GameObject explosionParticle;
	public GameObject toDestroy;
	public GameObject toDestroyFirst;
	
	private int ctd = 0;
	private bool exploded = false;
	private bool playedSound = false;
	
	public ClickPlay clickPlay;
	
	void Start () {
		
	}
	
	void LateUpdate () {
		if(exploded == true) {
			ctd++;
			if(!playedSound) {
				playedSound = true;
				audio.Play();
			}
			
			if(ctd > 50) {
				Debug.Log("Agora Destruiu");
				exploded = false;
				ctd = 0;
				if(toDestroy != null)
					Destroy(toDestroy);
				if(clickPlay != null)
					clickPlay.makeMenuActive();
			}
		}
	}
	
	/// <summary>
	/// Guarded by exploded, so repeat calls do nothing until the 50-frame timer resets it.
	/// </summary>
	public void explode() {
		if(exploded == false) {
			Instantiate(explosionParticle, transform.position, transform.rotation);
			// toDestroyFirst is hidden at once; toDestroy goes 50 frames later.
			if(toDestroyFirst != null) {
				toDestroyFirst.SetActive(false);
			}
			
			exploded = true;
		}
	}
}

/*
 * Counts frames and acts on each multiple of fireRate, spawning projetil at this gun's position.
 * It sets the new Bullet's hitParticle to particulaExplosao and its iAmEnemy to match isEnemy.
 * Start looks up the PlayerColider object once: an enemy gun aims at it, and the player's gun
 * gives its bullets that object's rotation.
 */
using UnityEngine;

/// <summary>
/// Gun that fires every fireRate frames: an enemy's at the player when in reach, the player's along
/// the plane's heading.
/// </summary>
public class Metralhadora : MonoBehaviour {
	public int fireRate = 5;
	
	Transform target;
	Transform emitter;
			
	private int ctd;
	int ctdAudio;
	
	Transform thisTransform;
	
	public GameObject projetil;
	
	public bool isEnemy;
	
	public GameObject particulaExplosao;
	
	void Start () {
		thisTransform = transform;

		if(isEnemy) {
			target = GameObject.FindGameObjectWithTag("PlayerColider").transform;
			emitter = gameObject.transform;
		} else { 
			emitter = GameObject.FindGameObjectWithTag("PlayerColider").transform;
		}
	}
	
	void Update () {
		ctd++;
		
		if(ctd % fireRate == 0) {
			if(isEnemy) {
				if (target == null || emitter == null) {return;}
				
				float distance = Vector3.Distance(emitter.position, target.position);
				Vector3 dirToTarget = target.position - emitter.position;
				Vector3 aimDir = emitter.forward;
				float angleToTarget = Vector3.Angle(dirToTarget, aimDir);
				
				// Range and angle are measured from the enemy gun itself. The player must be under
				// 250 units away and within 50 degrees of its forward, or the shot waits for the
				// next multiple of fireRate.
				if(distance < 250 && angleToTarget < 50) {
					ctdAudio++;
					GameObject tiro = (GameObject) Instantiate(projetil, thisTransform.position, thisTransform.rotation);
					Bullet b = (Bullet) tiro.GetComponent("Bullet");
					b.tag = "Bullet";
					
					b.hitParticle = particulaExplosao;
					
					b.iAmEnemy = true;
					
					if(audio.enabled) {
						audio.volume = 0.4f;
						audio.Play();
					}
				}
			} else {
				if (emitter == null) {return;}
				
				GameObject tiro = (GameObject) Instantiate(projetil, thisTransform.position, emitter.rotation);
				Bullet b = (Bullet) tiro.GetComponent("Bullet");
				b.hitParticle = particulaExplosao;
				b.iAmEnemy = false;
			}
		}
	}
}

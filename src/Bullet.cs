/*
 * A projectile given a forward impulse of 400 at start and destroyed after 50 frames. A hit on the
 * opposing side's collider takes one life from its LifeManager. Unless it hit its own side or
 * another bullet, it then spawns hitParticle and destroys itself, provided it has lived at least
 * two frames.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {
	private Vector3 departPos;
	private Vector3 destination;
	
	public GameObject hitParticle;
	public bool iAmEnemy = false;
	
	private int ctd = 0;
	
	void Start () {
		tag = "Bullet";
		
		rigidbody.AddForce(transform.forward * 400, ForceMode.Impulse);
		
		collider.enabled = false;
	}
	
	void OnCollisionEnter(Collision collision) {
		
		bool ok = true;
		
		if(iAmEnemy) {
			if(collision.gameObject.tag == "PlayerColider") {
				LifeManager lm = (LifeManager) collision.gameObject.GetComponent("LifeManager");
				lm.life--;
				
				ok = true;
			} else if(collision.gameObject.tag == "EnemyColider" || collision.gameObject.tag == "Bullet") {
				ok = false;
			}
		} else {
			if(collision.gameObject.tag == "EnemyColider") {
				LifeManager lm = (LifeManager) collision.gameObject.GetComponent("LifeManager");
				lm.life--;
				
				ok = true;
			} else if(collision.gameObject.tag == "PlayerColider" || collision.gameObject.tag == "Bullet") {
				ok = false;
			}
		}
		
		if(ok && ctd >= 2) {
			Instantiate(hitParticle, transform.position, transform.rotation);
			Destroy(gameObject);
		}
	}
	
	private void ApplyDamage() {
	}
	
	void Update () {
		ctd++;
		// The collider only turns on at the third frame, so nothing is hit before then.
		if(ctd == 3)
			collider.enabled = true;
		
		if(ctd >= 50)
			Destroy(gameObject);
	}
}

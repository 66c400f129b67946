/*
 * Drives one enemy plane by its LifeManager life. While alive it chases the PlayerColider object:
 * it turns toward the player within 350 units, moves forward within 600, and slowly rolls its
 * mesh, reversing the roll every 800 frames. At life 3 or less it emits deadParticle every 20
 * frames. At zero or below it spirals down, emitting every 8 frames. Once, it then counts a kill,
 * calls LifeManager.explode and lowers EnemySpawn.qtdeInimigos, which Start raised.
 */
using UnityEngine;

public class EnemyScirpt : MonoBehaviour {
	
	Transform target;
	
	private int ctdPerseguicao;
	
	int randomVelocity;
	bool generateRandom = false;
	
	LifeManager lifeManager;
	public GameObject deadParticle;
	
	private int ctd;
	
	bool turnLeft;
	int ctdTurn;
	
	public GameObject enemyMesh;
	
	bool morri = false;
	
	void Start () {
		target = GameObject.FindGameObjectWithTag("PlayerColider").transform;
		lifeManager = (LifeManager) gameObject.GetComponent("LifeManager");
		generateRandom = true;
		
		// A coin flip picks the side: the mesh starts banked 40 degrees one way and then rolls
		// back 0.1 degrees a frame.
		turnLeft = Mathf.Abs((int) (Random.value * 1000) % 2) == 0;
		if(turnLeft) {
			enemyMesh.transform.eulerAngles = new Vector3(enemyMesh.transform.eulerAngles.x, enemyMesh.transform.eulerAngles.y, enemyMesh.transform.eulerAngles.z + 40);
		} else {
			enemyMesh.transform.eulerAngles = new Vector3(enemyMesh.transform.eulerAngles.x, enemyMesh.transform.eulerAngles.y, enemyMesh.transform.eulerAngles.z - 40);
		}
		
		EnemySpawn.qtdeInimigos++;
	}
	

	void Update () {
		ctd++;
		if(lifeManager.life <= 3 && lifeManager.life > 0 && ctd % 20 == 0) {
			Instantiate(deadParticle, transform.position, transform.rotation);
		}
		
		if(lifeManager.life <= 0) {
			float velocidade = 600;	
			transform.eulerAngles = new Vector3(transform.eulerAngles.x + 0.2f, transform.eulerAngles.y - 1, transform.eulerAngles.z + 0.5f);
			// The plane moves forward at 600/20 = 30 units a second, while y drops 0.2 a frame.
			transform.Translate(0, 0, (velocidade /20) * Time.deltaTime);
			
			transform.position = new Vector3(transform.position.x, transform.position.y - 0.2f, transform.position.z);
			
			if(ctd % 8 == 0) {
				Instantiate(deadParticle, transform.position, transform.rotation);
			}
			
			// ctd is counted from spawn, so an enemy older than 200 frames is removed on the first
			// frame it is dying.
			// morri makes the kill and the count change happen once, while the object stays.
			if(!morri && (transform.position.y < 5 || lifeManager.life < -30 || ctd > 200)) {
				KillsCount.enemiesDestroyed++;
				lifeManager.explode();	
				EnemySpawn.qtdeInimigos--;
				
				morri = true;
			}	
		} else {	
		
			if (target == null) {return;}
			
			float distance = Vector3.Distance(target.transform.position, transform.position);
			
			
			float distanceMin = 350f;
			float distanceMax = 600f;
			
			if (distance < distanceMin && ctdPerseguicao < 400) {
		
				if(generateRandom) {
					generateRandom = false;
					// Drawn once, on the first frame in turning range, giving each enemy its own
					// extra of 0 to 99. Before that it is 0, so an enemy closer than 600 moves at
					// 500/20 = 25 units a second.
					randomVelocity = (int) (Random.value * 10000f) % 100;
				}
				
				float dampingLook = 0.01f;
				Quaternion wantedRotation = Quaternion.LookRotation (target.position - transform.position, target.up); 
				transform.rotation = Quaternion.Slerp (transform.rotation, wantedRotation, dampingLook);
			}
			
			if (distance < distanceMax) {
				float velocidade = 500f + randomVelocity;
				transform.Translate(0, 0, (velocidade / 20) * Time.deltaTime);
			}
			
			// Runs from 0 to 501 and wraps, so turning is allowed for 400 of every 502 frames.
			ctdPerseguicao = (ctdPerseguicao > 500) ? 0 : ctdPerseguicao + 1;
			
			if(turnLeft) {
				enemyMesh.transform.eulerAngles = new Vector3(enemyMesh.transform.eulerAngles.x, enemyMesh.transform.eulerAngles.y, enemyMesh.transform.eulerAngles.z - 0.1f);
			} else {
				enemyMesh.transform.eulerAngles = new Vector3(enemyMesh.transform.eulerAngles.x, enemyMesh.transform.eulerAngles.y, enemyMesh.transform.eulerAngles.z + 0.1f);
			}
			
			ctdTurn++;
			if(ctdTurn % 800 == 0) {
				turnLeft = !turnLeft;
			}
		}
	}
}

/*
 * Every timeToSpawn frames, while fewer than 14 enemies are counted in qtdeInimigos, spawns the
 * enemy prefab here, facing heroi's direction. Each frame it keeps this spawner at height 100 and
 * a fixed x/z offset from heroi.
 */
using UnityEngine;

public class EnemySpawn : MonoBehaviour {
	
	public GameObject enemy;
	
	public GameObject heroi;
	
	public int timeToSpawn = 1000;
	
	private int ctd;
	
	private float distanceX;
	private float distanceZ;
	
	public static int qtdeInimigos;
	
	void Start () {
	
		// Offset is saved once.
		distanceX = transform.position.x - heroi.transform.position.x;
		distanceZ = transform.position.z - heroi.transform.position.z;
			
	}
	
	void Update () {
		ctd++;
		
		if(heroi == null || enemy == null) {
			return;
		}
		
		if(ctd % timeToSpawn == 0 && qtdeInimigos < 14) {
			Instantiate(enemy, transform.position, heroi.transform.rotation);

		}
		
		transform.position = new Vector3(heroi.transform.position.x + distanceX, 100, heroi.transform.position.z + distanceZ);
	}
}

/*
 * Colours both text meshes red and zeroes the static enemiesDestroyed at start. Each frame it
 * shows the count over MissionConfig.goalEnemiesKill, e.g. "3/10".
 */
using UnityEngine;

public class KillsCount : MonoBehaviour {
	
	public TextMesh label;
	public TextMesh self;
	
	public int maxKills = 100;
	
	public static int enemiesDestroyed; 
	
	void Start () {
		self.renderer.material.color = Color.red;
		label.renderer.material.color = Color.red;
		
		enemiesDestroyed = 0;
	}
	
	void Update () {
		self.text = enemiesDestroyed + "/" + MissionConfig.goalEnemiesKill;
	}
}

/*
 * Four times a second, turns the minimap to follow the hero's heading and places up to 15 enemy
 * markers relative to the hero. Enemies are found by the "EnemyColider" tag, and their world
 * offsets are scaled down by 1000. Any marker farther than tamanho is pulled onto a circle of that
 * radius. Start must fill miniInimigos before Update indexes it, and every marker is hidden each
 * tick before being reused.
 */
using UnityEngine;
using System.Collections;

public class CalculateMiniMapa : MonoBehaviour
{
	public Transform heroi;
	public Transform heroiMinimap;
	public GameObject inimigo0;
	public GameObject inimigo1;
	public GameObject inimigo2;
	public GameObject inimigo3;
	public GameObject inimigo4;
	public GameObject inimigo5;
	public GameObject inimigo6;
	public GameObject inimigo7;
	public GameObject inimigo8;
	public GameObject inimigo9;
	public GameObject inimigo10;
	public GameObject inimigo11;
	public GameObject inimigo12;
	public GameObject inimigo13;
	public GameObject inimigo14;
	
	/// <summary>
	/// Update casts and calls SetActive on all 15 entries, so each inimigoN field needs an assigned
	/// object.
	/// </summary>
	public ArrayList miniInimigos;
	public ArrayList inimigos;
	public TextMesh airport1;
	public TextMesh airport2;

	int frameCount;
	private float nextUpdate=0;
	// Four times a second:
	private float updateRate = 4.0f;
      
	void Start()
	{
		inimigos = new ArrayList();
		miniInimigos = new ArrayList();
		miniInimigos.Add(inimigo0);
		miniInimigos.Add(inimigo1);
		miniInimigos.Add(inimigo2);
		miniInimigos.Add(inimigo3);
		miniInimigos.Add(inimigo4);
		miniInimigos.Add(inimigo5);
		miniInimigos.Add(inimigo6);
		miniInimigos.Add(inimigo7);
		miniInimigos.Add(inimigo8);
		miniInimigos.Add(inimigo9);
		miniInimigos.Add(inimigo10);
		miniInimigos.Add(inimigo11);
		miniInimigos.Add(inimigo12);
		miniInimigos.Add(inimigo13);
		miniInimigos.Add(inimigo14);
	}
	
	void Update()
	{
		if(heroi == null){ return; }
		
		frameCount++;

		
		if(Time.time > nextUpdate)
		{
			// With updateRate 4, 1/updateRate is 0.25, so the refresh runs at most every quarter
			// second.
			nextUpdate = Time.time + 1/updateRate;
			
			frameCount = 0;
			
			// The hero's yaw becomes the map's z rotation, so the map turns with the hero's
			// heading.
			transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, heroi.transform.eulerAngles.y);
			
			GameObject[] arrayEneimies = GameObject.FindGameObjectsWithTag("EnemyColider");
			int index=0;
			float tamanho = 5.0f;
			// Both labels and all markers are hidden first, so only markers reassigned below stay
			// visible and markers for vanished enemies disappear.
			airport1.renderer.enabled = false;
			airport2.renderer.enabled = false;
			for(int i=index;i<15;i++){
				GameObject a = (GameObject)miniInimigos[i];
				a.SetActive(false);
			}
			
			foreach(GameObject inimigo in arrayEneimies){
				// Enemies beyond the first 15 found get no marker.
				if(index >= 15){ break; }
				float x = inimigo.transform.position.x - heroi.transform.position.x;
				float y = inimigo.transform.position.z - heroi.transform.position.z;
				
				// One minimap unit equals 1000 world units, so tamanho 5 covers 5000 world units.
				x = x/1000;
				y = y/1000;
				
				GameObject mini = (GameObject)miniInimigos[index];
				mini.SetActive(true);
				float angle = 0;
				float tam = Vector2.Distance(new Vector2(0, 0), new Vector2(x,y));
				if( tam > tamanho ){
					// Vector2.Angle is unsigned (0 to 180), so the sign of y is restored
					// separately. For example, offset (-6,-8) has distance 10 and an angle of
					// about 126.87°, which gives x = -3 and y = -4, on radius 5 in the same
					// direction.
					angle = Vector2.Angle(new Vector2(1, 0), new Vector2(x,y));
					angle *= Mathf.Deg2Rad;  //convert from degrees to radians
					int signal = 1;
					if(y < 0){
						signal = -1;
					}
					
					x = tamanho * Mathf.Cos(angle);
					y = signal * ( tamanho * Mathf.Sin(angle) );
				}
				
				x = (x > tamanho)? tamanho : x;
				y = (y > tamanho)? tamanho : y;
				
				Vector3 newPos = new Vector3(x, 0.2f, y);
				mini.SetActive(true);
				mini.transform.localPosition = newPos;
				Vector3 newRot = new Vector3(airport1.transform.eulerAngles.x + 180, airport1.transform.eulerAngles.y + 180, 0);
				
				// Uses tam from before the projection, so the label shows the true distance in
				// world units. A tam of 1.2 gives "1200 m", and anything under 50 shows "0 m".
				string s = string.Format("{0:F0} m", (tam*1000)<50? 0 : (tam*1000));
				// The first enemy's distance goes on airport1; each later enemy overwrites
				// airport2, so it ends on the last enemy marked.
				if(index == 0){
					airport1.transform.localPosition = newPos;
					airport1.transform.eulerAngles = newRot;
					airport1.text = s;
					airport1.renderer.enabled = true;
					airport2.renderer.enabled = false;
				}else{
					airport2.transform.localPosition = newPos;
					airport2.transform.eulerAngles = newRot;
					airport2.text = s;
					airport1.renderer.enabled = true;
					airport2.renderer.enabled = true;
				}
				index++;
			}
			
		}
		
	}
}

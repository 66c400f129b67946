/*
 * Moves one lit light along nine objects. Start paints all of them black, then every tenth
 * LateUpdate blacks them all again and paints the next one white.
 */
using UnityEngine;
using System.Collections;

public class LuzPiscando : MonoBehaviour {

	public GameObject luz0;
	public GameObject luz1;
	public GameObject luz2;
	public GameObject luz3;
	public GameObject luz4;
	public GameObject luz5;
	public GameObject luz6;
	public GameObject luz7;
	public GameObject luz8;
	ArrayList lst;
	int indice=0;
	int ctd = 0;
	
	// Use this for initialization
	void Start () {
		lst = new ArrayList();
		lst.Add(luz0);
		lst.Add(luz1);
		lst.Add(luz2);
		lst.Add(luz3);
		lst.Add(luz4);
		lst.Add(luz5);
		lst.Add(luz6);
		lst.Add(luz7);
		lst.Add(luz8);
		for(int i=0;i<lst.Count;i++){
			GameObject g = (GameObject)lst[i];
			g.renderer.material.color = Color.black;
		}
	}
	
	// Called once per frame, after Update
	void LateUpdate () {
		ctd++;
		// Counts frames, so at 60 fps the light steps about six times a second.
		if (ctd%10 == 0)
		{
			// Wraps back to 0 after the last light. Because indice advances before use, the first
			// light lit is index 1.
			indice = (indice+1>=lst.Count)? 0 : indice+1;
			for(int i=0;i<lst.Count;i++){
				GameObject g = (GameObject)lst[i];
				g.renderer.material.color = Color.black;
			}
			GameObject atual = (GameObject)lst[indice];
			atual.renderer.material.color = Color.white;
		}
	}
}

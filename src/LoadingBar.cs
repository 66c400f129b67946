using UnityEngine;
using System.Collections;

public class LoadingBar : MonoBehaviour {

	public TextMesh completion; // assign in Inspector
	public GameObject bar;
	bool ended=false;
	
	IEnumerator Start() {
		this.ended = false;
		AsyncOperation async = Application.LoadLevelAsync("Ilha");
		while(!async.isDone) {
			int valor = (int)(async.progress * 100);
			completion.text = "Loading city... "+(valor)+" %";
			valor = (valor < 1)? 1: valor;
			// This is integer math: at 50 % the width is 50*14/100 + 1 = 8, and it runs from 1 to
			// 15.
			bar.transform.localScale = new Vector3( (valor*14/100) +1,1,1);
			// Wait for a frame so that the level can be loaded
			yield return null;
		}
		this.ended = true;
	}
}

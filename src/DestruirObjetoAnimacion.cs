using UnityEngine;
using System.Collections;

public class DestruirObjetoAnimacion : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		StartCoroutine(Esperar());
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator Esperar(){
		// Waits three seconds, then removes the object named "Joey" and loads "Laboratorio", in
		// that order.
		yield return new WaitForSeconds(3);
		Destruir();
		Application.LoadLevel("Laboratorio");
	}

	void Destruir(){
		GameObject go= GameObject.Find("Joey");
		Destroy(go);
	}
}

using UnityEngine;

public class CambiarEscenaInicial : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void CambiarEscena(){
		// Loads the scene named "Laboratorio"; that name must exist in the build settings.
		Application.LoadLevel("Laboratorio");
	}
}

using UnityEngine;

public class VolcanSceneLoader : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void CambiarEscenaLaboratorio(){
		// Loads the "Volcan" scene despite the method name mentioning Laboratorio.
		Application.LoadLevel("Volcan");
	}
}

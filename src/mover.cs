/*
 * Moves this object left and right along x from the Horizontal axis and mirrors it to face the
 * direction of travel.
 */
using UnityEngine;

public class mover : MonoBehaviour {
	
	private int velocidadMovimiento = 10;
	
	// Update is called once per frame
	void Update () {
		
		
		
		if(Input.GetAxis("Horizontal") == 0)
		{
			float transformX = transform.position.x+0*Time.deltaTime;
			Vector3 nuevoVector = transform.position;
			nuevoVector.x = transformX;
			transform.position = nuevoVector;
			
		}
		
		
		else if (Input.GetAxis("Horizontal") > 0)
		{
			
			
			// Speed is in units per second: at 0.02 s per frame it moves 10 × 0.02 = 0.2 units,
			// and then x is clamped to the allowed range.
			float transformX = transform.position.x+velocidadMovimiento*Time.deltaTime;
			Vector3 nuevoVector = transform.position;
			nuevoVector.x = transformX;
			transform.position = nuevoVector;
			Vector3 movJoey = transform.position;
			movJoey.x = Mathf.Clamp(movJoey.x,-13.0215f,12.88243f);
			transform.position = movJoey;
			transform.localScale = new Vector3(0.4354414f,0.4354412f,1);
			
			
			
		}else {
			
			float transformX = transform.position.x-velocidadMovimiento*Time.deltaTime;
			Vector3 nuevoVector = transform.position;
			nuevoVector.x = transformX;
			transform.position = nuevoVector;
			Vector3 movJoey = transform.position;
			movJoey.x = Mathf.Clamp(movJoey.x,-13.0215f,12.88243f);
			transform.position = movJoey;
			// A negative x scale mirrors the object so it faces left.
			transform.localScale = new Vector3(-0.4354414f,0.4354412f,1);
			
		}
	}
	
	
	
}

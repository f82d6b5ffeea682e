/*
 * On touching an object tagged piso, takes one life, destroys itself and leaves a creater clone
 * for half a second.
 */
using UnityEngine;

public class eliminar : MonoBehaviour {

	public GameObject creater;

	void OnCollisionEnter(Collision collision)
	{
		if(collision.gameObject.tag =="piso"){
			ParametrosJuego.Vidas--;
			Destroy(gameObject);
			GameObject instancia = (GameObject) Instantiate(creater,transform.position,transform.rotation);
			Destroy(instancia,0.5f);
		}
	}
}

/*
 * Shows and hides menu screens by cloning prefabs set in the Inspector and later removing them by
 * name. Each Mostrar method clones its prefab at this object's position with the prefab's own
 * rotation, and most rename the clone so the matching Ocultar method can find it with
 * GameObject.Find. A menu must therefore be shown through this class before it can be hidden.
 */
using UnityEngine;

public class ControlGUI : MonoBehaviour {
	
	public GameObject MenuInicio;
	public GameObject MenuReiniciar;
	public GameObject MenuSalir;
	public GameObject Creditos;
	public GameObject MenuInstrucciones;
	public GameObject ContadorNuevoJuego;
	public GameObject BotonEmpezar;
	public GameObject PuntuacionFinal;

	
	
	public void MostrarMenuInicio () {
		GameObject obj;
		obj = (GameObject) Instantiate(MenuInicio,transform.position,MenuInicio.transform.rotation);
		obj.name ="MenuInicio";
	}

	public void MostrarMenuSalir () {
		GameObject obj;
		obj = (GameObject) Instantiate(MenuSalir,transform.position,MenuSalir.transform.rotation);
		obj.name ="MenuSalir";
	}

	public void MostrarMenuInstrucciones () {
		GameObject obj;
		obj = (GameObject) Instantiate(MenuInstrucciones,transform.position,MenuInstrucciones.transform.rotation);
		obj.name ="MenuInstrucciones";
	}

	/// <summary>
	/// The clone is not renamed, so it keeps Unity's default name with the "(Clone)" suffix, and no
	/// Ocultar method here looks it up.
	/// </summary>
	public void MostrarContadorNuevoJuego () {
		Instantiate(ContadorNuevoJuego,transform.position,ContadorNuevoJuego.transform.rotation);
	}
	
	public void MostrarMenuReiniciar () {
		GameObject obj;
		obj = (GameObject) Instantiate(MenuReiniciar,transform.position,MenuReiniciar.transform.rotation);
		obj.name ="MenuReiniciar";
	}

	public void MostrarCreditos () {
		GameObject obj;
		obj = (GameObject) Instantiate(Creditos,transform.position,Creditos.transform.rotation);
		obj.name ="Creditos";
	}

	public void MostrarPuntuacionFinal () {
		Instantiate(PuntuacionFinal,transform.position,PuntuacionFinal.transform.rotation);
	}
	
	/// <summary>
	/// If several clones share the name, Find returns just one of them, so each call removes only
	/// one.
	/// </summary>
	public void OcultarCreditos () {
		GameObject obj;
		obj = GameObject.Find("Creditos");
		Destroy(obj);
	}
	
	public void OcultarMenuSalir () {
		GameObject obj;
		obj = GameObject.Find("MenuSalir");
		Destroy(obj);
	}
	
	public void OcultarMenuReiniciar () {
		GameObject obj;
		obj = GameObject.Find("MenuReiniciar");

		Destroy(obj);
	}

	public void OcultarMenuInstrucciones () {
		GameObject obj;
		obj = GameObject.Find("MenuInstrucciones");
		
		Destroy(obj);
	}
	
	public void OcultarMenuInicio () {
		GameObject obj;
		obj = GameObject.Find("MenuInicio");
		
		Destroy(obj);
	}
}

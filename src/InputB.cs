/*
 * Turns taps and clicks into menu actions and meteor hits. It casts a ray from the camera and acts
 * on the name of the collider the ray strikes. Update builds the ray, FuncionesBotones resolves
 * it, and menu changes go through the ControlGUI component on the object named GUI_Central.
 */
using UnityEngine;

public class InputB : MonoBehaviour {

	Ray ray;
	RaycastHit  hit;
	/*sonidos*/
	public AudioClip SonidoBoton;
	public AudioClip SonidoMeteoro;
	public GameObject AnimacionInicialJoey;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Touch input takes priority: the mouse button is read only when no finger is down, and a
		// touch acts only in its Began phase.
		if(Input.touchCount>0){
			ray=Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
			if(Input.GetTouch(0).phase== TouchPhase.Began)
				FuncionesBotones();
		}
		else
			if(Input.GetButtonDown("Fire1")) {
				ray=Camera.main.ScreenPointToRay(Input.mousePosition);
				FuncionesBotones();
			}

		}

	public void FuncionesBotones()
	{
			if(Physics.Raycast(ray,out hit,10000)) {
				GameObject go=GameObject.Find("GUI_Central");
				ControlGUI cgui = (ControlGUI)go.GetComponent("ControlGUI");
			// These checks are separate ifs rather than else-ifs, so every name is tested. The
			// clone is named Joey so that ParametrosJuego can find it by that name.
			if(hit.collider.gameObject.name== "B_Inicio" )	{
				GameObject origen=GameObject.Find("OrigenJoey");
				GameObject obj;
				obj=(GameObject)Instantiate(AnimacionInicialJoey,origen.transform.position,origen.transform.rotation);	
				obj.name ="Joey";
				cgui.OcultarMenuInicio();

			}


			if(hit.collider.gameObject.name== "B_Instrucciones" )	{
				cgui.OcultarMenuInicio();

				cgui.MostrarMenuInstrucciones();
			}

			if(hit.collider.gameObject.name== "B_Salir_Instrucciones" )	{
				cgui.OcultarMenuInstrucciones();
				cgui.MostrarMenuInicio();
			}

			if(hit.collider.gameObject.name== "B_Creditos" )	{
				cgui.OcultarMenuInicio();
				cgui.MostrarCreditos();
			}

				if(hit.collider.gameObject.name== "B_Salir_Creditos" )	{

					cgui.OcultarCreditos();
					cgui.MostrarMenuInicio();
			}


			if(hit.collider.gameObject.name== "B_Salir" )	{
					cgui.OcultarMenuInicio();
					cgui.OcultarCreditos();
			
					cgui.MostrarMenuSalir();
			}



			if(hit.collider.gameObject.name== "B_Salir_MenuSalir" )	{
					cgui.OcultarMenuSalir();
					// The start menu comes back only in the EscenaInicial scene; elsewhere,
					// closing the exit dialog just removes it.
					if(Application.loadedLevelName =="EscenaInicial")
						cgui.MostrarMenuInicio();
			
			}

			if (hit.collider.gameObject.name== "B_No_MenuSalir")	{
					cgui.OcultarMenuSalir();
					if(Application.loadedLevelName =="EscenaInicial")
						cgui.MostrarMenuInicio();
			
			}

			if (hit.collider.gameObject.name== "B_Si_MenuSalir") 
				Application.Quit();


			if(hit.collider.gameObject.name== "meteoro" )	{
				Destroy(hit.collider.gameObject);
					ParametrosJuego.Puntaje+=100;
			
				}

			}	
		}

		}

/*
 * Holds game state in static fields shared by every script. Each frame it shows the score and
 * removes a life marker as Vidas falls, and it ends the game when Vidas reaches zero.
 */
using UnityEngine;

public class ParametrosJuego : MonoBehaviour {


	public GameObject JoeyMuerto;
	public GameObject PuntajeGO;

	[System.NonSerialized]
	public static bool AnimacionPersonaje  =false;
	
	
	[System.NonSerialized]
	public static bool BotonesActivos =false;
	
	[System.NonSerialized]
	public static bool JuegoIniciado=false;
	[System.NonSerialized]
	public static int Vidas=3;
	[System.NonSerialized]
	public static int Puntaje=0;

	[System.NonSerialized]
	public static bool JuegoFinalizado=false;
	[System.NonSerialized]
	public static bool vida1=true;
	[System.NonSerialized]
	public static bool vida2=true;
	[System.NonSerialized]
	public static bool vida3=true;
	public GUISkin Skin;


	public void ReproducirMusicaFondo(){
		audio.Play();
		audio.loop=true;
	}

	public void Update(){

		TextMesh p =(TextMesh)PuntajeGO.GetComponent(typeof(TextMesh));
		p.text =Puntaje+"";

		// Because of the else-if chain, at most one marker goes per frame. For example, if Vidas
		// drops from 3 to 0 at once, garrote3, garrote2 and garrote1 are removed over three
		// frames, and each vida flag keeps its step from repeating.
		if (JuegoFinalizado==false) {

			if (Vidas <= 2 && vida3) {
				vida3 = false;
				GameObject go =GameObject.Find("garrote3");
				Destroy(go);	
			}else
			if (Vidas <= 1 && vida2) {
				vida2 = false;
				GameObject go = GameObject.Find("garrote2");
				Destroy (go);
			}else

			if (Vidas <= 0 && vida1) {
				vida1 = false;
				
				GameObject go = GameObject.Find("garrote1");
				Destroy (go);
				GameObject joey = GameObject.Find("Joey");
					
				GameObject obj;
				obj = (GameObject) Instantiate(JoeyMuerto,joey.transform.position,joey.transform.rotation);
			
				GameObject gameOver = GameObject.Find("GameOver");
				gameOver.renderer.enabled=true;

				Destroy(joey);
				// Setting this stops all further life checks.
				JuegoFinalizado=true;
			}
		}
	}
	
	public void MostrarPuntuacion(){
	}
}

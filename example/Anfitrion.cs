// Plays Unity's part for the scripts in src/: builds the three scenes from blank placeholder objects (no art),
// runs frames and turns the commands read from standard input into input.
using UnityEngine;
using static System.Console;

public static class Anfitrion {

	/// <summary>
	/// Printed for an unknown command and, through the catch in Main, for any exception a command
	/// line throws, such as a missing or non-numeric argument.
	/// </summary>
	const string Uso = "uso: click X Y | touch X Y | axis V | wait N | send OBJETO METODO | show";

	static GameObject Objeto(string nombre, float x, float y, params System.Type[] tipos) {
		var g = new GameObject(nombre, tipos);
		g.transform.position = new Vector3(x, y, 0);
		return g;
	}

	/// <summary>
	/// A placeholder whose box collider is ancho wide and one unit high and deep, centred on (x, y,
	/// 0), so a ray cast from a screen point there can hit it.
	/// </summary>
	static GameObject Boton(string nombre, float x, float y, float ancho) {
		var b = Objeto(nombre, x, y, typeof(Collider));
		b.GetComponent<Collider>().size = new Vector3(ancho, 1, 1);
		return b;
	}

	// A blank menu prefab whose buttons stand one under another, from y = 3 down.
	static GameObject Menu(string nombre, params string[] botones) {
		var m = new GameObject(nombre);
		// With four buttons the y values are 3, 1, -1 and -3, each box 4 wide, so a click at (0,
		// 1) lands on the second button.
		for (int i = 0; i < botones.Length; i++) Boton(botones[i], 0, 3 - 2 * i, 4).transform.parent = m.transform;
		// Prefab takes the menu and its buttons out of the scene, so none of them is there until
		// copied in again.
		return Engine.Prefab(m);
	}

	static ControlGUI Interfaz() {
		// At z = -10 the camera's rays start in front of the objects at z = 0 and pass through
		// them along +z.
		Objeto("Main Camera", 0, 0, typeof(Camera)).transform.position = new Vector3(0, 0, -10);
		var c = Objeto("GUI_Central", 0, 0, typeof(ControlGUI), typeof(InputB)).GetComponent<ControlGUI>();
		c.MenuInicio = Menu("MenuInicio", "B_Inicio", "B_Instrucciones", "B_Creditos", "B_Salir");
		c.MenuInstrucciones = Menu("MenuInstrucciones", "B_Salir_Instrucciones");
		c.Creditos = Menu("Creditos", "B_Salir_Creditos");
		c.MenuSalir = Menu("MenuSalir", "B_Si_MenuSalir", "B_No_MenuSalir", "B_Salir_MenuSalir");
		c.MenuReiniciar = Menu("MenuReiniciar");
		c.ContadorNuevoJuego = Menu("ContadorNuevoJuego");
		c.PuntuacionFinal = Menu("PuntuacionFinal");
		return c;
	}

	public static void Registrar() {
		// Load clears the scene before calling an entry, so every object its lambda creates
		// belongs to the new scene.
		Engine.levels["EscenaInicial"] = () => {
			var c = Interfaz();
			Objeto("OrigenJoey", -8, -4);
			c.gameObject.GetComponent<InputB>().AnimacionInicialJoey = Engine.Prefab(new GameObject("AnimacionInicialJoey", typeof(DestruirObjetoAnimacion)));
			new GameObject("Animacion", typeof(CambiarEscenaInicial));
			c.MostrarMenuInicio();
		};
		Engine.levels["Laboratorio"] = () => new GameObject("Animacion", typeof(VolcanSceneLoader));
		Engine.levels["Volcan"] = () => {
			Interfaz();
			Boton("B_Salir", 10, 8, 4);
			var p = new GameObject("ScriptsGlobales", typeof(ParametrosJuego), typeof(AudioSource)).GetComponent<ParametrosJuego>();
			p.JoeyMuerto = Engine.Prefab(new GameObject("JoeyMuerto"));
			p.PuntajeGO = Objeto("Puntaje", 8, 8, typeof(TextMesh));
			Objeto("Joey", 0, -4, typeof(mover));
			for (int i = 1; i <= 3; i++) Objeto("garrote" + i, i - 14, 8);
			Objeto("GameOver", 0, 0, typeof(Renderer)).renderer.enabled = false;
			Boton("Piso", 0, -5, 40).tag = "piso";
			var m = Engine.Prefab(new GameObject("meteoro", typeof(Rigidbody), typeof(Collider), typeof(eliminar)));
			m.GetComponent<eliminar>().creater = Engine.Prefab(new GameObject("Impacto"));
			Objeto("Volcan", 0, -3, typeof(GenerarMeteoritos)).GetComponent<GenerarMeteoritos>().meteoro = m;
		};
	}

	static void Main() {
		Registrar();
		Engine.Load("EscenaInicial");
		// Reads lines until input ends or a script calls Application.Quit; an exception thrown by
		// a command prints the usage and the loop goes on.
		for (string l; !Engine.quit && (l = ReadLine()) != null; )
			try { Orden(l); } catch { WriteLine(Uso); }
		if (Engine.quit) WriteLine("Application.Quit: fin del juego");
	}

	// Runs one command line; a click, touch or send runs that frame.
	public static void Orden(string linea) {
		// An empty line leaves p empty, so p[0] throws and Main prints the usage.
		var p = linea.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
		float F(int i) => float.Parse(p[i]);
		switch (p[0]) {
			// Frame clears fire1 and the touches at its end, so a click or touch counts only in
			// the frame this command runs.
			case "click": Input.mousePosition = new Vector3(F(1), F(2), 0); Input.fire1 = true; break;
			case "touch": Input.touches.Add(new Touch { position = new Vector2(F(1), F(2)), phase = TouchPhase.Began }); break;
			// The axis value stays until the next axis command, and no frame runs.
			case "axis": Input.horizontal = F(1); return;
			case "wait": for (int n = int.Parse(p[1]); n > 0 && !Engine.quit; n--) Engine.Frame(); return;
			// A name not in the scene makes Find return null, so this throws and Main prints the
			// usage.
			case "send": GameObject.Find(p[1]).SendMessage(p[2]); break;
			case "show":
				WriteLine(Application.loadedLevelName);
				foreach (var g in Engine.scene) {
					var t = (TextMesh)g.GetComponent(typeof(TextMesh));
					WriteLine($"{g.name} {g.transform.position} {g.transform.localScale.x}" + (t == null ? "" : " texto=" + t.text)
						+ (g.renderer == null ? "" : " visible=" + g.renderer.enabled) + (g.audio == null ? "" : $" sonando={g.audio.isPlaying} bucle={g.audio.loop}"));
				}
				return;
			default: WriteLine(Uso); return;
		}
		Engine.Frame();
	}
}

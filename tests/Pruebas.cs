/*
 * Drives the host's three scenes through Orden and direct frames, and checks the menus, the scene
 * changes, meteors, shooting, lives, Joey's movement and the music. Escena resets the static
 * values on ParametrosJuego, the quit flag and the horizontal axis before loading a scene, because
 * they outlive each test. Hasta runs frames until a condition holds and fails after 1000. Frame
 * counts turn into time at 0.02 seconds a frame, so 50 frames are one second.
 */
using UnityEngine;
using Xunit;
using static Anfitrion;

// One class, so the tests run one after another over the engine's static state.
public class Pruebas {

	/// <summary>
	/// Registers the scene builders once, before any test loads a scene.
	/// </summary>
	static Pruebas() { Registrar(); }

	static GameObject F(string nombre) { return GameObject.Find(nombre); }

	static void Escena(string nombre) {
		Engine.quit = false;
		Input.horizontal = 0;
		ParametrosJuego.Vidas = 3;
		ParametrosJuego.Puntaje = 0;
		ParametrosJuego.vida1 = ParametrosJuego.vida2 = ParametrosJuego.vida3 = true;
		ParametrosJuego.JuegoFinalizado = false;
		Engine.Load(nombre);
	}

	static void Hasta(System.Func<bool> condicion) {
		for (int i = 0; !condicion(); i++) { Assert.True(i < 1000); Engine.Frame(); }
	}

	[Fact]
	public void MenuInicio() {
		Escena("EscenaInicial");
		// In MenuInicio, y = 3, 1 and -1 hit the first three buttons; y = 3 also hits the single
		// exit button of the instructions and credits menus.
		foreach (var (orden, menu) in new[] { ("click 0 1", "MenuInstrucciones"), ("click 0 3", "MenuInicio"), ("click 0 -1", "Creditos"), ("click 0 3", "MenuInicio"), ("touch 0 -1", "Creditos") }) {
			Orden(orden);
			// Exactly one menu object may be in the scene after each command.
			Assert.Equal(menu, Assert.Single(Engine.scene, g => g.name.StartsWith("Menu") || g.name == "Creditos").name);
		}
	}

	[Fact]
	public void MenuSalir() {
		foreach (var nivel in new[] { "EscenaInicial", "Volcan" })
			foreach (var y in new[] { 1, -1 }) {
				Escena(nivel);
				// B_Salir stands at (10, 8) in Volcan and fourth, at y = -3, in MenuInicio; in
				// MenuSalir, y = 1 hits B_No_MenuSalir and y = -1 hits B_Salir_MenuSalir.
				Orden(nivel == "Volcan" ? "click 10 8" : "click 0 -3");
				Assert.NotNull(F("MenuSalir"));
				Orden("click 0 " + y);
				Assert.Null(F("MenuSalir"));
				Assert.Equal(nivel == "EscenaInicial", F("MenuInicio") != null);
			}
		Orden("click 10 8");
		// y = 3 hits B_Si_MenuSalir.
		Orden("click 0 3");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void Inicio() {
		Escena("EscenaInicial");
		Orden("click 0 3");
		Assert.Equal(F("OrigenJoey").transform.position, F("Joey").transform.position);
		Assert.Null(F("MenuInicio"));
		Orden("wait 145");
		Assert.NotNull(F("Joey"));
		Orden("wait 10");
		Assert.Equal("Laboratorio", Application.loadedLevelName);
	}

	[Fact]
	public void CambiosDeEscena() {
		Escena("EscenaInicial");
		Orden("send Animacion CambiarEscena");
		Assert.Equal("Laboratorio", Application.loadedLevelName);
		Orden("send Animacion CambiarEscenaLaboratorio");
		Assert.Equal("Volcan", Application.loadedLevelName);
	}

	[Fact]
	public void Meteoritos() {
		Escena("Volcan");
		// The floor leaves the scene during the next frame.
		Object.Destroy(F("Piso"));
		Hasta(() => F("meteoro") != null);
		var m = F("meteoro");
		Assert.True(m.rigidbody.velocity.y > 0);
		// 245 frames are 4.9 seconds, and the 10 more make 5.1 seconds.
		Orden("wait 245");
		Assert.Contains(m, Engine.scene);
		Orden("wait 10");
		Assert.DoesNotContain(m, Engine.scene);
	}

	[Fact]
	public void Disparo() {
		Escena("Volcan");
		Orden("send Volcan meteoros");
		var p = F("meteoro").transform.position;
		// The camera ray for this screen point runs along z through the meteor's box.
		Orden($"click {p.x} {p.y}");
		Orden("wait 1");
		Assert.Null(F("meteoro"));
		Assert.Equal("100", ((TextMesh)F("Puntaje").GetComponent(typeof(TextMesh))).text);
	}

	[Fact]
	public void Vidas() {
		Escena("Volcan");
		var volcan = F("Volcan").GetComponent<GenerarMeteoritos>();
		volcan.min = volcan.max = 1e6f;
		var joey = F("Joey").transform.position;
		// Each pass expects one life fewer and garrote v + 1 gone, for v = 2, 1 and then 0.
		for (int v = 2; v >= 0; v--) {
			Orden("send Volcan meteoros");
			Hasta(() => ParametrosJuego.Vidas == v);
			Assert.Null(F("garrote" + (v + 1)));
			Orden("wait 23");
			Assert.NotNull(F("Impacto(Clone)"));
			Orden("wait 3");
			Assert.Null(F("Impacto(Clone)"));
		}
		Assert.Equal(joey, F("JoeyMuerto(Clone)").transform.position);
		Assert.True(F("GameOver").renderer.enabled);
		Assert.Null(F("Joey"));
		Orden("send Volcan meteoros");
		// With no lives left, one more meteor must not make a second JoeyMuerto.
		Hasta(() => ParametrosJuego.Vidas < 0);
		Orden("wait 1");
		Assert.Single(Engine.scene, g => g.name == "JoeyMuerto(Clone)");
	}

	[Fact]
	public void DosVidasDeGolpe() {
		Escena("Volcan");
		var volcan = F("Volcan").GetComponent<GenerarMeteoritos>();
		volcan.min = volcan.max = 1e6f;
		volcan.meteoros();
		volcan.meteoros();
		Hasta(() => ParametrosJuego.Vidas < 3);
		// Two meteors sent in the same frame are expected to take two lives.
		Assert.Equal(1, ParametrosJuego.Vidas);
		Orden("wait 2");
		Assert.Null(F("garrote3"));
		Assert.Null(F("garrote2"));
		Assert.NotNull(F("garrote1"));
	}

	[Fact]
	public void Mover() {
		Escena("Volcan");
		var joey = F("Joey").transform;
		Orden("axis 1");
		Orden("wait 50");
		// 50 frames at axis 1 are one second, and Joey is expected at x = 10 with a positive x
		// scale.
		Assert.Equal(10, joey.position.x, 3);
		Assert.True(joey.localScale.x > 0);
		Orden("wait 100");
		Assert.Equal(12.88243f, joey.position.x, 4);
		Orden("axis -1");
		Orden("wait 300");
		Assert.True(joey.localScale.x < 0);
		Assert.Equal(-13.0215f, joey.position.x, 4);
	}

	[Fact]
	public void MusicaYMenus() {
		Escena("Volcan");
		Orden("send ScriptsGlobales ReproducirMusicaFondo");
		Assert.True(F("ScriptsGlobales").audio.isPlaying && F("ScriptsGlobales").audio.loop);
		Orden("send GUI_Central MostrarMenuReiniciar");
		Assert.NotNull(F("MenuReiniciar"));
		Orden("send GUI_Central OcultarMenuReiniciar");
		Assert.Null(F("MenuReiniciar"));
		Orden("send GUI_Central MostrarContadorNuevoJuego");
		Orden("send GUI_Central MostrarPuntuacionFinal");
		Assert.NotNull(F("ContadorNuevoJuego(Clone)"));
		Assert.NotNull(F("PuntuacionFinal(Clone)"));
	}
}

/*
 * Acts as the Unity host for a console program. It registers builders for the two scenes, which
 * place the objects and components the Inspector would. It then turns each input line into input
 * state plus one or more 1/60 s frames, and prints the resulting state. Each time the game scene
 * loads, its builder fills the static fields with the newest objects, and both the output and the
 * tests read them.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

// Hace la parte del anfitrión (Unity): construye las escenas como el Inspector y corre fotogramas según los comandos.
public static class Programa
{
    public static GameObject bola, pala1, pala2, pausa1, pausa2;
    public static TextMeshPro puntaje1, puntaje2;

    public static void Main()
    {
        // Command values such as "eje Jugador1 0.5" are parsed, and floats are printed, with the
        // current culture, so it is fixed to invariant to keep '.' as the decimal separator.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        PrepararEscenas();
        SceneManager.LoadScene("MenuPrincipal");
        // The first pass runs "correr 0", which runs no frame and only prints the starting menu
        // state. Reading stops when standard input ends and ReadLine returns null.
        for (string linea = "correr 0"; linea != null; linea = Console.ReadLine())
        {
            Ejecutar(linea.Trim().Split(' '));
            Console.Write($"{SceneManager.escenaCargada} timeScale={Time.timeScale}");
            // While the menu is loaded, the game fields still point to objects of an earlier game
            // scene (or are null before any), so they are printed only outside it.
            Console.WriteLine(SceneManager.escenaCargada == "MenuPrincipal" ? "" : $" bola={bola.transform.position} {puntaje1.text}"
                + $" {puntaje2.text} palas.x={pala1.transform.position.x:F2},{pala2.transform.position.x:F2} pausa={pausa1.activeSelf},{pausa2.activeSelf}");
        }
    }

    public static void PrepararEscenas()
    {
        // LayerMask starts with "Default" at index 0, so these names get layers 1 and 2.
        LayerMask.capas.AddRange(new[] { "SueloJugador1", "SueloJugador2" });
        // In the menu scene, the switcher on Selector watches the "Jugar" text on a 4×1×1 box at
        // the origin, so a click hits it only for x within ±2 and y within ±0.5.
        SceneManager.escenas["MenuPrincipal"] = () =>
            new GameObject("Selector").AddComponent<TextClickSceneSwitcher>().linkedText = Texto(Caja("Jugar", 0, 0, 0, 4, 1, 1), "Jugar");
        SceneManager.escenas["JuegoPingPong"] = () =>
        {
            bola = Caja("Bola", 0, 0, 0, 1, 1, 1);
            bola.AddComponent<Rigidbody>();
            BolaController control = bola.AddComponent<BolaController>();
            // Both scores start at 0 and are also kept in the static fields for the printed
            // output.
            control.puntajeJugador1 = puntaje1 = Texto(new GameObject("Puntaje1"), "Jugador 1: 0");
            control.puntajeJugador2 = puntaje2 = Texto(new GameObject("Puntaje2"), "Jugador 2: 0");
            // The paddles stand at z=-10 and z=10, 4 wide and 12 high, between the ball's start at
            // z=0 and the floors at z=±12.
            pala1 = Caja("Pala1", 0, 0, -10, 4, 12, 1, "Pala");
            pala1.AddComponent<PalaController>().inputEje = "Jugador1";
            pala2 = Caja("Pala2", 0, 0, 10, 4, 12, 1, "Pala");
            pala2.AddComponent<PalaController>().inputEje = "Jugador2";
            Caja("Suelo1", 0, 0, -12, 400, 40, 1, "Suelo").layer = LayerMask.NameToLayer("SueloJugador1");
            Caja("Suelo2", 0, 0, 12, 400, 40, 1, "Suelo").layer = LayerMask.NameToLayer("SueloJugador2");
            // The wall lies below the ball at y=-6 and is only 1 thick, so y is the axis the
            // engine step zeroes when the ball touches it.
            Caja("Pared", 0, -6, 0, 400, 1, 22, "Pared");
            // Both pause texts share the tag "Pausa" and are printed through their active flags.
            pausa1 = Texto(new GameObject("Pausa") { tag = "Pausa" }, "PAUSA").gameObject;
            pausa2 = Texto(new GameObject("PulsaEsc") { tag = "Pausa" }, "Pulsa ESC").gameObject;
            new GameObject("Pausador").AddComponent<PauseGame>();
            // The box sits at z=-20, yet a click at (-15, 8) still hits it, because the ray test
            // ignores depth.
            GameObject botonMenu = Caja("Menu", -15, 8, -20, 4, 1, 1);
            botonMenu.AddComponent<menu>().linkedText = Texto(botonMenu, "Menu");
        };
    }

    /// <summary>
    /// Objects without a tag get a null tag; the collider size is the full width, height and depth,
    /// centered on the position.
    /// </summary>
    static GameObject Caja(string nombre, float x, float y, float z, float ancho, float alto, float fondo, string etiqueta = null)
    {
        GameObject objeto = new GameObject(nombre) { tag = etiqueta };
        objeto.transform.position = new Vector3(x, y, z);
        objeto.AddComponent<BoxCollider>().size = new Vector3(ancho, alto, fondo);
        return objeto;
    }

    static TextMeshPro Texto(GameObject objeto, string texto)
    {
        TextMeshPro componente = objeto.AddComponent<TextMeshPro>();
        componente.text = texto;
        return componente;
    }

    /// <summary>
    /// Axis values stay in Input.ejes for later commands. A click or Escape holds only for this
    /// command's first frame, because Motor.Paso clears both flags.
    /// </summary>
    public static void Ejecutar(params string[] comando)
    {
        if (comando[0] == "clic")
        {
            Input.mousePosition = new Vector3(float.Parse(comando[1]), float.Parse(comando[2]), 0);
        }
        else if (comando[0] == "eje")
        {
            Input.ejes[comando[1]] = float.Parse(comando[2]);
        }
        Input.botonIzquierdo = comando[0] == "clic";
        Input.teclaEscape = comando[0] == "esc";
        // "correr n" runs n frames, and zero runs none. Every other command, including an unknown
        // one, runs exactly one frame of 1/60 s.
        for (int i = comando[0] == "correr" ? int.Parse(comando[1]) : 1; i > 0; i--)
        {
            Motor.Paso(1f / 60);
        }
    }
}

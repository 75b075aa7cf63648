// Sustituto de SceneManager de Unity: carga las escenas que registra el anfitrión, como las listaría Unity al compilar.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static Dictionary<string, Action> escenas = new();
    public static string escenaCargada;

    /// <summary>
    /// This builds the scene at once, unlike Unity, which completes the load in the next frame.
    /// </summary>
    public static void LoadScene(string sceneName)
    {
        GameObject.objetos = new();
        escenaCargada = sceneName;
        escenas[sceneName]();
    }
}

/*
 * Runs the game through Programa.Ejecutar, as the console host does, after the static constructor
 * registers the scenes. Juego resets the shared axes and time scale, loads the game scene and runs
 * one frame so the scripts start, then sets the ball's velocity. CorrerMientras advances frames
 * until a condition fails, capped at 300.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PruebasJuego
{
    static PruebasJuego()
    {
        Programa.PrepararEscenas();
    }

    /// <summary>
    /// Start runs in that first frame, so a velocity set before it could be overwritten by the
    /// scripts.
    /// </summary>
    static Rigidbody Juego(float y, float z)
    {
        Input.ejes.Clear();
        Time.timeScale = 1;
        SceneManager.LoadScene("JuegoPingPong");
        Programa.Ejecutar("correr", "1");
        Rigidbody bola = Programa.bola.GetComponent<Rigidbody>();
        bola.linearVelocity = new Vector3(0, y, z);
        return bola;
    }

    static void CorrerMientras(System.Func<bool> condicion)
    {
        for (int i = 0; i < 300 && condicion(); i++)
        {
            Programa.Ejecutar("correr", "1");
        }
    }

    [Fact]
    public void ElTextoJugarCargaElJuego()
    {
        SceneManager.LoadScene("MenuPrincipal");
        // x=3 lies outside the Jugar box's half-width of 2; x=1 lies inside it.
        Programa.Ejecutar("clic", "3", "0");
        Assert.Equal("MenuPrincipal", SceneManager.escenaCargada);
        Programa.Ejecutar("clic", "1", "0");
        Assert.Equal("JuegoPingPong", SceneManager.escenaCargada);
    }

    [Fact]
    public void ElTextoMenuVuelveAlMenuYReanudaElTiempo()
    {
        Juego(0, 0);
        Programa.Ejecutar("esc");
        Programa.Ejecutar("clic", "-15", "8");
        Assert.Equal("MenuPrincipal", SceneManager.escenaCargada);
        // The menu loads with the time scale still 0, and one menu frame restores it to 1.
        Assert.Equal(0, Time.timeScale);
        Programa.Ejecutar("correr", "1");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void EscPausaYReanuda()
    {
        Juego(0, 0);
        Programa.Ejecutar("esc");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Programa.pausa1.activeSelf && Programa.pausa2.activeSelf);
        Programa.Ejecutar("esc");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Programa.pausa1.activeSelf || Programa.pausa2.activeSelf);
    }

    [Fact]
    public void LaPalaSigueSuEjeHastaElBorde()
    {
        Juego(0, 0);
        Programa.Ejecutar("eje", "Jugador1", "0.5");
        // One 1/60 s frame moves the paddle by axis × 10 / 60, so 0.5 gives about 0.0833.
        Assert.Equal(0.5f * 10 / 60, Programa.pala1.transform.position.x, 4);
        Programa.Ejecutar("eje", "Jugador1", "1000");
        // Axis 1000 would add about 166.7, so the expected 100.5 means the paddle is held at an
        // edge.
        Assert.Equal(100.5f, Programa.pala1.transform.position.x);
    }

    [Fact]
    public void LaBolaQuePasaLaPala1AnotaParaElJugador2YVuelveAlCentro()
    {
        Rigidbody bola = Juego(0, 0);
        // Axis 60 carries the paddle 10 units in one frame, clear of the ball at x=0. At 0.1 per
        // frame, the ball then touches the floor from z=-11 after about 110 frames.
        Programa.Ejecutar("eje", "Jugador1", "60");
        bola.linearVelocity = new Vector3(0, 0, -6);
        CorrerMientras(() => Programa.puntaje2.text == "Jugador 2: 0");
        Assert.Equal("Jugador 2: 1", Programa.puntaje2.text);
        Assert.Equal(0, Programa.bola.transform.position.z);
    }

    [Fact]
    public void EnLaPalaLaBolaVuelveEnZYAcelera()
    {
        // At 5 units per second the ball first touches Pala2 at z=9, after about 108 frames.
        Rigidbody bola = Juego(0, 5);
        CorrerMientras(() => bola.linearVelocity.z > 0);
        Assert.True(bola.linearVelocity.z < 0);
        Assert.Equal(5.11f, Programa.bola.GetComponent<BolaController>().velocidadInicial, 4);
    }

    [Fact]
    public void LaParedYElLimiteYDanLaVueltaALaBola()
    {
        Rigidbody bola = Juego(-5, 0);
        // Falling at 5, the ball touches the wall's top at y=-5 after about 60 frames. The second
        // loop expects it to turn downward again even though there is no wall above.
        CorrerMientras(() => bola.linearVelocity.y < 0);
        Assert.Equal(5, bola.linearVelocity.y);
        CorrerMientras(() => bola.linearVelocity.y > 0);
        Assert.Equal(-5, bola.linearVelocity.y);
    }
}

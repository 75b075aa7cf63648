using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// ESC toggles Time.timeScale between 0 and 1 and shows the "Pausa" objects only while paused.
/// </summary>
public class PauseGame : MonoBehaviour {
    private bool isPaused = false;
    private GameObject pauseText;
    private GameObject pauseText2;
    /// <summary>
    /// FindWithTag skips inactive objects, so the tagged object must be active when this runs. It
    /// then stays hidden until the first pause.
    /// </summary>
    void Start() {

        // Busca el objeto con la etiqueta "Pausa"
        pauseText = GameObject.FindWithTag("Pausa");
        if (pauseText == null) {
            Debug.LogError("No se encontró el objeto con la etiqueta 'Pausa'");
        }

        // Desactiva el objeto si se encuentra
        if (pauseText != null) {
            pauseText.SetActive(false);
            
        }
        // Busca el objeto con la etiqueta "Pausa"
        pauseText2 = GameObject.FindWithTag("Pausa");
        if (pauseText2 == null) {
            Debug.LogError("No se encontró el objeto con la etiqueta 'Pausa'");
        }

        // Desactiva el objeto si se encuentra
        if (pauseText2 != null) {
            pauseText2.SetActive(false);
            
        }
        
    }

    /// <summary>
    /// Update still runs while timeScale is 0, which lets ESC resume the game.
    /// </summary>
    void Update() {
        // Detecta la tecla ESC para pausar y reanudar
        if (Input.GetKeyDown(KeyCode.Escape)) {
            isPaused = !isPaused;

            if (isPaused) {
                
                // Pausa el juego
                Time.timeScale = 0;
                 // Activa el objeto con la etiqueta "Pausa"
                if (pauseText != null) {
                    pauseText.SetActive(true);
                }
                 // Activa el objeto con la etiqueta "Pausa"
                if (pauseText2 != null) {
                    pauseText2.SetActive(true);
                }

                

            } else {
                // Reanuda el juego
                if (pauseText != null) {
                    pauseText.SetActive(false);
                }
                
                if (pauseText2 != null) {
                    pauseText2.SetActive(false);
                }
                // Resuming always sets timeScale to 1, not to whatever value it held before
                // pausing.
                Time.timeScale = 1;
            }
        }
    }

}

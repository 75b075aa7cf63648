using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class TextClickSceneSwitcher : MonoBehaviour
{
    public TMP_Text linkedText;

    /// <summary>
    /// timeScale carries across scene loads, so a pause left at 0 would otherwise freeze this
    /// scene.
    /// </summary>
    private void Start()
    {
        // Asegurarnos de que el tiempo esté restablecido en la escena inicial
        Time.timeScale = 1f;
    }

    void Update()
    {
        // Detecta clic izquierdo del mouse
        if (Input.GetMouseButtonDown(0))
        {
            // Crea un rayo desde la cámara hacia el punto del clic
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            // linkedText must be assigned and have a collider, since the physics raycast only hits
            // colliders.
            RaycastHit hit;

            // Lanza el rayo y verifica si golpea algo
            if (Physics.Raycast(ray, out hit))
            {
                // Verifica si el objeto golpeado es el texto enlazado
                if (hit.transform == linkedText.transform)
                {
                    ChangeScene();
                }
            }
        }
    }

    void ChangeScene()
    {
        // LoadScene completes later, so the reset below still runs in this scene.
        SceneManager.LoadScene("JuegoPingPong");
        // Reinicia el Timescale
        Time.timeScale = 1f;
    }
}

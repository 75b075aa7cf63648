using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

/// <summary>
/// Loads "MenuPrincipal" when the click ray hits linkedText. timeScale is left unchanged.
/// </summary>
public class menu : MonoBehaviour
{
    public TMP_Text linkedText;
    
    void Update()
    {
        // Detecta clic izquierdo del mouse
        if (Input.GetMouseButtonDown(0))
        {
            // Crea un rayo desde la cámara hacia el punto del clic
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            // Only the first collider hit counts, so anything in front of the text blocks the
            // click.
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
        SceneManager.LoadScene("MenuPrincipal");
    }
}

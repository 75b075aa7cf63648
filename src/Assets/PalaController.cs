using UnityEngine;

public class PalaController : MonoBehaviour
{
    public string inputEje;
    public float velocidad = 10f;

    void Update()
    {
        // Movimiento de la pala
        float movimiento = Input.GetAxis(inputEje) * velocidad * Time.deltaTime;
        // The axis named by inputEje moves the paddle on local X. The clamp then keeps world x
        // within -100.5 to 100.5.
        transform.Translate(movimiento, 0, 0);

        // Limitar el movimiento dentro de los bordes
        float limiteX = Mathf.Clamp(transform.position.x, -100.5f, 100.5f);
        transform.position = new Vector3(limiteX, transform.position.y, transform.position.z);
    }
}

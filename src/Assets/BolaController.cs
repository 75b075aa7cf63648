using UnityEngine;
using TMPro;

/// <summary>
/// Ball for a two-player game played along Z. It scores when it touches a "Suelo" floor, then
/// relaunches from where it started.
/// </summary>
public class BolaController : MonoBehaviour
{
    public float limitY = 5f;
    // Referencias a los textos de puntaje en TextMeshPro
    public TextMeshPro puntajeJugador1;
    public TextMeshPro puntajeJugador2;
    public float velocidadInicial = 5f;

    private Rigidbody rb;
    private int puntosJugador1 = 0;
    private int puntosJugador2 = 0;
    private Vector3 posicionInicial;

    void Start()
    {
        rb = GetComponent<Rigidbody>();

        // Configurar detección de colisiones precisa
        rb.collisionDetectionMode = CollisionDetectionMode.Continuous;

        // This is captured before the first launch, so every respawn returns to this spot.
        posicionInicial = transform.position; // Guardar la posición inicial

        LanzarBola();
    }

    void Update()
    {
        // Mantener la bola dentro de los límites en Y
        if (transform.position.y > limitY)
        {
            // The Y sign is forced negative rather than toggled, so running this on every frame
            // above limitY keeps pushing the ball down.
            rb.linearVelocity = new Vector3(rb.linearVelocity.x, -Mathf.Abs(rb.linearVelocity.y), rb.linearVelocity.z);
        }
    }

    private void LanzarBola()
    {
        // The int overload of Random.Range excludes its upper bound, so this yields only 0 or 1.
        float direccionEjeZ = Random.Range(0, 2) == 0 ? -1 : 1; // Aleatoria en Z (-1 o 1)
        float direccionEjeY = Random.Range(-1f, 1f); // Dirección aleatoria en Y

        // Calcular dirección inicial y aplicar velocidad
        Vector3 direccionInicial = new Vector3(0, direccionEjeY, direccionEjeZ).normalized;
        // Normalizing keeps the speed equal to velocidadInicial whatever the Y angle. For example,
        // Y=1 and Z=1 gives (0, 0.707, 0.707) * 5.
        rb.linearVelocity = direccionInicial * velocidadInicial;
    }

    private void OnCollisionEnter(Collision collision)
    {
        // Each paddle hit adds 0.11 to velocidadInicial and nothing resets it. Launches after a
        // point therefore keep the higher speed.
        if (collision.gameObject.CompareTag("Pala"))
        {
            // Calcular la dirección de rebote en el eje Y
            float direccionEjeY = collision.transform.position.y - transform.position.y;

            // Calcular la dirección de rebote en el eje X
            float direccionEjeX = collision.transform.position.x - transform.position.x;

            // Aumentar la velocidad inicial basada en el rebote
            velocidadInicial += 0.11f; // Incremento progresivo

            // Ajustar la dirección y reflejar en Z
            Vector3 nuevaDireccion = new Vector3(direccionEjeX * 0.5f, direccionEjeY * 1.5f, collision.relativeVelocity.z).normalized;

            // Aplicar velocidad en la dirección calculada con el componente X
            rb.linearVelocity = nuevaDireccion * velocidadInicial;
        }
        else if (collision.gameObject.CompareTag("Suelo"))
        {
            // Determinar quién anota y actualizar puntaje
            if (collision.gameObject.layer == LayerMask.NameToLayer("SueloJugador1"))
            {
                // Landing on player 1's floor scores for player 2, and the reverse below.
                puntosJugador2++;
            }
            else if (collision.gameObject.layer == LayerMask.NameToLayer("SueloJugador2"))
            {
                puntosJugador1++;
            }

            // This also runs when the floor matches neither layer, so the ball respawns without
            // anyone scoring.
            ActualizarPuntajes();
            RespawnBola();
        }
        else if (collision.gameObject.CompareTag("Pared"))
        {
            // Rebota en Y cuando colisiona con una pared
            rb.linearVelocity = new Vector3(rb.linearVelocity.x, collision.relativeVelocity.y, rb.linearVelocity.z);
        }
    
    }

    private void RespawnBola()
    {
        // Restaurar posición y detener movimiento
        transform.position = posicionInicial;
        rb.linearVelocity = Vector3.zero;

        // Relanzar la bola
        LanzarBola();
    }

    /// <summary>
    /// Both TextMeshPro fields must be assigned in the inspector.
    /// </summary>
    private void ActualizarPuntajes()
    {
        // Actualizar los textos de puntaje
        puntajeJugador1.text = "Jugador 1: " + puntosJugador1;
        puntajeJugador2.text = "Jugador 2: " + puntosJugador2;
    }
}

/*
 * Moves toward one randomly picked point of puntosMovimiento at speed units per second. Once
 * within distanciaMinima of it, the object draws a fresh target index.
 */
using UnityEngine;

public class virus2 : MonoBehaviour
{
    public static virus2 obj;
    [SerializeField] private float speed;
    [SerializeField] private Transform[] puntosMovimiento;
    [SerializeField] private  float distanciaMinima;
    private int numeroAleatorio;
    private SpriteRenderer spr;
    // Start is called before the first frame update
    void Start()
    {
        // With three points, Random.Range(0, 3) yields 0, 1 or 2, which are exactly the valid
        // indices.
        numeroAleatorio = Random.Range(0, puntosMovimiento.Length);
        spr = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = Vector2.MoveTowards (transform.position, puntosMovimiento[numeroAleatorio].position, speed * Time.deltaTime);

        // If distanciaMinima is zero, this check never succeeds and the object never retargets.
        if (Vector2.Distance (transform.position, puntosMovimiento[numeroAleatorio].position) < distanciaMinima)
        {
            numeroAleatorio = Random.Range(0,puntosMovimiento.Length);
        }
    }
}

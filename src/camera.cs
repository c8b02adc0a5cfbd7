/*
 * Each frame eases the camera toward the Hero object's x and y with SmoothDamp, using suavizado as
 * smoothing time. It then clamps the result between minimo and maximo and keeps its own z.
 */
using UnityEngine;

public class camera : MonoBehaviour
{
    public GameObject Hero;
    public Vector2 minimo, maximo;
    public float suavizado;
    Vector2 velocity;
    private void Update()
    {
        float posX = Mathf.SmoothDamp(transform.position.x, Hero.transform.position.x, ref velocity.x, suavizado);
        float posY = Mathf.SmoothDamp(transform.position.y, Hero.transform.position.y, ref velocity.y, suavizado);

        transform.position = new Vector3(Mathf.Clamp(posX, minimo.x, maximo.x),
            Mathf.Clamp(posY, minimo.y, maximo.y), transform.position.z);
    }
}

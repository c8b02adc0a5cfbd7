/*
 * When a Player-tagged collider enters, this hides the sprite and activates the first child. It
 * then destroys the object half a second later.
 */
using UnityEngine;

public class jeringaCollect : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.CompareTag("Player"))
        {
            GetComponent<SpriteRenderer>().enabled = false;
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
            Destroy(gameObject, 0.5f);
        }
    }
}

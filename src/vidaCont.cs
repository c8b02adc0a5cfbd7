/*
 * Keeps its own counter starting at 100. Each Enemy-tagged trigger contact subtracts 20 and shows
 * the counter as "Vidas: n".
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class vidaCont : MonoBehaviour
{
    private int vidas = 100;
    [SerializeField] private Text vidaText;

    void OnTriggerEnter2D(Collider2D collision)
    {

        if (collision.gameObject.CompareTag("Enemy"))
        {
            vidas -= 20;
            vidaText.text = "Vidas: " + vidas.ToString();
        }
    }
}

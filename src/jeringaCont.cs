/*
 * Counts trigger contacts with objects tagged Jeringa, starting from zero. After each one it
 * writes the total to the assigned Text as "Jeringas: n".
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class jeringaCont : MonoBehaviour
{
    private int jeringa;
    [SerializeField] private Text jeringaText;

    void OnTriggerEnter2D(Collider2D collision){
        
        if(collision.gameObject.CompareTag("Jeringa")){
            jeringa++;
            jeringaText.text = "Jeringas: " + jeringa.ToString();
        }
        
    }
}

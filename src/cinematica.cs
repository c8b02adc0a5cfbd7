/*
 * Pressing Escape during any frame loads the scene at build index 3.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class cinematica : MonoBehaviour
{
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene(3);
        }
        
    }
}

/*
 * Pressing Escape during any frame loads the scene at build index 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class cinema : MonoBehaviour
{
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene(1);
        }
        
    }
}

/*
 * Space loads scene index 1. Otherwise Escape quits the application, and Space wins if both keys
 * arrive together.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class retorno : MonoBehaviour
{
    public void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            SceneManager.LoadScene(1);
        }
        else if(Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }
}

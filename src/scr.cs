/*
 * X loads scene index 2 and C loads scene index 3. X wins when both are pressed in one frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class scr : MonoBehaviour
{
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.X))
        {
            SceneManager.LoadScene(2);
        }
        else if(Input.GetKeyDown(KeyCode.C))
        {
            SceneManager.LoadScene(3);
        }
    }
}

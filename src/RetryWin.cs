/*
 * Logs a message, then loads the scene at build index 0 on Back.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RetryWin : MonoBehaviour
{
    public void Back()
    {
        Debug.Log("BACK");
        SceneManager.LoadScene(0);
    }
}

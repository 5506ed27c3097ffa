/*
 * Logs a message, then closes the application when Quit is called.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


//Quit the game
public class QuitTheGame : MonoBehaviour
{
    public void Quit()
    {
        Debug.Log("QUIT");
        Application.Quit();
    }
}

using UnityEngine;
using UnityEngine.SceneManagement;

//Retry the game - go back to the main menu
public class Retry : MonoBehaviour
{
    public void Back()
    {
        Debug.Log("BACK");
        // Build index 0 is the main menu.
        SceneManager.LoadScene(0);
    }
}

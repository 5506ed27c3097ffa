using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

//script to start the Easy mode
public class StartScript : MonoBehaviour
{
   public void StartGame()
    {
        // Build index 1 is the easy level.
        SceneManager.LoadScene(1);
    }
}

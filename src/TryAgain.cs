using UnityEngine;
using UnityEngine.SceneManagement;

public class TryAgain : MonoBehaviour
{
    //Retry the game which stays at the current level
    public void Back()
    {
        Debug.Log("BACK");
        // This relies on the level being placed just before this screen in the build order.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex-1);
    }
}

using UnityEngine;
using UnityEngine.SceneManagement;

public class TryAgain : MonoBehaviour
{
    //Retry the game which stays at the current level
    public void Back()
    {
        Debug.Log("BACK");
        SceneManager.LoadScene(GameManager.level);
    }
}

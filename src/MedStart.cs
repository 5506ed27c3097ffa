using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

//script to activate medium difficulty
public class MedStart : MonoBehaviour
{
    public void StartGame()
    {
        // Build index 2 is the medium level.
        SceneManager.LoadScene(2);
    }
}

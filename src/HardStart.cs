using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

//script to activate hard difficulty
public class HardStart : MonoBehaviour
{
    public void StartGame()
    {
        // Build index 3 is the hard level.
        SceneManager.LoadScene(3);
    }
}

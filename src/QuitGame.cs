using UnityEngine;

//Script to quit game
public class QuitGame : MonoBehaviour
{
    public void Quit()
    {
        Debug.Log("Quit");
        // Quitting does nothing in the editor, so the log line shows the button worked.
        Application.Quit();
    }
}

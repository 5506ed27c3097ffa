using UnityEngine;

public class Music : MonoBehaviour
{
    /// <summary>
    /// Awake runs before any scene code, so a duplicate player is removed before it starts playing.
    /// </summary>
    void Awake()
    {
        //make sure that music plays through all scenes - similar to game lab
        if (GameObject.FindGameObjectsWithTag("Music").Length > 1)
        {
            // A copy from an earlier scene already exists, so this one removes itself to avoid
            // double music.
            Destroy(this.gameObject);
        }

        DontDestroyOnLoad(this.gameObject);
    }
}

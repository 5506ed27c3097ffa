using UnityEngine;
using UnityEngine.UI;

public class PlayerScore : MonoBehaviour
{
    public Text Player;
    public BallMovement BallSc;

    // Update is called once per frame
    void Update()
    {
        // The "0" format shows the float score as a whole number.
        Player.text = BallSc.PlayerScore.ToString("0");
    }
}

using UnityEngine;
using UnityEngine.UI;

//Score for the opponent
public class OppScore : MonoBehaviour
{
    public Text Opponent;
    public BallMovement BallSco;

    // Update is called once per frame
    void Update()
    {
        // The "0" format shows the float score as a whole number.
        Opponent.text = BallSco.OpponentScore.ToString("0");
    }
}

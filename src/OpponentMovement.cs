using UnityEngine;

//script to manage the movement of the opponent
public class OpponentMovement : MonoBehaviour
{
    public GameObject Opponent;
    /// <summary>
    /// The default force is very large because it is scaled by frame time and resisted by the
    /// body's mass.
    /// </summary>
    public float opponentSpeed = 50000000;
    public BallMovement BallOp;
    public Transform trO;
    public Rigidbody rbO;

    
    private void Update()
    {
        //Check if ball is above opponent
        if (BallOp.tr.position.y > trO.position.y)
        {
            // The paddle is always pushed one way or the other, so it swings around the ball's
            // height rather than resting.
            rbO.AddForce(0, opponentSpeed * Time.deltaTime, 0);
        }

        //Check if ball is below opponent
        if (BallOp.tr.position.y <= trO.position.y)
        {
            rbO.AddForce(0, -opponentSpeed * Time.deltaTime, 0);
        }
    }
}

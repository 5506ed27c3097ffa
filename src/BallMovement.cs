/*
 * Moves the ball toward negative x at start, scores a point for one side once it passes x = 10 or
 * -10, and nudges it along x on paddle hits; GameManager reads the scores and resets the ball.
 */
using UnityEngine;

public class BallMovement : MonoBehaviour
{
    //Variables
    public GameObject Ball;
    public bool game = true;
    /// <summary>
    /// Scaled by the fixed step in Start, so 800 at a 0.02 s step gives an instant x velocity of
    /// -16.
    /// </summary>
    public float ballSpeed = 800;
    public Rigidbody rb;
    public Transform tr;
    public float PlayerScore;
    public float OpponentScore;

    
    private void Start()
    {
        //Go towards opponent
        rb.AddForce(-ballSpeed * Time.fixedDeltaTime, 0, 0, ForceMode.VelocityChange);
    }

    private void Update()
    {
        //Check for a win
        if (tr.position.x > 10 && game == true)
        {
            // Clearing the flag makes this point count once; Restart sets it back.
            game = false;
            OpponentScore += 1;
            FindObjectOfType<GameManager>().EndGame();
        }
            
        if (tr.position.x < -10 && game == true)
        {
            game = false;
            PlayerScore += 1;
            FindObjectOfType<GameManager>().EndGame();
        }
            
    }

    //Deal with collision with paddles
    private void OnCollisionEnter(Collision collision)
    {
        // Each paddle hit adds a small x velocity change, toward negative x off the player and
        // toward positive x off the opponent.
        if (collision.collider.tag == "Player")
        {
            rb.AddForce(-30 * Time.deltaTime, 0, 0, ForceMode.VelocityChange);
        }

        if (collision.collider.tag == "Opponent")
        {
            rb.AddForce(30 * Time.deltaTime, 0, 0, ForceMode.VelocityChange);
        }
    }
    

}

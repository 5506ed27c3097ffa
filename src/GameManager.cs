/*
 * Records where both paddles and the ball start. After a point, it waits restartDelay seconds,
 * then puts them back and relaunches the ball. EndGame, called by BallMovement, starts that wait
 * only once, until Restart clears the flag. Each physics step it checks the scores and loads
 * another scene when either reaches 3.
 */
using UnityEngine;

using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    //Declare variables
    public float bSpeed = 800;
    private Vector3 origPosP;
    private Vector3 origPosO;
    private Vector3 origPosB;
    public float restartDelay = 1f;
    public BallMovement BallReset;
    public Movement PlayerReset;
    public OpponentMovement OpponentReset;
    private bool gameHasEnded;
    // The build index of the level last started, which the lose screen's retry loads.
    public static int level;
    // Start is called before the first frame update
    
    void Start()
    {
        //Record original position of player, opponent, ball.
        origPosP = new Vector3(PlayerReset.transform.position.x, PlayerReset.transform.position.y, PlayerReset.transform.position.z);
        origPosO = new Vector3(OpponentReset.transform.position.x, OpponentReset.transform.position.y, OpponentReset.transform.position.z);
        origPosB = new Vector3(BallReset.transform.position.x, BallReset.transform.position.y, BallReset.transform.position.z);
        level = SceneManager.GetActiveScene().buildIndex;
    }

    public void EndGame()
    {
        if (gameHasEnded == false)
        {
            gameHasEnded = true;
            Debug.Log("OVER");
            // Invoke finds Restart by its name as a string, so renaming that method stops the
            // reset from running.
            Invoke("Restart", restartDelay);
        }
    }

    public void Restart()
    {
        PlayerReset.trP.position = origPosP;
        OpponentReset.trO.position = origPosO;

        // Zeroing both velocities first keeps the relaunch from adding to the old motion, so the
        // ball starts at the same speed after each point.
        BallReset.rb.velocity = Vector3.zero;
        BallReset.rb.angularVelocity = Vector3.zero;

        BallReset.tr.position = origPosB;
        BallReset.rb.AddForce(-bSpeed * Time.fixedDeltaTime, 0, 0, ForceMode.VelocityChange);

        gameHasEnded = false;
        BallReset.game = true;
    }

    private void FixedUpdate()
    {
        //Check for winner
        if(BallReset.PlayerScore == 3)
        {
            SceneManager.LoadScene(5);
        }

        if (BallReset.OpponentScore == 3)
        {
            SceneManager.LoadScene(4);
        }
    }
}

/*
 * Drives the game scripts through the stub engine: each test loads a scene, runs frames or calls a
 * script's method directly, then checks script fields or the active scene. Loading removes every
 * object not marked kept, so a test mostly starts from its own scene. Input.held and
 * Time.deltaTime are set back within the test that changes them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

// The engine's state is static: the tests stay in one class, which xunit runs one test at a time.
public class GameTests
{
    public GameTests()
    {
        SceneManager.scenes = Program.Scenes;
    }

    static int Active => SceneManager.GetActiveScene().buildIndex;

    static T Find<T>() where T : Object
    {
        return Object.FindObjectOfType<T>();
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.RunFrame();
        }
    }

    // Loads the scene, then runs its first frame.
    static void Load(int index)
    {
        SceneManager.LoadScene(index);
        // The first frame ends by building the scene. The second sends Awake and Start to the new
        // behaviours, then FixedUpdate and Update.
        Frames(2);
    }

    [Fact]
    public void QuitButtonsAskTheApplicationToQuit()
    {
        Load(5);
        Find<QuitGame>().Quit();
        Assert.True(Application.quitAsked);
        // The flag is static, so it is cleared here to make the second check depend on QuitTheGame
        // alone.
        Application.quitAsked = false;
        Load(4);
        Find<QuitTheGame>().Quit();
        Assert.True(Application.quitAsked);
    }

    [Fact]
    public void MenuButtonsLoadTheirLevels()
    {
        Load(0);
        System.Action[] buttons = { Find<StartScript>().StartGame, Find<MedStart>().StartGame, Find<HardStart>().StartGame };
        for (int level = 1; level <= 3; level++)
        {
            // Each button only requests a load, which is applied at the end of the next frame. The
            // later buttons are called through delegates taken while the menu was still live.
            buttons[level - 1]();
            Frames(1);
            Assert.Equal(level, Active);
        }
    }

    [Fact]
    public void ArrowsAndLettersMoveThePlayersPaddle()
    {
        Load(1);
        Movement paddle = Find<Movement>();
        foreach ((object key, int sign) in new (object, int)[] { (KeyCode.UpArrow, 1), ("w", 1), (KeyCode.DownArrow, -1), ("s", -1) })
        {
            // Velocity is zeroed and the key released on each pass, so the sign seen comes from
            // this one key's frame.
            paddle.rbP.velocity = Vector3.zero;
            Input.held.Add(key);
            Frames(1);
            Input.held.Clear();
            Assert.Equal(sign, System.Math.Sign(paddle.rbP.velocity.y));
        }
    }

    [Fact]
    public void OpponentIsPushedTowardTheBallsHeight()
    {
        Load(1);
        OpponentMovement opponent = Find<OpponentMovement>();
        foreach ((float above, int sign) in new[] { (1f, 1), (0f, -1) })
        {
            opponent.rbO.velocity = Vector3.zero;
            // The ball is put one unit above the paddle, then level with it, where the test
            // expects a downward push.
            opponent.BallOp.tr.position = new Vector3(0, opponent.trO.position.y + above, 0);
            Frames(1);
            Assert.Equal(sign, System.Math.Sign(opponent.rbO.velocity.y));
        }
    }

    [Fact]
    public void BallIsServedTowardTheOpponentAndHitsSendItBack()
    {
        Load(1);
        BallMovement ball = Find<BallMovement>();
        Assert.True(ball.rb.velocity.x < 0);
        foreach ((string tag, float push) in new[] { ("Player", -0.6f), ("Opponent", 0.6f) })
        {
            float before = ball.rb.velocity.x;
            // The collision is delivered directly as a message, with a fresh collider carrying the
            // tag. Each hit is expected to change x velocity by 0.6, and the player's hit pushes
            // it toward negative x.
            Engine.Send(ball, "OnCollisionEnter", new Collision { collider = new GameObject { tag = tag }.AddComponent<Collider>() });
            Assert.Equal(before + push, ball.rb.velocity.x, 3);
        }
    }

    [Fact]
    public void ABallPastAnEdgeScoresOnceAndTheRallyRestarts()
    {
        Load(1);
        BallMovement ball = Find<BallMovement>();
        GameManager manager = Find<GameManager>();
        manager.PlayerReset.trP.position = new Vector3(8, 3, 0);
        ball.tr.position = new Vector3(11, 2, 0);
        // A ball at x 11 is past the player's paddle at x 8. After two frames the test expects a
        // single point for the opponent, not one per frame.
        Frames(2);
        Assert.Equal((0f, 1f), (ball.PlayerScore, ball.OpponentScore));
        ball.rb.velocity = ball.rb.angularVelocity = new Vector3(5, 1, 0);
        manager.EndGame();
        // The flag is expected to stay false for 47 frames after EndGame, with the reset coming on
        // the 48th.
        Frames(47);
        Assert.False(ball.game);
        Frames(1);
        Assert.Equal(new Vector3(8, 0, 0), manager.PlayerReset.trP.position);
        Assert.Equal(new Vector3(-8, 0, 0), manager.OpponentReset.trO.position);
        Assert.Equal(Vector3.zero, ball.tr.position);
        Assert.Equal(new Vector3(-16, 0, 0), ball.rb.velocity);
        Assert.Equal(Vector3.zero, ball.rb.angularVelocity);
        // The expected serve of -16 under a frame length of 0.01 shows that the serve does not
        // scale with Time.deltaTime. The static value is set back right after.
        Time.deltaTime = 0.01f;
        manager.Restart();
        Time.deltaTime = 0.02f;
        Assert.Equal(-16, ball.rb.velocity.x);
        // A second restart, from the EndGame above, would put the ball back at the origin.
        Frames(3);
        // Three frames at -16, each 0.02 seconds long, move the ball 16 × 0.06 = 0.96 to the left
        // of the origin.
        Assert.Equal(-0.96f, ball.tr.position.x, 3);
        ball.tr.position = new Vector3(-11, 0, 0);
        Frames(1);
        Assert.Equal((1f, 1f), (ball.PlayerScore, ball.OpponentScore));
    }

    [Fact]
    public void ScoreTextsShowTheScores()
    {
        Load(1);
        BallMovement ball = Find<BallMovement>();
        ball.PlayerScore = 2;
        ball.OpponentScore = 1;
        Frames(1);
        Assert.Equal(("2", "1"), (Find<PlayerScore>().Player.text, Find<OppScore>().Opponent.text));
    }

    [Fact]
    public void ThirdPointLoadsTheWinOrTheLoseScreen()
    {
        foreach ((float x, int screen) in new[] { (-11f, 5), (11f, 4) })
        {
            Load(1);
            BallMovement ball = Find<BallMovement>();
            ball.PlayerScore = ball.OpponentScore = 2;
            ball.tr.position = new Vector3(x, 0, 0);
            // With both scores at 2, a ball past the left edge is expected to end on the win
            // screen, 5, and past the right edge on the lose screen, 4.
            Frames(2);
            Assert.Equal(screen, Active);
        }
    }

    [Fact]
    public void EndScreenButtonsLoadTheMenuOrTheLevelPlayed()
    {
        // The level is loaded first so TryAgain has a level played to go back to, which the test
        // expects to be 2.
        Load(2);
        Load(4);
        Find<TryAgain>().Back();
        Frames(1);
        Assert.Equal(2, Active);
        Load(4);
        Find<Retry>().Back();
        Frames(1);
        Assert.Equal(0, Active);
        Load(5);
        Find<RetryWin>().Back();
        Frames(1);
        Assert.Equal(0, Active);
    }

    [Fact]
    public void MusicOutlivesSceneLoadsAndStaysSingle()
    {
        Load(0);
        // Assert.Same checks that the same music object survives each load and that rebuilding the
        // menu adds no second one.
        GameObject music = Assert.Single(GameObject.FindGameObjectsWithTag("Music"));
        Load(1);
        Assert.Same(music, Assert.Single(GameObject.FindGameObjectsWithTag("Music")));
        Load(0);
        Assert.Same(music, Assert.Single(GameObject.FindGameObjectsWithTag("Music")));
    }
}

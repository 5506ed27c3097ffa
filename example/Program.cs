// The host's part that the scene files and build settings play in Unity: the six scenes, built in
// code in build order, and one match on the Easy level played with no key held.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    /// <summary>
    /// The index here is the build index that LoadScene takes. Indexes 1, 2 and 3 build the same
    /// objects, 4 is the lose screen and 5 is the win screen.
    /// </summary>
    public static readonly Action[] Scenes = { Menu, Level, Level, Level, Lose, Win };
    /// <summary>
    /// This is the last score line printed. Because it starts empty, the first score text that is
    /// not null differs from it and gets printed.
    /// </summary>
    static string shown = "";

    static void Main()
    {
        SceneManager.scenes = Scenes;
        // LoadScene only records the index, and the scene is built at the end of the next frame,
        // so the menu's objects exist only after this RunFrame.
        SceneManager.LoadScene(0);
        RunFrame();
        Object.FindObjectOfType<StartScript>().StartGame();
        // Frames run with no limit until a lose or win screen becomes active.
        while (SceneManager.GetActiveScene().buildIndex < 4)
        {
            RunFrame();
        }
        // Each end screen builds only its own back button, so looking up the other screen's type
        // would return null.
        if (SceneManager.GetActiveScene().buildIndex == 5)
        {
            Object.FindObjectOfType<RetryWin>().Back();
        }
        else
        {
            Object.FindObjectOfType<Retry>().Back();
        }
        // The tests expect both back buttons to load the menu, scene 0. This frame applies that
        // load and builds the QuitGame used next.
        RunFrame();
        Object.FindObjectOfType<QuitGame>().Quit();
    }

    // Runs a frame, then prints the scene if one was loaded and the score texts if they changed.
    static void RunFrame()
    {
        // The index is compared after the frame, because a requested load takes effect only at the
        // frame's end.
        int before = SceneManager.GetActiveScene().buildIndex;
        Engine.RunFrame();
        if (SceneManager.GetActiveScene().buildIndex != before)
        {
            Console.WriteLine("Scene " + SceneManager.GetActiveScene().buildIndex + " loaded");
        }
        PlayerScore player = Object.FindObjectOfType<PlayerScore>();
        OppScore opponent = Object.FindObjectOfType<OppScore>();
        // With no PlayerScore, as on the menu and end screens, or with its text still null, the
        // line stays as last shown and nothing prints. Texts "1" and "0" give "Player 1, opponent
        // 0".
        string score = player?.Player.text == null ? shown : "Player " + player.Player.text + ", opponent " + opponent.Opponent.text;
        if (score != shown)
        {
            Console.WriteLine(score);
            shown = score;
        }
    }

    static void Menu()
    {
        new GameObject { tag = "Music" }.AddComponent<Music>();
        new GameObject().AddComponent<StartScript>();
        new GameObject().AddComponent<MedStart>();
        new GameObject().AddComponent<HardStart>();
        new GameObject().AddComponent<QuitGame>();
    }

    static void Level()
    {
        BallMovement ball = new GameObject().AddComponent<BallMovement>();
        ball.rb = ball.gameObject.AddComponent<Rigidbody>();
        ball.tr = ball.transform;

        Movement player = new GameObject { tag = "Player" }.AddComponent<Movement>();
        // The player's paddle sits at x 8 and the opponent's at x -8. The rally test expects a
        // restart to put them back at these positions.
        player.transform.position = new Vector3(8, 0, 0);
        player.rbP = player.gameObject.AddComponent<Rigidbody>();
        player.gameObject.AddComponent<Collider>();
        player.trP = player.transform;

        OpponentMovement opponent = new GameObject { tag = "Opponent" }.AddComponent<OpponentMovement>();
        opponent.transform.position = new Vector3(-8, 0, 0);
        opponent.rbO = opponent.gameObject.AddComponent<Rigidbody>();
        opponent.gameObject.AddComponent<Collider>();
        opponent.trO = opponent.transform;
        opponent.BallOp = ball;

        GameManager manager = new GameObject().AddComponent<GameManager>();
        manager.BallReset = ball;
        manager.PlayerReset = player;
        manager.OpponentReset = opponent;

        PlayerScore playerScore = new GameObject().AddComponent<PlayerScore>();
        playerScore.Player = playerScore.gameObject.AddComponent<Text>();
        playerScore.BallSc = ball;
        OppScore oppScore = new GameObject().AddComponent<OppScore>();
        oppScore.Opponent = oppScore.gameObject.AddComponent<Text>();
        oppScore.BallSco = ball;
    }

    static void Lose()
    {
        new GameObject().AddComponent<TryAgain>();
        new GameObject().AddComponent<Retry>();
        new GameObject().AddComponent<QuitTheGame>();
    }

    static void Win()
    {
        new GameObject().AddComponent<RetryWin>();
        new GameObject().AddComponent<QuitGame>();
    }
}

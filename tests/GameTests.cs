/*
 * xUnit tests that play the registered scenes without Run: they step Engine.Frame by hand at a
 * fixed Tick, press chosen keys in chosen frames, and then check objects found by name,
 * GameManager and TileManager fields and stored scores. Engine keeps its scene, timers and quit
 * flag in static fields, so the constructor clears the stored preferences and reloads Start for
 * every test. Load, RunTo and StartMain keep frame as the count since the current scene loaded,
 * and the beat arithmetic of the tests rests on that count.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Runs the scenes as example/ registers them, 1/64 s a frame: 32 frames a beat at BPM 0.5.
public class GameTests
{
    const float Tick = 1 / 64f;
    int frame;

    public GameTests()
    {
        string data = Path.Combine(Path.GetTempPath(), "game-tests");
        if (Directory.Exists(data))
        {
            Directory.Delete(data, true);
        }
        // On Linux, .NET takes LocalApplicationData from XDG_DATA_HOME, so PlayerPrefs reads and
        // writes under the folder just deleted and each test starts with no stored scores.
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", data);
        Engine.quit = false;
        Scenes.Register();
        Load("Start");
    }

    void Load(string scene)
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(scene);
        // LoadScene takes effect only at the end of this frame. The new scene's components are
        // awoken then and get Start in the next Frame.
        Engine.Frame(Tick);
        frame = 0;
    }

    // Runs frames until the given frame since the scene loaded, pressing keys in the last one.
    void RunTo(int last, params KeyCode[] keys)
    {
        // From frame 0, RunTo(3, LeftArrow) runs two plain frames and presses LeftArrow in frame
        // 3. When frame is already at or past last, exactly one frame runs.
        while (frame < last - 1)
        {
            Engine.Frame(Tick);
            frame++;
        }
        Engine.Frame(Tick, keys);
        frame++;
    }

    void StartMain()
    {
        // KeyCode.None still leaves the key set non-empty, so Input.anyKey is true in this frame.
        // The first test shows the board scene loaded by the end of it.
        Engine.Frame(Tick, KeyCode.None);
        frame = 0;
    }

    static Transform Board()
    {
        return GameObject.Find("Tile").transform;
    }

    static int[] ShownMarkers()
    {
        // 64 cells are 8 columns by 8 rows, as MainScene sets them.
        return Enumerable.Range(0, 64).Where(i => Board().Find("Aiming1_" + i).GetComponent<SpriteRenderer>().enabled).ToArray();
    }

    static Transform Player()
    {
        return GameObject.Find("Player").transform;
    }

    [Fact]
    public void TitleKeyOpensTheBoardAndEscapeQuits()
    {
        Assert.NotNull(GameObject.Find("SceneChange"));
        // Quit only ends Run. Frame still steps, so the test goes on, and no board has been
        // loaded.
        Engine.Frame(Tick, KeyCode.Escape);
        Assert.True(Engine.quit);
        Assert.Null(GameObject.Find("GameManager"));

        StartMain();
        Assert.NotNull(GameObject.Find("GameManager"));
        Assert.Equal(100, Board().children.Count(t => !t.gameObject.name.StartsWith("Aiming")));
        // The 100 other children plus 64 markers make 164.
        Assert.Equal(164, Board().children.Count);
        Assert.Empty(ShownMarkers());
    }

    [Fact]
    public void TitlePromptBlinksAndTitlePulses()
    {
        Text prompt = GameObject.Find("Prompt").GetComponent<Text>();
        Transform title = GameObject.Find("Title").transform;
        for (int f = 1; f <= 128; f++)
        {
            RunTo(f);
            // Frames with f % 32 from 7 to 31 show the title at 0.8. For example, f = 31 is 0.8
            // but f = 32 wraps to 0 and shows 1 again.
            Assert.Equal(f % 32 >= 7 ? 0.8f : 1f, title.localScale.x);
            Assert.Equal(f <= 64 || f > 128 ? "Press any key to Start" : "", prompt.text);
        }
        RunTo(129);
        Assert.Equal("Press any key to Start", prompt.text);
    }

    [Fact]
    public void BeatCountsAndInputWindowCloses()
    {
        StartMain();
        GameManager game = GameManager.instance;
        for (int f = 1; f <= 64; f++)
        {
            RunTo(f);
            // The window is open for the first 8 frames of each 32-frame beat, 8/64 = 0.125 s.
            // loopCount is f / 32 rounded down, so it becomes 1 at f = 32.
            bool closed = f % 32 >= 8;
            Assert.Equal(f / 32, game.loopCount);
            Assert.Equal(!closed, game.playerTurn);
            Assert.Equal(closed ? 0.8f : 1f, Player().localScale.x);
        }
    }

    [Fact]
    public void MovesOnTheBeatScoreAndWallsAndLatePressesResetCombo()
    {
        StartMain();
        GameManager game = GameManager.instance;
        Transform camera = GameObject.Find("Main Camera").transform;
        for (int beat = 0; beat < 3; beat++)
        {
            // Presses fall in frames 1, 33 and 65, the first frame of each beat, taking x from 3
            // down to 0.
            RunTo(beat * 32 + 1, KeyCode.LeftArrow);
        }
        Assert.Equal(new Vector3(0, 3, -1), Player().position);
        Assert.Equal((3, 6), (game.combo, game.score));
        RunTo(66);
        Assert.Equal("3 Combo!", game.comboText.text);
        Assert.Equal("Score : 6", game.scoreText.text);
        Assert.Equal(new Vector3(0, 3, -10), camera.position);

        RunTo(97, KeyCode.LeftArrow);
        Assert.Equal(new Vector3(0, 3, -1), Player().position);
        Assert.Equal(0, game.combo);

        RunTo(129, KeyCode.RightArrow);
        Assert.Equal(1, game.combo);
        // 140 % 32 = 12 is past the 8-frame window, so this press leaves x at 1 and clears the
        // combo.
        RunTo(140, KeyCode.RightArrow);
        Assert.Equal(new Vector3(1, 3, -1), Player().position);
        Assert.Equal(0, game.combo);
        Assert.Equal(new Vector3(1, 3, -10), camera.position);

        RunTo(141, KeyCode.Escape);
        Assert.True(Engine.quit);
    }

    [Fact]
    public void MarkerWavesShowExactlyTheSavedCells()
    {
        StartMain();
        GameManager.instance.life = 1000;
        foreach ((int beat, int count) in new[] { (5, 2), (9, 4), (13, 6), (41, 28), (45, 32) })
        {
            RunTo(beat * 32);
            Assert.Equal(count, ShownMarkers().Length);
            Assert.Equal(TileManager.instance.posSave.OrderBy(i => i), ShownMarkers());
        }
    }

    [Fact]
    public void ArrowHitCostsALifeAndTheCombo()
    {
        StartMain();
        GameManager game = GameManager.instance;
        CanvasCtrl canvas = GameObject.Find("Canvas").GetComponent<CanvasCtrl>();
        RunTo(5 * 32);
        Vector3 target = Board().Find("Aiming1_" + ShownMarkers()[0]).position;
        KeyCode step = target.x > 0 ? KeyCode.RightArrow : KeyCode.LeftArrow;
        // Stands one cell beside the marker, at x - 1 for a positive x and x + 1 otherwise, so the
        // step key moves onto it in the first frame of beat 8.
        Player().position = new Vector3(target.x + (target.x > 0 ? -1 : 1), target.y, -1);

        RunTo(8 * 32 + 1, step);
        Assert.Equal(1, game.combo);
        RunTo(8 * 32 + 6);
        Assert.Equal(5, game.life);
        RunTo(8 * 32 + 7);
        Assert.Equal((4, 0), (game.life, game.combo));
        Assert.False(Player().GetComponent<SpriteRenderer>().enabled);
        RunTo(8 * 32 + 8);
        Assert.False(canvas.sprite[4].enabled);
        Assert.Equal(4, canvas.sprite.Count(i => i.enabled));
        RunTo(8 * 32 + 14);
        Assert.True(Player().GetComponent<SpriteRenderer>().enabled);
    }

    [Fact]
    public void GameEndsAtZeroLivesAndAtBeat177()
    {
        StartMain();
        RunTo(1, KeyCode.LeftArrow);
        GameManager.instance.life = 0;
        RunTo(2);
        Assert.Equal(1, PlayerPrefs.GetInt("score"));
        Assert.NotNull(GameObject.Find("ScoreBoard"));

        Load("Main");
        RunTo(1, KeyCode.RightArrow);
        RunTo(33, KeyCode.RightArrow);
        GameManager.instance.life = 1000;
        // 177 * 32 = 5664. The board is still up one frame before, and the results come in that
        // exact frame.
        RunTo(177 * 32 - 1);
        Assert.NotNull(GameObject.Find("GameManager"));
        RunTo(177 * 32);
        Assert.Equal(3, PlayerPrefs.GetInt("score"));
        Assert.NotNull(GameObject.Find("ScoreBoard"));
    }

    [Fact]
    public void ResultsRankTheNewScore()
    {
        foreach ((int score, string board) in new[] { (40, "40\n2nd : 30\n3rd : 20"), (25, "30\n2nd : 25\n3rd : 20"), (15, "30\n2nd : 20\n3rd : 15"), (5, "30\n2nd : 20\n3rd : 10") })
        {
            PlayerPrefs.SetInt("score1", 30);
            PlayerPrefs.SetInt("score2", 20);
            PlayerPrefs.SetInt("score3", 10);
            PlayerPrefs.SetInt("score", score);
            Load("End");
            RunTo(1);
            Assert.Equal("1st : " + board, GameObject.Find("ScoreBoard").GetComponent<Text>().text);
            Assert.Equal("Score : " + score, GameObject.Find("YourScore").GetComponent<Text>().text);
        }

        // Delete resets the stored table to 3000, 2000 and 1000, and Space then returns to the
        // title.
        RunTo(2, KeyCode.Delete);
        Assert.Equal((3000, 2000, 1000), (PlayerPrefs.GetInt("score1"), PlayerPrefs.GetInt("score2"), PlayerPrefs.GetInt("score3")));
        RunTo(3, KeyCode.Space);
        Assert.NotNull(GameObject.Find("SceneChange"));
    }

    [Fact]
    public void SecondGameCountsBeatsAndBuildsTheBoard()
    {
        StartMain();
        GameManager first = GameManager.instance;
        first.life = 0;
        RunTo(1);
        RunTo(2, KeyCode.Space);
        StartMain();
        // A fresh GameManager, so the beat count and board below come from a new game rather than
        // the first one.
        Assert.NotSame(first, GameManager.instance);
        Assert.NotNull(GameObject.Find("GameManager"));
        Assert.Equal(164, Board().children.Count);
        RunTo(32);
        Assert.Equal(1, GameManager.instance.loopCount);
    }
}

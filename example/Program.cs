// The start: does the engine's part. It registers the scenes Start, Main and End, laid out as the
// editor would have held them with the real classes of src/, loads Start and runs in real time.
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Entry point for a terminal run. The tests call Scenes.Register and Engine.Frame themselves and
/// never go through here.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // Registration must come first. LoadScene only records the name, and the first Frame
        // inside Run builds that scene at its end from the registered set-up actions, where an
        // unregistered name has no entry.
        Scenes.Register();
        SceneManager.LoadScene("Start");
        // Blocks until Application.Quit sets Engine.quit.
        Engine.Run();
    }
}

public static class Scenes
{
    public static void Register()
    {
        Engine.AddScene("Start", StartScene);
        Engine.AddScene("Main", MainScene);
        Engine.AddScene("End", EndScene);
    }

    static void StartScene()
    {
        GameObject title = new GameObject("Title");
        // The view draws a sprite as the first character of its name, so the title appears as a
        // single T.
        title.AddComponent<SpriteRenderer>().sprite = Art("Title");
        // With BPM at 0.5, the tests step 1/64 s a frame and count 32 frames to a beat.
        title.AddComponent<StartCtrl>().BPM = 0.5f;
        GameObject prompt = new GameObject("Prompt");
        prompt.AddComponent<Text>();
        prompt.AddComponent<FadeoutCtrl>();
        new GameObject("SceneChange").AddComponent<SceneChange>();
    }

    static void MainScene()
    {
        // Prefabs are kept out of Engine.objects and Engine.components, so they are neither drawn
        // nor updated and their components are not awoken. Copies made by Instantiate do join the
        // scene.
        GameObject floor = Engine.Prefab("Floor");
        floor.AddComponent<SpriteRenderer>().sprite = Art(".");
        GameObject wall = Engine.Prefab("Wall");
        // Layer 8 is bit 1 << 8 = 256 in a Physics2D.Raycast layer mask.
        wall.layer = 8;
        wall.AddComponent<SpriteRenderer>().sprite = Art("#");
        wall.AddComponent<Collider2D>();
        // By the first-character rule, these frames show as 3, 2, 1 and X, and the marker starts
        // as 3.
        Sprite[] frames = { Art("3"), Art("2"), Art("1"), Art("X") };
        GameObject marker = Engine.Prefab("Aiming");
        marker.tag = "Aiming";
        marker.AddComponent<SpriteRenderer>().sprite = frames[0];
        marker.AddComponent<Collider2D>();
        marker.AddComponent<AudioSource>();
        AimCtrl aim = marker.AddComponent<AimCtrl>();
        aim.Sprite = frames;
        aim.aimBeat = 4;
        aim.shotSfx = Sound("shot");

        GameObject manager = new GameObject("GameManager");
        GameManager game = manager.AddComponent<GameManager>();
        game.BPM = 0.5f;
        game.columns = 8;
        game.rows = 8;
        game.comboText = new GameObject("Combo").AddComponent<Text>();
        game.scoreText = new GameObject("Score").AddComponent<Text>();
        TileManager tiles = manager.AddComponent<TileManager>();
        tiles.floorTiles = new[] { floor };
        tiles.outerWallTiles = new[] { wall };
        tiles.aimTarget = new[] { marker };
        tiles.aimSize = 0;
        manager.AddComponent<AudioSource>().clip = Sound("music");

        GameObject player = new GameObject("Player");
        player.tag = "Player";
        // A z of -1 puts the player nearer than the floor at 0. The view sorts by z descending and
        // draws nearer sprites last, so @ covers the floor's dot in its cell.
        player.transform.position = new Vector3(3, 3, -1);
        player.AddComponent<SpriteRenderer>().sprite = Art("@");
        player.AddComponent<Collider2D>();
        player.AddComponent<AudioSource>();
        player.AddComponent<PlayerCtrl>().moveSfx = Sound("move");
        player.AddComponent<SizeCtrl>();

        GameObject camera = new GameObject("Main Camera");
        // Starts over the player's (3, 3). Having no sprite, the camera itself is never drawn.
        camera.transform.position = new Vector3(3, 3, -10);
        camera.AddComponent<CameraCtrl>().player = player;

        CanvasCtrl canvas = new GameObject("Canvas").AddComponent<CanvasCtrl>();
        // Each live Image adds one * to the view. The tests expect five here and the fifth
        // disabled when life drops from 5 to 4.
        canvas.sprite = new Image[5];
        for (int i = 0; i < canvas.sprite.Length; i++)
        {
            canvas.sprite[i] = new GameObject("Life" + i).AddComponent<Image>();
        }
    }

    static void EndScene()
    {
        GameObject board = new GameObject("ScoreBoard");
        board.AddComponent<Text>();
        board.AddComponent<ScoreCtrl>();
        GameObject yours = new GameObject("YourScore");
        // The Text on this same object is handed to YourScore as its score field.
        yours.AddComponent<YourScore>().score = yours.AddComponent<Text>();
    }

    static Sprite Art(string name)
    {
        return new Sprite { name = name };
    }

    static AudioClip Sound(string name)
    {
        return new AudioClip { name = name };
    }
}

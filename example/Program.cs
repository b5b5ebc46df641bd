/*
 * Runs the game headless from the console. BuildScene wires up a scene like the Unity one. Main
 * then reads one command per line and turns it into plain frames, a Space tap, or a direct call to
 * a GameManager button handler. After the start and after every line it prints a one-line summary
 * from Describe. Wait and tap both advance time in fixed 1/60 s frames, and Tower and Describe
 * only read the scene. The tests reuse BuildScene, Wait, Tower and FrameTime to drive the same
 * scene.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: builds the objects that the Unity scene would hold, runs frames and turns typed
/// commands into taps and button clicks, then prints the state.
/// </summary>
public static class Program
{
    /// <summary>
    /// Frames run at a fixed 1/60 s.
    /// </summary>
    public const float FrameTime = 1f / 60f;

    /// <summary>
    /// Reading stops at end of input, when ReadLine returns null; every line, even an unknown one,
    /// is followed by a fresh Describe line.
    /// </summary>
    public static void Main()
    {
        GameManager game = BuildScene();
        Console.WriteLine(Describe(game));

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // RemoveEmptyEntries collapses runs of spaces, so an empty or blank line gives an
            // empty command and is reported as unknown.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            string command = words.Length > 0 ? words[0] : "";
            // The invariant culture makes "wait 0.5" parse the same under any locale; a wait with
            // a missing, extra or unparsable number falls through to the unknown-command branch.
            if (command == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
            {
                Wait(seconds);
            }
            else if (command == "tap")
            {
                // A tap is a single frame with Space down; Input.GetKeyDown reports it only during
                // that frame.
                Engine.Frame(FrameTime, KeyCode.Space);
            }
            else if (command == "play" && game.startupPanel.gameObject.activeSelf)
            {
                // Play belongs to the start-up panel and Again to the game-over panel (menuPanel);
                // each handler is called only while its panel's object is active.
                game.menuPlayClicked();
            }
            else if (command == "again" && game.menuPanel.gameObject.activeSelf)
            {
                game.gameoverPlayClicked();
            }
            else if (command == "play" || command == "again")
            {
                // Reached only when the command names a button whose panel is hidden.
                Console.WriteLine("no " + command + " button is on screen");
            }
            else
            {
                Console.WriteLine("unknown command: " + line + " (wait S, tap, play, again)");
            }
            Console.WriteLine(Describe(game));
        }
    }

    /// <summary>
    /// Builds a new scene as the Unity scene would hold it, fills the Inspector's fields and starts
    /// it; returns its GameManager.
    /// </summary>
    public static GameManager BuildScene()
    {
        // Clearing first lets BuildScene be called again, as each test does, with no objects,
        // started behaviours or trigger overlaps left from an earlier scene. It also stops the
        // engine running, so components added below are not awoken until Engine.Start.
        Engine.Clear();

        GameObject cameraObject = new GameObject("Main Camera");
        // Camera.main looks for this tag.
        cameraObject.tag = "MainCamera";
        cameraObject.transform.position = new Vector3(-10f, 30f, -10f);
        Camera camera = cameraObject.AddComponent<Camera>();
        camera.orthographicSize = 8f;
        cameraObject.AddComponent<CameraManager>();

        GameObject managers = new GameObject("GameManager");
        // The four managers share one object, so any of them can reach the others with
        // GetComponent, as the tests do with SoundManager and ColorManager.
        GameManager game = managers.AddComponent<GameManager>();
        ColorManager colors = managers.AddComponent<ColorManager>();
        SoundManager sound = managers.AddComponent<SoundManager>();
        managers.AddComponent<ScoreManager>();

        // Both AudioSources sit on the same object, where GetComponent would only find the first,
        // so SoundManager gets each through its own field.
        sound.audioSource = managers.AddComponent<AudioSource>();
        sound.musicSource = managers.AddComponent<AudioSource>();
        sound.crackSound = new AudioClip { name = "crackSound" };
        sound.scaleSound = new AudioClip { name = "scaleSound" };
        sound.gameMusic = new AudioClip { name = "gameMusic" };

        colors.blockColor = new[]
        {
            new Color(0.95f, 0.35f, 0.35f), new Color(0.95f, 0.75f, 0.3f), new Color(0.4f, 0.85f, 0.45f),
            new Color(0.3f, 0.6f, 0.95f), new Color(0.7f, 0.4f, 0.9f)
        };
        colors.backColors = new[] { new Color(0.15f, 0.2f, 0.35f), new Color(0.35f, 0.15f, 0.3f), new Color(0.1f, 0.3f, 0.3f) };

        game.mainCam = camera;
        // The prefab is kept out of the scene, so the template itself is never updated or found by
        // tag; Instantiate copies its tag, scale, renderer and collider into each block.
        game.stackGO = Engine.Prefab("Stack");
        game.stackGO.tag = "stack";
        game.stackGO.transform.localScale = new Vector3(5f, 0.5f, 5f);
        // Each copy's Renderer gets its own copy of this Material, so recolouring one block leaves
        // the others alone.
        game.stackGO.AddComponent<Renderer>().material = new Material();
        game.stackGO.AddComponent<BoxCollider>();
        game.scaleGO = Engine.Prefab("Scale");
        game.scaleGO.AddComponent<Renderer>().material = new Material();
        game.scaleGO.AddComponent<ScaleManager>();
        game.backgroundMaterial = new Material();
        game.towerMaterial = new Material();
        game.scoreText = new GameObject("scoreText").AddComponent<Text>();
        game.hiScoreText = new GameObject("hiScoreText").AddComponent<Text>();
        game.startupPanel = new GameObject("startupPanel").AddComponent<RectTransform>();
        game.scorePanel = new GameObject("scorePanel").AddComponent<RectTransform>();
        game.menuPanel = new GameObject("menuPanel").AddComponent<RectTransform>();

        // Four trigger walls 24 units apart on x and z, 100 units tall. Engine.Simulate calls
        // OnTriggerEnter on their BorderManager when a box starts touching them.
        AddBorder(new Vector3(12f, 0f, 0f), new Vector3(0.2f, 100f, 20f));
        AddBorder(new Vector3(-12f, 0f, 0f), new Vector3(0.2f, 100f, 20f));
        AddBorder(new Vector3(0f, 0f, 12f), new Vector3(20f, 100f, 0.2f));
        AddBorder(new Vector3(0f, 0f, -12f), new Vector3(20f, 100f, 0.2f));

        // Start comes last so that Awake and Start see every field wired above.
        Engine.Start();
        return game;
    }

    static void AddBorder(Vector3 position, Vector3 size)
    {
        GameObject border = new GameObject("border");
        border.transform.position = position;
        border.transform.localScale = size;
        border.AddComponent<BoxCollider>().isTrigger = true;
        border.AddComponent<BorderManager>();
    }

    /// <summary>
    /// Runs frames for the given seconds.
    /// </summary>
    public static void Wait(float seconds)
    {
        // The frame count is seconds / FrameTime rounded to a whole number: 0.5 s gives 30 frames
        // and 1.1 s gives 66, while zero or a negative time runs none.
        for (int frame = 0; frame < Math.Round(seconds / FrameTime); frame++)
        {
            Engine.Frame(FrameTime);
        }
    }

    /// <summary>
    /// One line: state, texts, top block, falling pieces, camera and background.
    /// </summary>
    public static string Describe(GameManager game)
    {
        // Pieces cut off a block keep the stack tag but gain a Rigidbody; the falling count below
        // counts just those.
        GameObject[] stack = GameObject.FindGameObjectsWithTag("stack");
        // An empty tower would make this index throw.
        GameObject top = Tower()[0];
        Camera camera = Camera.main;
        return string.Format(CultureInfo.InvariantCulture,
            "state {0} | score {1} | {2} | top {3} at {4} size {5} {6} | falling {7} | camera y {8:F2} size {9:F2} | background {10}",
            game.gameState, game.scoreText.text, game.hiScoreText.text, top.name, top.transform.position, top.transform.localScale,
            top.GetComponent<Renderer>().material.color, stack.Count(go => go.GetComponent<Rigidbody>() != null),
            camera.transform.position.y, camera.orthographicSize, game.backgroundMaterial.GetColor("_Color1"));
    }

    /// <summary>
    /// The "stack" objects with no Rigidbody, the highest first: the sliding block leads during play.
    /// </summary>
    public static GameObject[] Tower()
    {
        // Leaving out Rigidbody objects keeps falling pieces out of the tower, even while they are
        // still higher than it.
        return GameObject.FindGameObjectsWithTag("stack").Where(go => go.GetComponent<Rigidbody>() == null).OrderByDescending(go => go.transform.position.y).ToArray();
    }
}

/*
 * xUnit tests that drive the example's scene frame by frame through the same calls the console
 * host makes, checking state, positions, scales, colours, sounds and saved scores. xUnit builds a
 * new GameTests for each test, so the constructor gives every test its own output capture, an
 * emptied PlayerPrefs store and a fresh scene. The helpers advance one frame, tap, or start a
 * game. DropOff places the sliding block at an exact offset from the one below before tapping,
 * which makes cut sizes predictable.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each job through the example's scene, driven as the host drives it; each test starts from a new
/// scene and an empty PlayerPrefs store.
/// </summary>
public class GameTests
{
    readonly GameManager game;
    /// <summary>
    /// The audio stubs print to the console, and capturing that output lets tests look for "audio:
    /// ..." lines.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        // The console is redirected before the scene is built, so anything printed while the scene
        // starts is captured too.
        System.Console.SetOut(output);
        // Without this, a best score saved by an earlier test would show up in the HiScore checks.
        PlayerPrefs.DeleteAll();
        game = Program.BuildScene();
    }

    static void Frame()
    {
        Engine.Frame(Program.FrameTime);
    }

    static void Tap()
    {
        Engine.Frame(Program.FrameTime, KeyCode.Space);
    }

    void Play()
    {
        // 1.1 s (66 frames) lets the start-up run through to the menu state before Play is
        // clicked.
        Program.Wait(1.1f);
        game.menuPlayClicked();
    }

    /// <summary>
    /// Taps in the frame that brings the sliding block the given distance past the block below,
    /// along the axis it slides on.
    /// </summary>
    static void DropOff(float offset)
    {
        Transform block = Program.Tower()[0].transform;
        Vector3 below = Program.Tower()[1].transform.position;
        Vector3 start = block.position;
        // One probing frame shows which axis the block slides along and how far it moves per
        // frame.
        Frame();
        float dx = block.position.x - start.x;
        float dz = block.position.z - start.z;
        // The block is placed so that the tap frame's own step of the same size lands it at below
        // + offset. Sliding along -x at 8 units a second, dx is about -0.133, so for offset 1 over
        // a block at x 0 it is set to 1.133 and the tap frame brings it to 1. A zero dx means the
        // block slides along z; y is left unchanged.
        block.position = dx != 0
            ? new Vector3(below.x + offset - dx, start.y, start.z)
            : new Vector3(start.x, start.y, below.z + offset - dz);
        Tap();
    }

    static GameObject Falling()
    {
        // Single asserts there is exactly one falling piece; none or two throw.
        return GameObject.FindGameObjectsWithTag("stack").Single(go => go.GetComponent<Rigidbody>() != null);
    }

    [Fact]
    public void StartUpLowersTheCameraSlidesInThePanelAndPlaysTheMusic()
    {
        // The camera starts at y 30 in BuildScene; half a second in, it is still descending.
        Program.Wait(0.5f);
        Assert.Equal(GameManager.GameState.fadeIn, game.gameState);
        Assert.InRange(Camera.main.transform.position.y, 11f, 29f);

        Program.Wait(0.6f);
        Assert.Equal(GameManager.GameState.menu, game.gameState);
        // By 1.1 s the camera has settled at y 10 and the start-up panel has slid to x 0.
        Assert.Equal(10f, Camera.main.transform.position.y, 0.01f);
        Assert.Equal(0f, game.startupPanel.anchoredPosition.x, 0.5f);
        GameObject towerTop = Assert.Single(Program.Tower());
        Assert.Equal("TowerTop", towerTop.name);
        Assert.Equal("(5.00, 1.00, 5.00)", towerTop.transform.localScale.ToString());
        AudioSource music = game.GetComponent<SoundManager>().musicSource;
        Assert.True(music.isPlaying && music.loop);
        Assert.Equal("gameMusic", music.clip.name);
        Assert.Equal(0.175f, music.volume);
    }

    [Fact]
    public void PlaySlidesABlockInAlongMinusX()
    {
        Play();
        Assert.Equal(GameManager.GameState.game, game.gameState);
        Assert.True(game.scorePanel.gameObject.activeSelf);
        Assert.False(game.startupPanel.gameObject.activeSelf);
        Transform block = Program.Tower()[0].transform;
        Assert.Equal("(7.00, 0.50, 0.00)", block.position.ToString());

        Program.Wait(0.5f);
        // The block enters at x 7 and is at x 3 half a second later, so it slides 8 units a second
        // toward -x.
        Assert.Equal("(3.00, 0.50, 0.00)", block.position.ToString());
    }

    [Fact]
    public void ACutDropsTheOverhangCracksScoresAndSendsTheNextBlockAlongMinusZ()
    {
        Play();
        float cameraY = Camera.main.transform.position.y;
        // With offset 1 the block spans -1.5 to 3.5 over a base from -2.5 to 2.5. The 4-wide
        // overlap from -1.5 to 2.5 stays, centred at 0.5, and the overhang from 2.5 to 3.5 falls.
        DropOff(1f);

        Assert.Contains("audio: crackSound", output.ToString());
        Transform next = Program.Tower()[0].transform;
        // The next block enters one block height (0.5) higher, at y 1, coming in from z 7.
        Assert.Equal("(0.50, 1.00, 7.00)", next.position.ToString());
        Assert.Equal(4f, next.localScale.x, 0.001f);
        Transform piece = Falling().transform;
        float pieceY = piece.position.y;

        Program.Wait(1f);
        Assert.Equal("1", game.scoreText.text);
        Assert.True(piece.position.y < pieceY - 1f);
        Assert.Equal(0.5f, next.position.x, 0.001f);
        Assert.True(next.position.z < 0f);
        // The camera rises by one block height per placed block.
        Assert.Equal(cameraY + 0.5f, Camera.main.transform.position.y, 0.01f);
    }

    [Theory]
    [InlineData(false, 1f)]
    [InlineData(false, -1f)]
    [InlineData(true, 1f)]
    [InlineData(true, -1f)]
    public void ACutKeepsTheOverlapAndDropsTheOverhangOnEitherSideOfEitherAxis(bool alongZ, float offset)
    {
        Play();
        if (alongZ)
        {
            // A first perfect drop makes the next block slide along z.
            DropOff(0f);
        }
        DropOff(offset);

        Transform next = Program.Tower()[0].transform;
        Transform piece = Falling().transform;
        // Offset ±1 keeps the centre at ±0.5 with width 4 and drops a 1-wide piece centred at ±3,
        // the middle of 2.5 to 3.5.
        Assert.Equal(offset / 2, alongZ ? next.position.z : next.position.x, 0.001f);
        Assert.Equal(4f, alongZ ? next.localScale.z : next.localScale.x, 0.001f);
        Assert.Equal(offset * 3, alongZ ? piece.position.z : piece.position.x, 0.001f);
        Assert.Equal(1f, alongZ ? piece.localScale.z : piece.localScale.x, 0.001f);
    }

    [Fact]
    public void PerfectDropsSnapGlowRaiseTheNoteAndTheSeventhWidensTheBlock()
    {
        Play();
        float cameraY = Camera.main.transform.position.y;
        DropOff(0.2f);

        // An offset of 0.2 counts as perfect: the placed block is snapped back to x 0.
        Assert.Equal("(0.00, 0.50, 0.00)", Program.Tower()[1].transform.position.ToString());
        Assert.Contains("audio: scaleSound pitch 1.059", output.ToString());
        ScaleManager glow = Object.FindObjectOfType<ScaleManager>();
        // The glow's 5.5 is the block's width of 5 plus 0.5.
        Assert.Equal("(5.50, 5.50, 1.00)", glow.transform.localScale.ToString());
        Frame();
        Frame();
        // Two frames later the glow's _Alpha has dropped below 1 but is still above 0.5.
        Assert.InRange(glow.GetComponent<Renderer>().material.GetFloat("_Alpha"), 0.5f, 0.99f);

        for (int drop = 2; drop <= 6; drop++)
        {
            DropOff(0f);
        }
        // Six perfect drops leave the width at 5; the seventh widens it to 5.5 on both axes.
        Assert.Equal(5f, Program.Tower()[0].transform.localScale.x);
        DropOff(0f);
        Assert.Equal("(5.50, 0.50, 5.50)", Program.Tower()[0].transform.localScale.ToString());
        string[] pitches = output.ToString().Split('\n').Where(line => line.StartsWith("audio: scaleSound")).Select(line => line.Split(' ')[3]).ToArray();
        // Each pitch equals 2 to the power n/12 for n = 1, 3, 5, 6, 8, 10 and 11, printed to three
        // places.
        Assert.Equal(new[] { "1.059", "1.189", "1.335", "1.414", "1.587", "1.782", "1.888" }, pitches);

        Program.Wait(0.6f);
        // 0.6 s later the glow object has been destroyed.
        Assert.Null(Object.FindObjectOfType<ScaleManager>());
        Program.Wait(1f);
        // Seven placed blocks at 0.5 each raise the camera by 3.5.
        Assert.Equal(cameraY + 3.5f, Camera.main.transform.position.y, 0.01f);
    }

    [Fact]
    public void AMissZoomsTheCameraOutAndShowsTheGameOverPanel()
    {
        Play();
        // An offset of 6 exceeds the block width of 5, so nothing overlaps and the whole block
        // falls.
        DropOff(6f);

        Assert.Equal(GameManager.GameState.zoomCamOut, game.gameState);
        Assert.NotNull(Falling());

        Program.Wait(1.1f);
        Assert.Equal(GameManager.GameState.gameOver, game.gameState);
        Assert.True(game.menuPanel.gameObject.activeSelf);
        // The zoomed-out camera's orthographic size goes from the 8 set in BuildScene to 22.
        Assert.Equal(22f, Camera.main.orthographicSize, 0.01f);
    }

    [Fact]
    public void ABlockLeftAloneBouncesAtTheFarBorderAndTheNextComesInOnTheOtherAxis()
    {
        Play();
        DropOff(0f);
        Transform block = Program.Tower()[0].transform;

        Program.Wait(2.5f);
        float z = block.position.z;
        Frame();
        // The wall at z -12 is 0.2 thick, so a 5-wide block first touches it when its centre
        // reaches about -9.4, inside the lower bound checked; the next frame must carry it back up
        // z.
        Assert.InRange(z, -9.5f, -4f);
        Assert.True(block.position.z > z);

        DropOff(0f);
        // The third block comes in along x again, one height higher at y 1.5.
        Assert.Equal("(7.00, 1.50, 0.00)", Program.Tower()[0].transform.position.ToString());
    }

    [Fact]
    public void TheBestScoreFollowsTheScoreOnceItPassesAndOutlivesALowerGame()
    {
        // A stored best of 1 is kept until the score passes it.
        PlayerPrefs.SetInt("HiScore", 1);
        Play();
        DropOff(0f);
        Frame();
        Assert.Equal("BEST: 1", game.hiScoreText.text);
        DropOff(0f);
        Frame();
        Assert.Equal("BEST: 2", game.hiScoreText.text);

        DropOff(6f);
        Program.Wait(1.1f);
        game.gameoverPlayClicked();
        Play();
        DropOff(0f);
        Frame();
        Assert.Equal("1", game.scoreText.text);
        // The later game scores only 1, so the saved best of 2 still shows.
        Assert.Equal("BEST: 2", game.hiScoreText.text);
    }

    [Fact]
    public void PlayAgainClearsTheTowerAndWaitsForPlay()
    {
        Play();
        DropOff(1f);
        DropOff(6f);
        Program.Wait(1.1f);
        game.gameoverPlayClicked();

        // Play again returns to startup and removes every block but TowerTop.
        Assert.Equal(GameManager.GameState.startup, game.gameState);
        Assert.Equal("TowerTop", Assert.Single(GameObject.FindGameObjectsWithTag("stack")).name);
        Program.Wait(1.1f);
        Assert.Equal("0", game.scoreText.text);
        Assert.True(game.startupPanel.gameObject.activeSelf);
        Assert.False(game.menuPanel.gameObject.activeSelf);

        // From startup a tap only moves to the menu; no block is added.
        Tap();
        Assert.Equal(GameManager.GameState.menu, game.gameState);
        Assert.Single(GameObject.FindGameObjectsWithTag("stack"));
    }

    [Fact]
    public void SixteenPointsStartTheBackgroundFadingToANewColour()
    {
        Color tower = game.towerMaterial.GetColor("_Color1");
        Assert.Equal(tower, Program.Tower()[0].GetComponent<Renderer>().material.color);
        // A single black back colour makes any change of the background easy to see.
        game.GetComponent<ColorManager>().backColors = new[] { new Color(0f, 0f, 0f) };
        Color background = game.backgroundMaterial.GetColor("_Color1");

        Play();
        for (int drop = 1; drop <= 15; drop++)
        {
            DropOff(0f);
        }
        Program.Wait(1f);
        // Fifteen points leave the background as it was; the sixteenth starts the fade.
        Assert.Equal(background, game.backgroundMaterial.GetColor("_Color1"));

        DropOff(0f);
        Program.Wait(1f);
        Color fading = game.backgroundMaterial.GetColor("_Color1");
        Assert.NotEqual(background, fading);

        DropOff(6f);
        Frame();
        // One frame after a miss the background has not jumped: red stays within 0.01 of its faded
        // value.
        Assert.Equal(fading.r, game.backgroundMaterial.GetColor("_Color1").r, 0.01f);
        Program.Wait(0.9f);
        // 0.9 s after the miss the camera is still zooming out.
        Assert.Equal(GameManager.GameState.zoomCamOut, game.gameState);
    }

    [Fact]
    public void BlockColoursStepASixteenthABlockAndTheNextGradientStartsFromTheColourReached()
    {
        ColorManager colors = game.GetComponent<ColorManager>();
        // peekColor shows the next colour without moving on; getColor returns it and steps
        // forward.
        Color first = colors.peekColor();
        Color[] steps = Enumerable.Range(0, 16).Select(step => colors.getColor()).ToArray();
        Color reached = colors.peekColor();

        Assert.Equal(first, steps[0]);
        // Step k is Lerp(first, reached, k/16), so step 8 is halfway and step 15 is 15/16 of the
        // way.
        Assert.Equal(Color.Lerp(first, reached, 0.5f).ToString(), steps[8].ToString());
        Assert.Equal(Color.Lerp(first, reached, 15f / 16f).ToString(), steps[15].ToString());
        Assert.Equal(reached.ToString(), colors.getColor().ToString());
        // The seventeenth call returns reached itself, and the next peek shows a new target.
        Assert.NotEqual(reached.ToString(), colors.peekColor().ToString());
    }
}

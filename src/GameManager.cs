/*
 * Runs a stacking game in which a block slides above the tower and each tap or Space press cuts it
 * against the block below, keeping the overlap and dropping the overhang. Update drives a state
 * machine: startup, a camera and panel fade-in, menu, play after menuPlayClicked, then after a
 * miss a camera zoom-out into game over until gameoverPlayClicked resets. stackList holds the
 * tower bottom to top; during play its last entry is the moving block, which breakStackElement
 * compares with the entry before it. ColorManager, SoundManager, ScoreManager and CameraManager
 * supply colours, notes, score and camera height.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class GameManager : ManagerBase {
    
    // the cam
    public Camera mainCam;

    // reference to the Prefab. Drag a Prefab into this field in the Inspector.
    public GameObject stackGO;
    public GameObject towerGO;
    public GameObject scaleGO;

    /// <summary>
    /// Both materials take a two-colour gradient in _Color1 and _Color2; the background's second
    /// colour is the first scaled by 0.6.
    /// </summary>
    public Material backgroundMaterial;
    public Material towerMaterial;

    // for fading -------
    bool fadeBG;
    /// <summary>
    /// Progress from 0 to 1 of the background fade that play starts every 16 points.
    /// </summary>
    float fadeT;
    float t;
    // ----

    // fro phototones on scale game
    private int[] pitchArray = new int[] { 1, 3, 5, 6, 8, 10, 11, 12 };
    /// <summary>
    /// Index into pitchArray, whose values are semitone offsets handed to playScaleSound. It
    /// advances on each perfect cut and drops to 0 on any trimmed cut, so only an unbroken run of
    /// perfect cuts climbs the scale.
    /// </summary>
    private int pitch;

    /// <summary>
    /// Update's per-frame handle on the moving block; breakStackElement declares its own local of
    /// the same name.
    /// </summary>
    GameObject actualStackElement;
    /// <summary>
    /// Spawn point of the next block. Its y rises 0.5 per block, and on the block's travel axis it
    /// sits at 7 so the block starts off to the side.
    /// </summary>
    Vector3 actualStackPosition;

    /// <summary>
    /// Travel of the moving block, along x or z only. changeDirection flips its sign at the
    /// borders, and each new block switches the axis.
    /// </summary>
    Vector3 direction;

    /// <summary>
    /// Units per second; it grows by 0.2 per successful cut, so from 8 it reaches maxSpeed after
    /// about 40 cuts.
    /// </summary>
    float speed = 8f;
    float maxSpeed = 16f;

    /// <summary>
    /// Only the tower's own blocks; fallen overhang pieces are never added.
    /// </summary>
    List<GameObject> stackList = new List<GameObject>();

    // text mesh
    public Text scoreText;
    public Text hiScoreText;

    // color
    Color backColor;
    Color newBackColor;
    int gradientDirection;
    /// <summary>
    /// Random roll from 0 to 99 that picks between a palette background colour and the current
    /// block colour.
    /// </summary>
    int towerOrBack;

    #region GAME_STATE
    /// <summary>
    /// Update moves startup to fadeIn to menu by itself, menuPlayClicked enters game, and a miss
    /// leads to zoomCamOut and then gameOver, which only gameoverPlayClicked leaves.
    /// </summary>
    public enum GameState {
        startup,
        fadeIn,
        menu,
        game,
        zoomCamOut,
        gameOver
    }

    // panel UI
    public RectTransform startupPanel;
    public RectTransform scorePanel;
    public RectTransform menuPanel;

    public GameState gameState;

    /// <summary>
    /// Camera height at the moment of the miss; the zoom-out descends from it.
    /// </summary>
    float camYPos;

    #endregion

    void Awake () {
    }

    void Start()
    {
        resetGame();
    }

    /// <summary>
    /// Clears the tower, resets speed, the note chain and colours, places the base block and returns
    /// to startup.
    /// </summary>
    public void resetGame()
    {
        speed = 8f;
        pitch = 0;

        // Runs before createTopElement, so the tag search can't also pick up the new base block.
        clearGameObjects();

        startupPanel.anchoredPosition = new Vector2(-1080f, 0);

        // With z at -1, createStackElement sends the first moving block along -x, starting from x
        // = 7.
        direction = new Vector3(0f, 0f, -1f);
        actualStackPosition = new Vector3(7, 0f, 0f);

        // A fresh colour pair before setBaseColors and createTopElement peek at it, so the base
        // block and the tower material share the colour the first moving block will get.
        colorManager.getRandomColors();
        setBaseColors();

        createTopElement();

        fadeBG = false;

        gameState = GameState.startup;
    }

    public void clearGameObjects()
    {
        // Destroing all gameObjects
        stackList.Clear();

        // Destroys by tag rather than through stackList, so fallen overhang pieces, which are
        // never in the list, also go if they carry the tag.
        GameObject[] objects = GameObject.FindGameObjectsWithTag("stack");

        foreach (GameObject obj in objects)
        {
            Destroy(obj);
        }
    }

    /// <summary>
    /// Colours the tower material with the current gradient colour without advancing it, then takes
    /// a 50/50 roll between a random palette colour and that same colour for the background.
    /// </summary>
    public void setBaseColors()
    {
       Color c = colorManager.peekColor();

       towerMaterial.SetColor("_Color1", c);
       towerMaterial.SetColor("_Color2", c);

       towerOrBack = Random.Range(0, 100);
       if (towerOrBack < 50)
       {
           backColor = colorManager.getBackColor();
       }
       else
       {
           backColor = c;
       }
       // Color times a float scales alpha as well as red, green and blue.
       setBackgroundColor(backColor, backColor * 0.6f);
    }

   public void setBackgroundColor(Color c1, Color c2)
    {
      backgroundMaterial.SetColor("_Color1", c1);
      backgroundMaterial.SetColor("_Color2", c2);
    }

    // Create the first element
    public void createTopElement()
    {
        // Base block: a 5 by 5 footprint centred on the origin with its top at y = 0.25. Its name
        // lacks "stackElement", so BorderManager never reacts to it.
        GameObject tempStackElement;

        tempStackElement = (GameObject)Instantiate(stackGO, new Vector3(0f, -0.25f, 0f), Quaternion.identity);

        tempStackElement.transform.localScale = new Vector3(5f, 1f, 5f);

        tempStackElement.name = "TowerTop";
        tempStackElement.GetComponent<Renderer>().material.color = colorManager.peekColor();
        stackList.Add(tempStackElement);
    }

    // Create the elements which player will stack
    public void createStackElement()
    {
        // Spawns the first moving block and is used only by menuPlayClicked. It never sets a
        // scale, so the block keeps the prefab's size.
        GameObject tempStackElement;

        tempStackElement = (GameObject)Instantiate(stackGO, actualStackPosition, Quaternion.identity);

        // After a reset the position (7, 0, 0) becomes (7, 0.5, 0): one block height above the
        // base's centre.
        actualStackPosition += new Vector3(0f, 0.5f, 0f);

        if (direction.z == -1)
        {
            direction = new Vector3(-1, 0, 0);

            actualStackPosition.x = 7;
            actualStackPosition.z = 0;
        }
        else
        {
            direction = new Vector3(0, 0, -1);

            actualStackPosition.x = 0;
            actualStackPosition.z = 7;
        }

        // This name is what BorderManager's trigger checks before reversing direction.
        tempStackElement.name = "stackElement";
        tempStackElement.transform.position = actualStackPosition;
        tempStackElement.GetComponent<Renderer>().material.color = colorManager.getColor();
        stackList.Add(tempStackElement);
    }

    public void createNextStackElement()
    {
        // Every later block is a clone of the current top, so it inherits that block's trimmed
        // footprint and colour settings before the colour is replaced.
        GameObject tempStackElement;

        tempStackElement = (GameObject)Instantiate(stackList[stackList.Count - 1], Vector3.zero, Quaternion.identity);

        actualStackPosition += new Vector3(0f, 0.5f, 0f);

        // Tests for any z travel rather than -1, because changeDirection may have turned -z into
        // +z.
        if (direction.z != 0)
        {
            direction = new Vector3(-1, 0, 0);

            actualStackPosition.x = 7;
            // The new block starts at x = 7 but keeps the top's z, so only its x offset decides
            // the next cut.
            actualStackPosition.z = stackList[stackList.Count - 1].transform.position.z;
        }
        else 
        {
            direction = new Vector3(0, 0, -1);

            actualStackPosition.x = stackList[stackList.Count - 1].transform.position.x;
            actualStackPosition.z = 7;
        }

        tempStackElement.name = "stackElement";
        tempStackElement.transform.position = actualStackPosition;
        tempStackElement.GetComponent<Renderer>().material.color = colorManager.getColor();
        stackList.Add(tempStackElement);
    }

    private bool breakStackElement()
    {
        // Needs at least two entries; during play the list always holds the base plus the moving
        // block.
        GameObject actualStackElement = stackList[stackList.Count - 1];

        GameObject prevStackElement = stackList[stackList.Count - 2];

        GameObject tempScaleGO;
       
        // No x travel means the block moves along z, so the z extents are cut; the else branch
        // repeats the same steps on x.
        if (direction.x == 0)
        {
            // Perfec cut !!!
            if (Mathf.Abs(prevStackElement.transform.position.z - actualStackElement.transform.position.z) < 0.25f)
            {
                // Snaps onto the lower block's x and z while keeping its own height, so small
                // misses under 0.25 leave no overhang.
                actualStackElement.transform.position = new Vector3(prevStackElement.transform.position.x, actualStackElement.transform.position.y, prevStackElement.transform.position.z);

				// efecto visual, el big letter scale
				tempScaleGO = (GameObject)Instantiate(scaleGO, Vector3.zero, Quaternion.identity);
				// Spawns a ScaleManager object that shows a fading outline slightly larger than
				// the block.
				tempScaleGO.GetComponent<ScaleManager>().setPos(actualStackElement.transform.position, actualStackElement.transform.localScale);

                // play the sound efect        
                soundManager.playScaleSound(pitchArray[pitch]);
                // Over eight perfect cuts in a row, pitch goes 1 to 7 and then wraps to 0 on the
                // eighth.
                pitch = (pitch + 1) % pitchArray.Length;
                // check for 7 consecutive ok and add some size
                if (pitch == 7)
                {
                    // The growth lands on the 7th perfect cut in a row and then on every 8th after
                    // it (15th, 23rd and so on). It widens x and z by 0.5 each.
                    actualStackElement.transform.localScale = new Vector3(actualStackElement.transform.localScale.x + 0.5f, actualStackElement.transform.localScale.y, actualStackElement.transform.localScale.z + 0.5f);
                }

                return true;
            }

            // ->                                    <-
            // |min--- T0 ----maxMIn--- T1 ----maxMax|
            // ->  <-
            float minMaxElementZ = actualStackElement.GetComponent<Renderer>().bounds.center.z - actualStackElement.GetComponent<Renderer>().bounds.extents.z;
            float maxMaxElementZ = actualStackElement.GetComponent<Renderer>().bounds.center.z + actualStackElement.GetComponent<Renderer>().bounds.extents.z;

            float minMaxPrevElementZ = prevStackElement.GetComponent<Renderer>().bounds.center.z - prevStackElement.GetComponent<Renderer>().bounds.extents.z;
            float maxMaxPrevElementZ = prevStackElement.GetComponent<Renderer>().bounds.center.z + prevStackElement.GetComponent<Renderer>().bounds.extents.z;

            // The overlap of the two extents: with the moving block at 1 to 6 and the lower block
            // at -2.5 to 2.5, it runs from 1 to 2.5, 1.5 long.
            float intersectionRangeMin = Mathf.Max(minMaxElementZ, minMaxPrevElementZ);
            float intersectionRangeMax = Mathf.Min(maxMaxElementZ, maxMaxPrevElementZ);

            // An empty or negative overlap means a full miss, handled after both branches.
            if (intersectionRangeMin < intersectionRangeMax)
            {
                // Two fresh prefab copies: newStackElement keeps the overlap on the tower, and
                // oldStackElement becomes the falling overhang.
                GameObject newStackElement = (GameObject)Instantiate(stackGO, Vector3.zero, Quaternion.identity);
                GameObject oldStackElement = (GameObject)Instantiate(stackGO, Vector3.zero, Quaternion.identity);

                Vector3 newScale = actualStackElement.transform.localScale;
                newScale.z = intersectionRangeMax - intersectionRangeMin;
                newStackElement.transform.localScale = newScale;

                Vector3 newNewStackElementPosition = actualStackElement.transform.position;
                // Default layout for a block that overshot toward +z: the kept part sits at the
                // low end and the overhang at the high end. In the example the kept part is
                // centred at 1 + 1.5 / 2 = 1.75. The overhang is 5 - 1.5 = 3.5 long, centred at 6
                // - 1.75 = 4.25. The overhang length uses localScale as the block's length, which
                // matches the bounds only for a mesh one unit long.
                newNewStackElementPosition.z = minMaxElementZ + ((intersectionRangeMax - intersectionRangeMin) / 2);
                newStackElement.transform.position = newNewStackElementPosition;
                newStackElement.GetComponent<Renderer>().material.color = actualStackElement.GetComponent<Renderer>().material.color;

                Vector3 newOldStackElementScale = actualStackElement.transform.localScale;
                newOldStackElementScale.z = actualStackElement.transform.localScale.z - (intersectionRangeMax - intersectionRangeMin);
                oldStackElement.transform.localScale = newOldStackElementScale;

                Vector3 newOldStackElementPosition = actualStackElement.transform.position;
                newOldStackElementPosition.z = maxMaxElementZ - ((actualStackElement.transform.localScale.z - (intersectionRangeMax - intersectionRangeMin)) / 2);
                oldStackElement.transform.position = newOldStackElementPosition;

                oldStackElement.GetComponent<Renderer>().material.color = actualStackElement.GetComponent<Renderer>().material.color;

                // If the moving block starts below the lower block's start, the overhang is on the
                // low side, so both centres are mirrored to the other end.
                if (minMaxElementZ < minMaxPrevElementZ)
                {
                    newOldStackElementPosition = newStackElement.transform.position;
                    newOldStackElementPosition.z = maxMaxElementZ - ((intersectionRangeMax - intersectionRangeMin) / 2);
                    newStackElement.transform.position = newOldStackElementPosition;

                    newOldStackElementPosition = oldStackElement.transform.position;
                    newOldStackElementPosition.z = minMaxElementZ + ((actualStackElement.transform.localScale.z - (intersectionRangeMax - intersectionRangeMin)) / 2);
                    oldStackElement.transform.position = newOldStackElementPosition;
                }

                // Replacing the top entry makes the next cut compare against the trimmed part and
                // the next clone inherit its size.
                stackList[stackList.Count - 1] = newStackElement;

                // Only the overhang gets physics; the kept part stays where it is placed.
                oldStackElement.AddComponent<Rigidbody>();

                if (minMaxElementZ < minMaxPrevElementZ)
                {
                    // The torque sign follows the side the overhang fell from, so pieces from the
                    // two sides tumble in opposite senses.
                    oldStackElement.GetComponent<Rigidbody>().AddTorque(Random.Range(-80, -120), 0, 0);
                }
                else
                {
                    oldStackElement.GetComponent<Rigidbody>().AddTorque(Random.Range(80, 120), 0, 0);
                }

                // The untrimmed moving block goes, now that the two pieces replace it.
                Destroy(actualStackElement);

                // A trimmed cut ends the run of perfect cuts and restarts the note scale.
                pitch = 0;

                soundManager.playCrackSound();

                return true;
            }
        }
        else
        {
          // Perfec cut !!!
            if (Mathf.Abs(prevStackElement.transform.position.x - actualStackElement.transform.position.x) < 0.25f)
            {
                actualStackElement.transform.position = new Vector3(prevStackElement.transform.position.x, actualStackElement.transform.position.y, prevStackElement.transform.position.z);

                // efecto visual, el big letter scale
                tempScaleGO = (GameObject)Instantiate(scaleGO, Vector3.zero, Quaternion.identity);
                tempScaleGO.GetComponent<ScaleManager>().setPos(actualStackElement.transform.position, actualStackElement.transform.localScale);

                // play the sound efect        
                soundManager.playScaleSound(pitchArray[pitch]);
                pitch = (pitch + 1) % pitchArray.Length;

                // check for 7 consecutive ok and add some size
                if (pitch == 7)
                {
                    actualStackElement.transform.localScale = new Vector3(actualStackElement.transform.localScale.x + 0.5f, actualStackElement.transform.localScale.y, actualStackElement.transform.localScale.z + 0.5f);
                }

                return true;
            }

            // ->                                    <-
            // |min--- T0 ----maxMIn--- T1 ----maxMax|
            // ->  <-
            float minMaxElementX = actualStackElement.GetComponent<Renderer>().bounds.center.x - actualStackElement.GetComponent<Renderer>().bounds.extents.x;
            float maxMaxElementX = actualStackElement.GetComponent<Renderer>().bounds.center.x + actualStackElement.GetComponent<Renderer>().bounds.extents.x;

            float minMaxPrevElementX = prevStackElement.GetComponent<Renderer>().bounds.center.x - prevStackElement.GetComponent<Renderer>().bounds.extents.x;
            float maxMaxPrevElementX = prevStackElement.GetComponent<Renderer>().bounds.center.x + prevStackElement.GetComponent<Renderer>().bounds.extents.x;

            float intersectionRangeMin = Mathf.Max(minMaxElementX, minMaxPrevElementX);
            float intersectionRangeMax = Mathf.Min(maxMaxElementX, maxMaxPrevElementX);

            if (intersectionRangeMin < intersectionRangeMax)
            {
                GameObject newStackElement = (GameObject)Instantiate(stackGO, Vector3.zero, Quaternion.identity);
                GameObject oldStackElement = (GameObject)Instantiate(stackGO, Vector3.zero, Quaternion.identity);

                Vector3 newScale = actualStackElement.transform.localScale;
                newScale.x = intersectionRangeMax - intersectionRangeMin;
                newStackElement.transform.localScale = newScale;

                Vector3 newNewStackElementPosition = actualStackElement.transform.position;
                newNewStackElementPosition.x = minMaxElementX + ((intersectionRangeMax - intersectionRangeMin) / 2);
                newStackElement.transform.position = newNewStackElementPosition;
                newStackElement.GetComponent<Renderer>().material.color = actualStackElement.GetComponent<Renderer>().material.color;

                Vector3 newOldStackElementScale = actualStackElement.transform.localScale;
                newOldStackElementScale.x = actualStackElement.transform.localScale.x - (intersectionRangeMax - intersectionRangeMin);
                oldStackElement.transform.localScale = newOldStackElementScale;

                Vector3 newOldStackElementPosition = actualStackElement.transform.position;
                newOldStackElementPosition.x = maxMaxElementX - ((actualStackElement.transform.localScale.x - (intersectionRangeMax - intersectionRangeMin)) / 2);
                oldStackElement.transform.position = newOldStackElementPosition;

                oldStackElement.GetComponent<Renderer>().material.color = actualStackElement.GetComponent<Renderer>().material.color;

                if (minMaxElementX < minMaxPrevElementX)
                {
                    newOldStackElementPosition = newStackElement.transform.position;
                    newOldStackElementPosition.x = maxMaxElementX - ((intersectionRangeMax - intersectionRangeMin) / 2);
                    newStackElement.transform.position = newOldStackElementPosition;

                    newOldStackElementPosition = oldStackElement.transform.position;
                    newOldStackElementPosition.x = minMaxElementX + ((actualStackElement.transform.localScale.x - (intersectionRangeMax - intersectionRangeMin)) / 2);
                    oldStackElement.transform.position = newOldStackElementPosition;
                }

                stackList[stackList.Count - 1] = newStackElement;

                oldStackElement.AddComponent<Rigidbody>();

                if (minMaxElementX < minMaxPrevElementX)
                {
                    oldStackElement.GetComponent<Rigidbody>().AddTorque(0, 0, Random.Range(80, 120));
                }
                else
                {
                    oldStackElement.GetComponent<Rigidbody>().AddTorque(0, 0, Random.Range(-80, -120));
                }

                Destroy(actualStackElement);

                pitch = 0;

                soundManager.playCrackSound();

                return true;
            }
        }

        // Full miss: the block gets physics and falls but stays in stackList until the next reset
        // clears the list.
        stackList[stackList.Count - 1].AddComponent<Rigidbody>();

        return false;
    }

    /// <summary>
    /// Called by BorderManager; only the sign changes, so the block bounces back on the same axis.
    /// </summary>
    public void changeDirection()
    {
        direction *= -1f;
    }

    void Update()
    {
        // The score labels are refreshed every frame in every state.
        scoreText.text = scoreManager.getScore().ToString();
        hiScoreText.text = "BEST: " + scoreManager.getHiScore().ToString();

        // fading the color
        if (fadeBG)
        {
            // Fades the background over about 5 seconds, since fadeT rises by 0.2 per second.
            if (fadeT < 1)
            {
                fadeT += Time.deltaTime * 0.2f;

                Color c = Color.Lerp(backColor, newBackColor, fadeT);

                setBackgroundColor(c, c * 0.6f);
            }
            else
            {
                fadeBG = false;
                // The reached colour becomes the start of the next fade.
                backColor = newBackColor;
            }
        }

        // menu has no case and gameOver does nothing; both wait for the button handlers.
        switch (gameState)
        {
            // Runs for a single frame: it places the camera high at y = 30 and parks the startup
            // panel off screen to the left.
            case GameState.startup:
                            // set cam pos
                            Camera.main.orthographicSize = 8f;
                            Camera.main.transform.position = new Vector3(-10, 30, -10);
                            startupPanel.anchoredPosition = new Vector3(-1080, 0);

                            startupPanel.gameObject.SetActive(true);
                            menuPanel.gameObject.SetActive(false);
                            scorePanel.gameObject.SetActive(false);

                            scoreManager.clearScore();
                            t = 0;
                            // t is shared by fadeIn and zoomCamOut, which never run at once; the
                            // background fade keeps its own fadeT.
                            gameState = GameState.fadeIn;
                // t counts seconds, so each of the easing phases below lasts about one second.
                break;

            case GameState.fadeIn:
                            if (t < 1)
                            {
                                t += Time.deltaTime;

                                // Eases the camera from y = 30 down to 10. At t = 0.5 it is at 30
                                // + 20 * 0.5 * (0.5 - 2) = 15, three quarters of the way.
                                float newCamY = easyEasing.easeOutQuad(t, 30f, -20f, 1f);

                                // move the camera
                                Camera.main.transform.position = new Vector3(-10, newCamY, -10);

                                // Slides the startup panel from x = -1080 to 0 on the same curve.
                                float newPanelX = easyEasing.easeOutQuad(t, -1080f, 1080f, 1f);

                                startupPanel.anchoredPosition = new Vector3(newPanelX , 0);
                            }
                            else
                            {
                                gameState = GameState.menu;
                            }
                break;

            case GameState.game:
                            // Read fresh each frame because breakStackElement and
                            // createNextStackElement replace or append the last entry.
                            actualStackElement = stackList[stackList.Count - 1];
                            // At speed 8 and 60 frames per second this is about 0.13 units per
                            // frame.
                            actualStackElement.transform.position += direction * speed * Time.deltaTime;

                            if (Input.GetKeyDown(KeyCode.Space) || Input.GetMouseButtonDown(0))
                            {
                                if (breakStackElement())
                                {
                                    // Speed is checked before the increment, so it can end
                                    // slightly above maxSpeed.
                                    if (speed < maxSpeed)
                                    {
                                        speed += 0.2f;
                                    }

                                    createNextStackElement();
                                    // The camera target rises 0.5, matching the height step of
                                    // each new block.
                                    cameraManager.moveUp();

                                    scoreManager.addScore();
                                    // Every 16th point starts a background fade: 80% of the time
                                    // to a palette colour, otherwise to the current block gradient
                                    // colour.
                                    if (scoreManager.getScore() % 16 == 0)
                                    {
                                        towerOrBack = Random.Range(0, 100);
                                        if (towerOrBack < 80)
                                        {
                                            newBackColor = colorManager.getBackColor();
                                        }
                                        else
                                        {
                                            newBackColor = colorManager.peekColor();
                                        }
                                        fadeT = 0;
                                        fadeBG = true;
                                    }
                                }
                                else
                                {
                                    // A miss starts the zoom-out from the camera's current height.
                                    t = 0;
                                    camYPos = Camera.main.transform.position.y;

                                    gameState = GameState.zoomCamOut;
                                }
                            }

                break;

            case GameState.zoomCamOut:
                            if (t < 1)
                            {
                                t += Time.deltaTime;

                                 // Over about a second the orthographic size grows from 8 to 22
                                 // and the camera drops 8 units, showing the whole tower.
                                 float zoomCam = easyEasing.easeOutQuad(t, 8f, 14f, 1f);
                                 float posCamY = easyEasing.easeOutQuad(t, camYPos, -8f, 1f);

                                 Camera.main.orthographicSize = zoomCam;
                                 Vector3 tempPos = Camera.main.transform.position;
                                 tempPos.y = posCamY;
                                 Camera.main.transform.position = tempPos;

                            }
                            else
                            {
                                gameState = GameState.gameOver;
                                // menuPanel only appears once the zoom has finished.
                                menuPanel.gameObject.SetActive(true);
                            } 
                break;

             case GameState.gameOver:

                break;
        }
    }

    public void menuPlayClicked()
    {
        // Parks the startup panel off screen before hiding it, matching where startup places it.
        startupPanel.anchoredPosition = new Vector3(-1080, 0);

        startupPanel.gameObject.SetActive(false);
        scorePanel.gameObject.SetActive(true);

        // The camera target resets to where the fade-in left the camera, so CameraManager's moveUp
        // steps start from there and the camera doesn't jump back.
        cameraManager.setTargetPos();
        // The base block from resetGame must exist first, since the game state compares the moving
        // block with it.
        createStackElement();

        gameState = GameState.game;
    }

    // play click
    public void gameoverPlayClicked()
    {
        // A full reset; the next Update runs startup and replays the fade-in.
        resetGame();
    }
}

/*
 * Builds and runs a word-search game on the surface of a cube. The cube has six 7×7 faces of
 * letter tiles, 294 cells in all, each indexed as side*49 + row*7 + column, and the player finds
 * 24 hidden words against a countdown. Awake sets up the chapter's scenery and skybox, collects
 * the scene's cube objects and fills every cell with a random letter. createPuzzleFromFile then
 * reads the level's word list, places 24 words by walking across faces with the getNextVector4
 * family, and spawns one tile copy per cell. selectLetter, unselectLetter, markFoundWord and
 * checkPuzzleTilesWon swap those copies between normal, green and blue templates, and updateScore
 * adds the remaining countdown to the score; static fields share chapter, level and pause and win
 * state with other scripts.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Awake stores the instance in the static gameGui, so other scripts that read it see whichever
/// instance woke last.
/// </summary>
public class GameGUI : MonoBehaviour
{
    /// <summary>
    /// Integer face codes, used as switch labels when a float side taken from a Vector4 is cast to
    /// int. They match the float constants further down and the order of faces in arrayTiles: front
    /// 0..48, left 49..97, right 98..146, up 147..195, down 196..244, back 245..293.
    /// </summary>
    private const int FRONT_INT = 0;
    private const int LEFT_INT = 1;
    private const int RIGHT_INT = 2;
    private const int UP_INT = 3;
    private const int DOWN_INT = 4;
    private const int BACK_INT = 5;
    /// <summary>
    /// Integer direction codes for switching on the w component of a position Vector4.
    /// getNextVector4 maps codes 4 to 7 onto the four straight steps.
    /// </summary>
    private const int GO_LEFT_INT = 0;
    private const int GO_RIGHT_INT = 1;
    private const int GO_UP_INT = 2;
    private const int GO_DOWN_INT = 3;
    private const int GO_DIAG_LEFT_UP_INT = 4;
    private const int GO_DIAG_LEFT_DOWN_INT = 5;
    private const int GO_DIAG_RIGHT_UP_INT = 6;
    private const int GO_DIAG_RIGHT_DOWN_INT = 7;
    public GUISkin guiskin;
    public GUISkin guiskinIpad3;
    public static int currentChoose;
    /// <summary>
    /// Holds the green tile copy made by selectLetter; unselectLetter and Start set it back to
    /// null.
    /// </summary>
    public static GameObject selectedtile;
    /// <summary>
    /// Scene cube objects found by name in addTilesToArray, one per cell. After hideAllTiles they
    /// stay inactive and supply positions and letter templates for the copies in
    /// arrayTilesInPuzzle.
    /// </summary>
    GameObject[] arrayTiles = new GameObject[294];
    /// <summary>
    /// Letter index per cell, 0 for 'a' through 25 for 'z', as produced by subtracting 97 from a
    /// lowercase character code.
    /// </summary>
    int[] arrayTileLetters = new int[294];
    /// <summary>
    /// Set by applyLetterAtPos when a placed word claims a cell; testAtPos lets a later word cross
    /// such a cell only with the same letter.
    /// </summary>
    bool[] arrayTilesUsed = new bool[294];
    /// <summary>
    /// Set by markFoundWord for each cell of a found word, so that unselectLetter restores a blue
    /// tile there rather than a normal one.
    /// </summary>
    bool[] arrayTilesFound = new bool[294];
    int totaltiles = 294;
    /// <summary>
    /// Letter templates indexed by letter. Normal ones come from scene cubes 0..25, green from
    /// 98..123 and blue from 245..270, all filled in addTilesToArray.
    /// </summary>
    GameObject[] arrayNormalTiles = new GameObject[26];
    GameObject[] arrayGreenTiles = new GameObject[26];
    GameObject[] arrayBlueTiles = new GameObject[26];
    int totalalphabettiles = 26;
    /// <summary>
    /// Live tile copies, one per cell index. Selection and found handling destroy and replace
    /// entries in place, so any other reference to an old copy goes stale.
    /// </summary>
    GameObject[] arrayTilesInPuzzle = new GameObject[294];
    /// <summary>
    /// Number of valid entries in arrayTilesInPuzzle, which bounds the show, hide, search and
    /// destroy loops.
    /// </summary>
    int puzzletiles = 294;
    /// <summary>
    /// Words still available for placement, read from the level file as strings;
    /// randomlyPickWordsAndAssignLocations removes each word it places.
    /// </summary>
    List<object> arrayAvailableWords = new List<object>();
    /// <summary>
    /// The 24 placed words in placement order. Slot i lines up with boolPuzzleWordsFound[i] and
    /// with entry i of arrayPuzzleWordLocationsArray.
    /// </summary>
    string[] arrayPuzzleWordStrings = new string[24];
    bool[] boolPuzzleWordsFound = new bool[24];
    /// <summary>
    /// One List of Vector3 (side, row, column) per placed word, from first letter to last. Entries
    /// are added only on a successful placement, which keeps the list index in step with
    /// arrayPuzzleWordStrings.
    /// </summary>
    List<object> arrayPuzzleWordLocationsArray = new List<object>();
    string strPuzzleDescription = string.Empty;
    /// <summary>
    /// Scratch list of Vector4 (side, row, column, direction) for the word being tried. testAtPos
    /// appends each accepted cell, and randomlyPlaceWord resets the list on every attempt.
    /// </summary>
    List<object> arrayLastLocations = new List<object>();
    /// <summary>
    /// Found-effect copies from the most recent found word; markFoundWord and destroyAllTiles
    /// destroy them before starting over.
    /// </summary>
    List<object> arrayLastSelectedWordSpecialEffects = new List<object>();

    /// <summary>
    /// Game state flags shared as statics. Start resets them for each play, and Counter, Update and
    /// OnGUI read them.
    /// </summary>
    public static bool playedTimeOutSound = false;
    public static bool timedOut = false;
    public static bool gamePlaying = false;
    public static bool gameFinished = false;
    public static bool gamePaused = false;
    public static bool escPaused = false;
    public static bool showWin = false;
    public static bool showLose = false;
    /// <summary>
    /// Zero-based chapter and level. A chapter of -1 means none has been set, and Awake then loads
    /// the startGame scene instead of building a puzzle.
    /// </summary>
    public static int globalChapter = -1;
    public static int globalLevel = -1;
    /// <summary>
    /// totalPoints accumulates the countdown value left at each updateScore. counter is the live
    /// countdown, reset to startingPoints after every scored word.
    /// </summary>
    public static int totalPoints = 0;
    public static int startingPoints = 9000;
    public static int counter = 9000;
    public static int starsWon = 0;
    public static float showAdsTime = -1;
    public static float originalFOV = 85;
    public static GameObject selectedeffect;
    public static GameObject selectedeffect2;
    public static GameObject endofgameeffect;
    public static GameObject foundeffect;
    /// <summary>
    /// Score thresholds for one to three stars, set in createPuzzleFromFile and compared in
    /// checkPuzzleTilesWon.
    /// </summary>
    public static int star1Points = 0;
    public static int star2Points = 0;
    public static int star3Points = 0;
    /// <summary>
    /// Float copies of the face and direction codes, used when building Vector4 values, whose
    /// components are floats.
    /// </summary>
    private const float FRONT = 0;
    private const float LEFT = 1;
    private const float RIGHT = 2;
    private const float UP = 3;
    private const float DOWN = 4;
    private const float BACK = 5;
    private const float GO_LEFT = 0;
    private const float GO_RIGHT = 1;
    private const float GO_UP = 2;
    private const float GO_DOWN = 3;
    private const float GO_DIAG_LEFT_UP = 4;
    private const float GO_DIAG_LEFT_DOWN = 5;
    private const float GO_DIAG_RIGHT_UP = 6;
    private const float GO_DIAG_RIGHT_DOWN = 7;

    /// <summary>
    /// resetDoubleClickTimer forwards to this component.
    /// </summary>
    public JoystickCircle joystickSingle;
    public GameObject joystick;

    public GameObject centroCamera;

    public static GameGUI gameGui;

    float adjustGX;
    float adjustGY;
    float adjustGZ;
    float adjustX;
    float adjustY;
    float adjustZ;

    /// <summary>
    /// spriteText shows the countdown and spriteTextScore the running total; Update positions both.
    /// </summary>
    public SpriteText spriteText;
    public SpriteText spriteTextScore;

    /// <summary>
    /// Per-chapter scenery roots for chapters 0 to 3, in this order; Awake deactivates every one
    /// except the current chapter's.
    /// </summary>
    public static GameObject AmbienteHabitacion;
    public static GameObject AmbienteCallejon;
    public static GameObject AmbienteParque;
    public static GameObject AmbienteMuseo;

    public void Awake()
    {
        // Set first so the static reference exists even when the method returns early below.
        gameGui = this;

        // Clears all 24 word slots and found flags, so OnGUI and foundWord start from an empty
        // state.
        for (int arrayRow = 0; arrayRow < 24; arrayRow++)
        {
            arrayPuzzleWordStrings[arrayRow] = string.Empty;
            boolPuzzleWordsFound[arrayRow] = false;
        }

        arrayPuzzleWordLocationsArray = new List<object>();

        // Update toggles this object on and off according to gamePaused.
        joystick = GameObject.Find("GuiMenu");

        // A chapter of -1 means this scene was opened with no chapter chosen. The code defaults to
        // the first chapter and level, loads the startGame scene and skips the puzzle build.
        if (globalChapter == -1)
        {
            globalChapter = 0;
            globalLevel = 0;

            Application.LoadLevelAsync("startGame");
            return;
        }
        
        // Each scenery root is looked up and switched off unless its number equals globalChapter;
        // a chapter outside 0..3 leaves all four off.
        AmbienteHabitacion = GameObject.Find("AmbienteHabitacion");
        if (globalChapter != 0)
        {
            AmbienteHabitacion.transform.active = false;
        }

        AmbienteCallejon = GameObject.Find("AmbienteCallejon");
        if (globalChapter != 1)
        {
            AmbienteCallejon.transform.active = false;
        }

        AmbienteParque = GameObject.Find("AmbienteParque");
        if (globalChapter != 2)
        {
            AmbienteParque.transform.active = false;
        }

        AmbienteMuseo = GameObject.Find("AmbienteMuseo");
        if (globalChapter != 3)
        {
            AmbienteMuseo.transform.active = false;
        }

        CharacterController centroController = (CharacterController)centroCamera.GetComponent(typeof(CharacterController));
        centroController.radius = 0.005f;

        // Effect objects are found by name and switched off. markFoundWord later copies
        // foundeffect, and checkPuzzleTilesWon switches endofgameeffect back on.
        selectedeffect = GameObject.Find("ParticlePrefab MysticPool");
        selectedeffect.transform.active = false;
        selectedeffect2 = GameObject.Find("ParticlePrefab Magicka");
        selectedeffect2.transform.active = false;
        endofgameeffect = GameObject.Find("endOfGameEffect");
        endofgameeffect.transform.active = false;
        foundeffect = GameObject.Find("foundEffect");
        foundeffect.transform.active = false;

        // Reset here, before Start copies startingPoints into counter.
        startingPoints = 9000;
        timedOut = false;

        // Loads the skybox material for the chapter from Resources; any other chapter number keeps
        // the current skybox.
        switch (globalChapter)
        {
            case 0:
                RenderSettings.skybox = Resources.Load("SkyBoxHabitacion/SkyBoxHabitacion") as Material;
                break;
            case 1:
                RenderSettings.skybox = Resources.Load("SkyBoxCallejon/SkyBoxCallejon") as Material;
                break;
            case 2:
                RenderSettings.skybox = Resources.Load("SkyBoxParque/SkyBoxParque") as Material;
                break;
            case 3:
                RenderSettings.skybox = Resources.Load("SkyBoxMuseo/SkyBoxMuseo") as Material;
                break;
        }

        // Order matters here. Tiles must be collected before their letters are filled, hidden and
        // copied, and createPuzzleFromFile writes placed words over the random letters before
        // spawning tiles.
        addTilesToArray();
        
        fillLetterArrayWithXs();
        fillLetterArrayWithRandomLetters();

        hideAllTiles();
        createPuzzleFromFile();
    }
    /// <summary>
    /// Gives every cell a random letter from 0 to 25, because Random.Range with int bounds excludes
    /// the upper bound, and clears its used and found flags. Placed words later overwrite some
    /// cells, and the rest stay as filler.
    /// </summary>
    public void fillLetterArrayWithRandomLetters()
    {
        for (int i = 0; i < totaltiles; i++)
        {
            arrayTileLetters[i] = UnityEngine.Random.Range(0, totalalphabettiles);
            arrayTilesUsed[i] = false;
            arrayTilesFound[i] = false;
        }
    }
    /// <summary>
    /// Sets every cell to letter 23, which is 'x' under the minus-97 mapping, and clears the used
    /// and found flags.
    /// </summary>
    public void fillLetterArrayWithXs()
    {
        for (int i = 0; i < totaltiles; i++)
        {
            arrayTileLetters[i] = 23;
            arrayTilesUsed[i] = false;
            arrayTilesFound[i] = false;
        }
    }
    /// <summary>
    /// Spawns one normal-letter tile per cell from the template for that cell's letter. Each tile
    /// takes the scene cube's rotation and its position scaled by 1.22 from the world origin; a
    /// cube at (0, 0, 5), for example, gets a tile at (0, 0, 6.1).
    /// </summary>
    public void createPuzzleFromLetterArray()
    {
        for (int i = 0; i < totaltiles; i++)
        {
            GameObject go = arrayTiles[i];
            Vector3 vct3active = go.transform.position;
            Quaternion qrnCopy = go.transform.rotation;
            vct3active.x *= 1.22f;
            vct3active.y *= 1.22f;
            vct3active.z *= 1.22f;
            // The templates were deactivated by hideAllTiles and Instantiate keeps that state, so
            // these copies start inactive until showAllPuzzleTiles runs.
            GameObject nextTile = (GameObject)GameObject.Instantiate(arrayNormalTiles[arrayTileLetters[i]], vct3active, qrnCopy);
            // The copy is named with its cell index as a string, for example "123", and gets a
            // LetterTileScript of its own.
            nextTile.name = string.Empty + i;
            nextTile.AddComponent<LetterTileScript>();
            arrayTilesInPuzzle[i] = nextTile;
        }
        puzzletiles = totaltiles;
    }
    /// <summary>
    /// Resets the shared statics for a new play and starts the countdown.
    /// </summary>
    public void Start()
    {
        playedTimeOutSound = false;
        timedOut = false;

        gamePlaying = true;
        gameFinished = false;
        gamePaused = false;
        escPaused = false;

        showWin = false;
        showLose = false;

        totalPoints = 0;
        counter = startingPoints;

        starsWon = 0;

        selectedtile = null;

        // Counter is invoked every 0.01 s from now on, so the 9000 starting ticks span 90 s at
        // that rate.
        InvokeRepeating("Counter", 0.01f, 0.01f);
    }
    /// <summary>
    /// Banks whatever is left on the countdown, so faster finds score more: finding a word with
    /// counter at 7500 adds 7500 to totalPoints. The countdown then restarts at startingPoints and
    /// the timeout state clears.
    /// </summary>
    public void updateScore()
    {
        totalPoints += counter;
        counter = startingPoints;
        timedOut = false;
        playedTimeOutSound = false;

        spriteTextScore.text = totalPoints.ToString();
    }
    public void resetDoubleClickTimer()
    {
        joystickSingle.resetDoubleClickTimer();
    }
    /// <summary>
    /// One countdown tick. Nothing happens while SnapView.isSnapView or gamePaused is set.
    /// Otherwise counter drops by one down to 0 and stays there, and at 0 timedOut is raised once
    /// with playedTimeOutSound cleared. After the game finishes, each tick blanks the counter text.
    /// </summary>
    public void Counter()
    {
        if (SnapView.isSnapView)
            return;


        if (!gameFinished)
        {
            if (!gamePaused)
            {
                if (counter > 0)
                {
                    counter--;
                    spriteText.text = counter.ToString();
                }
                else
                {
                    // The guard makes the timeout transition happen once per countdown, until
                    // updateScore clears timedOut.
                    if (!timedOut)
                    {
                        timedOut = true;
                        playedTimeOutSound = false;
                    }
                }
            }
        }
        else
        {
            spriteText.text = string.Empty;
        }
    }

    /// <summary>
    /// Keeps the menu object's active state matching gamePaused, re-lays out the two sprite texts
    /// when the screen width changes, and handles the pause keys.
    /// </summary>
    public void Update()
    {
        if (gamePaused)
        {
            if (joystick.active)
            {
                joystick.SetActive(false);
            }
        }
        else
        {
            if (!joystick.active)
            {
                joystick.SetActive(true);
            }
        }

        // A mismatch between the current x and the wanted x means a resize or the first frame;
        // only then are both coordinates and the text rewritten. Both texts compute y from
        // spriteTextScore.customScale, so they sit at the same height.
        if ((Screen.width - 20) != spriteText.position.x)
        {
            spriteText.position.x = Screen.width - 20;
            spriteText.position.y = Screen.height - (80 * spriteTextScore.customScale);
            spriteText.text = counter.ToString();
        }

        // On an 800-wide screen, for example, the score text sits at x 400 and the counter at x
        // 780.
        if ((Screen.width / 2) != spriteTextScore.position.x)
        {
            spriteTextScore.position.x = Screen.width / 2;
            spriteTextScore.position.y = Screen.height - (80 * spriteTextScore.customScale);
            spriteTextScore.text = totalPoints.ToString();
        }

        if (gamePlaying)
        {
            // Escape, Pause or Menu only raises escPaused here; no code in this file sets
            // gamePaused.
            if (!gamePaused && !escPaused)
            {
                if (Input.GetKeyUp(KeyCode.Escape) || Input.GetKeyUp(KeyCode.Pause) ||
                    Input.GetKeyUp(KeyCode.Menu))
                {
                    escPaused = true;
                }
            }

            // Once gamePaused is set, the same keys leave the level and load the chapter's level
            // list; chapter 0, for example, loads "ChooseLevel1".
            if (gamePaused)
            {
                if (Input.GetKeyUp(KeyCode.Escape) || Input.GetKeyUp(KeyCode.Pause) ||
                   Input.GetKeyUp(KeyCode.Menu))
                {
                    escPaused = false;
                    int level = globalChapter + 1;
                    TransitionManager.instance.LoadScene("ChooseLevel" + level, true);
                }
            }
        }
    }

    /// <summary>
    /// During an unpaused game, any pause change that Unity reports raises escPaused, whether
    /// paused is true or false.
    /// </summary>
    public void OnApplicationPause(bool paused)
    {
        if (gamePlaying && !gamePaused)
        {
            escPaused = true;
        }
    }

    /// <summary>
    /// Collects the 294 scene cubes by name in face order F, L, R, U, D, B, with seven rows of
    /// seven on each face, so the array index equals side*49 + row*7 + column. For example,
    /// "cube_R_3_2_x" lands at 98 + 21 + 2 = 121. GameObject.Find returns null for a missing name,
    /// and later loops dereference every entry.
    /// </summary>
    public void addTilesToArray()
    {
        arrayTiles[0] = GameObject.Find("cube_F_0_0_a");
        arrayTiles[1] = GameObject.Find("cube_F_0_1_b");
        arrayTiles[2] = GameObject.Find("cube_F_0_2_c");
        arrayTiles[3] = GameObject.Find("cube_F_0_3_d");
        arrayTiles[4] = GameObject.Find("cube_F_0_4_e");
        arrayTiles[5] = GameObject.Find("cube_F_0_5_f");
        arrayTiles[6] = GameObject.Find("cube_F_0_6_g");

        arrayTiles[7] = GameObject.Find("cube_F_1_0_h");
        arrayTiles[8] = GameObject.Find("cube_F_1_1_i");
        arrayTiles[9] = GameObject.Find("cube_F_1_2_j");
        arrayTiles[10] = GameObject.Find("cube_F_1_3_k");
        arrayTiles[11] = GameObject.Find("cube_F_1_4_l");
        arrayTiles[12] = GameObject.Find("cube_F_1_5_m");
        arrayTiles[13] = GameObject.Find("cube_F_1_6_n");
        arrayTiles[14] = GameObject.Find("cube_F_2_0_o");
        arrayTiles[15] = GameObject.Find("cube_F_2_1_p");
        arrayTiles[16] = GameObject.Find("cube_F_2_2_q");
        arrayTiles[17] = GameObject.Find("cube_F_2_3_r");
        arrayTiles[18] = GameObject.Find("cube_F_2_4_s");
        arrayTiles[19] = GameObject.Find("cube_F_2_5_t");
        arrayTiles[20] = GameObject.Find("cube_F_2_6_u");
        arrayTiles[21] = GameObject.Find("cube_F_3_0_v");
        arrayTiles[22] = GameObject.Find("cube_F_3_1_w");
        arrayTiles[23] = GameObject.Find("cube_F_3_2_x");
        arrayTiles[24] = GameObject.Find("cube_F_3_3_y");
        arrayTiles[25] = GameObject.Find("cube_F_3_4_z");
        arrayTiles[26] = GameObject.Find("cube_F_3_5_w");
        arrayTiles[27] = GameObject.Find("cube_F_3_6_x");

        // Runs only after indices 0..27 are set. The first 26 front cubes become the normal
        // templates, so template k is the cube stored at index k and is the one copied for letter
        // k.
        for (int i = 0; i < totalalphabettiles; i++)
        {
            arrayNormalTiles[i] = arrayTiles[i];
        }

        arrayTiles[28] = GameObject.Find("cube_F_4_0_a");
        arrayTiles[29] = GameObject.Find("cube_F_4_1_b");
        arrayTiles[30] = GameObject.Find("cube_F_4_2_c");
        arrayTiles[31] = GameObject.Find("cube_F_4_3_d");
        arrayTiles[32] = GameObject.Find("cube_F_4_4_e");
        arrayTiles[33] = GameObject.Find("cube_F_4_5_f");
        arrayTiles[34] = GameObject.Find("cube_F_4_6_g");
        arrayTiles[35] = GameObject.Find("cube_F_5_0_h");
        arrayTiles[36] = GameObject.Find("cube_F_5_1_i");
        arrayTiles[37] = GameObject.Find("cube_F_5_2_j");
        arrayTiles[38] = GameObject.Find("cube_F_5_3_k");
        arrayTiles[39] = GameObject.Find("cube_F_5_4_l");
        arrayTiles[40] = GameObject.Find("cube_F_5_5_m");
        arrayTiles[41] = GameObject.Find("cube_F_5_6_n");
        arrayTiles[42] = GameObject.Find("cube_F_6_0_h");
        arrayTiles[43] = GameObject.Find("cube_F_6_1_i");
        arrayTiles[44] = GameObject.Find("cube_F_6_2_j");
        arrayTiles[45] = GameObject.Find("cube_F_6_3_k");
        arrayTiles[46] = GameObject.Find("cube_F_6_4_l");
        arrayTiles[47] = GameObject.Find("cube_F_6_5_m");
        arrayTiles[48] = GameObject.Find("cube_F_6_6_n");
        arrayTiles[49] = GameObject.Find("cube_L_0_0_a");
        arrayTiles[50] = GameObject.Find("cube_L_0_1_b");
        arrayTiles[51] = GameObject.Find("cube_L_0_2_c");
        arrayTiles[52] = GameObject.Find("cube_L_0_3_d");
        arrayTiles[53] = GameObject.Find("cube_L_0_4_e");
        arrayTiles[54] = GameObject.Find("cube_L_0_5_f");
        arrayTiles[55] = GameObject.Find("cube_L_0_6_g");
        arrayTiles[56] = GameObject.Find("cube_L_1_0_h");
        arrayTiles[57] = GameObject.Find("cube_L_1_1_i");
        arrayTiles[58] = GameObject.Find("cube_L_1_2_j");
        arrayTiles[59] = GameObject.Find("cube_L_1_3_k");
        arrayTiles[60] = GameObject.Find("cube_L_1_4_l");
        arrayTiles[61] = GameObject.Find("cube_L_1_5_m");
        arrayTiles[62] = GameObject.Find("cube_L_1_6_n");
        arrayTiles[63] = GameObject.Find("cube_L_2_0_o");
        arrayTiles[64] = GameObject.Find("cube_L_2_1_p");
        arrayTiles[65] = GameObject.Find("cube_L_2_2_q");
        arrayTiles[66] = GameObject.Find("cube_L_2_3_r");
        arrayTiles[67] = GameObject.Find("cube_L_2_4_s");
        arrayTiles[68] = GameObject.Find("cube_L_2_5_t");
        arrayTiles[69] = GameObject.Find("cube_L_2_6_u");
        arrayTiles[70] = GameObject.Find("cube_L_3_0_v");
        arrayTiles[71] = GameObject.Find("cube_L_3_1_w");
        arrayTiles[72] = GameObject.Find("cube_L_3_2_x");
        arrayTiles[73] = GameObject.Find("cube_L_3_3_y");
        arrayTiles[74] = GameObject.Find("cube_L_3_4_z");
        arrayTiles[75] = GameObject.Find("cube_L_3_5_w");
        arrayTiles[76] = GameObject.Find("cube_L_3_6_x");
        arrayTiles[77] = GameObject.Find("cube_L_4_0_a");
        arrayTiles[78] = GameObject.Find("cube_L_4_1_b");
        arrayTiles[79] = GameObject.Find("cube_L_4_2_c");
        arrayTiles[80] = GameObject.Find("cube_L_4_3_d");
        arrayTiles[81] = GameObject.Find("cube_L_4_4_e");
        arrayTiles[82] = GameObject.Find("cube_L_4_5_f");
        arrayTiles[83] = GameObject.Find("cube_L_4_6_g");
        arrayTiles[84] = GameObject.Find("cube_L_5_0_h");
        arrayTiles[85] = GameObject.Find("cube_L_5_1_i");
        arrayTiles[86] = GameObject.Find("cube_L_5_2_j");
        arrayTiles[87] = GameObject.Find("cube_L_5_3_k");
        arrayTiles[88] = GameObject.Find("cube_L_5_4_l");
        arrayTiles[89] = GameObject.Find("cube_L_5_5_m");
        arrayTiles[90] = GameObject.Find("cube_L_5_6_n");
        arrayTiles[91] = GameObject.Find("cube_L_6_0_h");
        arrayTiles[92] = GameObject.Find("cube_L_6_1_i");
        arrayTiles[93] = GameObject.Find("cube_L_6_2_j");
        arrayTiles[94] = GameObject.Find("cube_L_6_3_k");
        arrayTiles[95] = GameObject.Find("cube_L_6_4_l");
        arrayTiles[96] = GameObject.Find("cube_L_6_5_m");
        arrayTiles[97] = GameObject.Find("cube_L_6_6_n");
        arrayTiles[98] = GameObject.Find("cube_R_0_0_a");
        arrayTiles[99] = GameObject.Find("cube_R_0_1_b");
        arrayTiles[100] = GameObject.Find("cube_R_0_2_c");
        arrayTiles[101] = GameObject.Find("cube_R_0_3_d");
        arrayTiles[102] = GameObject.Find("cube_R_0_4_e");
        arrayTiles[103] = GameObject.Find("cube_R_0_5_f");
        arrayTiles[104] = GameObject.Find("cube_R_0_6_g");
        arrayTiles[105] = GameObject.Find("cube_R_1_0_h");
        arrayTiles[106] = GameObject.Find("cube_R_1_1_i");
        arrayTiles[107] = GameObject.Find("cube_R_1_2_j");
        arrayTiles[108] = GameObject.Find("cube_R_1_3_k");
        arrayTiles[109] = GameObject.Find("cube_R_1_4_l");
        arrayTiles[110] = GameObject.Find("cube_R_1_5_m");
        arrayTiles[111] = GameObject.Find("cube_R_1_6_n");
        arrayTiles[112] = GameObject.Find("cube_R_2_0_o");
        arrayTiles[113] = GameObject.Find("cube_R_2_1_p");
        arrayTiles[114] = GameObject.Find("cube_R_2_2_q");
        arrayTiles[115] = GameObject.Find("cube_R_2_3_r");
        arrayTiles[116] = GameObject.Find("cube_R_2_4_s");
        arrayTiles[117] = GameObject.Find("cube_R_2_5_t");
        arrayTiles[118] = GameObject.Find("cube_R_2_6_u");
        arrayTiles[119] = GameObject.Find("cube_R_3_0_v");
        arrayTiles[120] = GameObject.Find("cube_R_3_1_w");
        arrayTiles[121] = GameObject.Find("cube_R_3_2_x");
        arrayTiles[122] = GameObject.Find("cube_R_3_3_y");
        arrayTiles[123] = GameObject.Find("cube_R_3_4_z");
        arrayTiles[124] = GameObject.Find("cube_R_3_5_w");
        arrayTiles[125] = GameObject.Find("cube_R_3_6_x");

        // Same step for the green templates, taken from right-face indices 98..123 after they are
        // assigned.
        for (int i = 98; i < 98 + totalalphabettiles; i++)
        {
            arrayGreenTiles[i - 98] = arrayTiles[i];
        }

        arrayTiles[126] = GameObject.Find("cube_R_4_0_a");
        arrayTiles[127] = GameObject.Find("cube_R_4_1_b");
        arrayTiles[128] = GameObject.Find("cube_R_4_2_c");
        arrayTiles[129] = GameObject.Find("cube_R_4_3_d");
        arrayTiles[130] = GameObject.Find("cube_R_4_4_e");
        arrayTiles[131] = GameObject.Find("cube_R_4_5_f");
        arrayTiles[132] = GameObject.Find("cube_R_4_6_g");
        arrayTiles[133] = GameObject.Find("cube_R_5_0_h");
        arrayTiles[134] = GameObject.Find("cube_R_5_1_i");
        arrayTiles[135] = GameObject.Find("cube_R_5_2_j");
        arrayTiles[136] = GameObject.Find("cube_R_5_3_k");
        arrayTiles[137] = GameObject.Find("cube_R_5_4_l");
        arrayTiles[138] = GameObject.Find("cube_R_5_5_m");
        arrayTiles[139] = GameObject.Find("cube_R_5_6_n");
        arrayTiles[140] = GameObject.Find("cube_R_6_0_h");
        arrayTiles[141] = GameObject.Find("cube_R_6_1_i");
        arrayTiles[142] = GameObject.Find("cube_R_6_2_j");
        arrayTiles[143] = GameObject.Find("cube_R_6_3_k");
        arrayTiles[144] = GameObject.Find("cube_R_6_4_l");
        arrayTiles[145] = GameObject.Find("cube_R_6_5_m");
        arrayTiles[146] = GameObject.Find("cube_R_6_6_n");
        arrayTiles[147] = GameObject.Find("cube_U_0_0_a");
        arrayTiles[148] = GameObject.Find("cube_U_0_1_b");
        arrayTiles[149] = GameObject.Find("cube_U_0_2_c");
        arrayTiles[150] = GameObject.Find("cube_U_0_3_d");
        arrayTiles[151] = GameObject.Find("cube_U_0_4_e");
        arrayTiles[152] = GameObject.Find("cube_U_0_5_f");
        arrayTiles[153] = GameObject.Find("cube_U_0_6_g");
        arrayTiles[154] = GameObject.Find("cube_U_1_0_a");
        arrayTiles[155] = GameObject.Find("cube_U_1_1_b");
        arrayTiles[156] = GameObject.Find("cube_U_1_2_c");
        arrayTiles[157] = GameObject.Find("cube_U_1_3_d");
        arrayTiles[158] = GameObject.Find("cube_U_1_4_e");
        arrayTiles[159] = GameObject.Find("cube_U_1_5_f");
        arrayTiles[160] = GameObject.Find("cube_U_1_6_g");
        arrayTiles[161] = GameObject.Find("cube_U_2_0_h");
        arrayTiles[162] = GameObject.Find("cube_U_2_1_i");
        arrayTiles[163] = GameObject.Find("cube_U_2_2_j");
        arrayTiles[164] = GameObject.Find("cube_U_2_3_k");
        arrayTiles[165] = GameObject.Find("cube_U_2_4_l");
        arrayTiles[166] = GameObject.Find("cube_U_2_5_m");
        arrayTiles[167] = GameObject.Find("cube_U_2_6_n");
        arrayTiles[168] = GameObject.Find("cube_U_3_0_o");
        arrayTiles[169] = GameObject.Find("cube_U_3_1_p");
        arrayTiles[170] = GameObject.Find("cube_U_3_2_q");
        arrayTiles[171] = GameObject.Find("cube_U_3_3_r");
        arrayTiles[172] = GameObject.Find("cube_U_3_4_s");
        arrayTiles[173] = GameObject.Find("cube_U_3_5_t");
        arrayTiles[174] = GameObject.Find("cube_U_3_6_u");
        arrayTiles[175] = GameObject.Find("cube_U_4_0_v");
        arrayTiles[176] = GameObject.Find("cube_U_4_1_w");
        arrayTiles[177] = GameObject.Find("cube_U_4_2_x");
        arrayTiles[178] = GameObject.Find("cube_U_4_3_y");
        arrayTiles[179] = GameObject.Find("cube_U_4_4_z");
        arrayTiles[180] = GameObject.Find("cube_U_4_5_w");
        arrayTiles[181] = GameObject.Find("cube_U_4_6_x");
        arrayTiles[182] = GameObject.Find("cube_U_5_0_a");
        arrayTiles[183] = GameObject.Find("cube_U_5_1_b");
        arrayTiles[184] = GameObject.Find("cube_U_5_2_c");
        arrayTiles[185] = GameObject.Find("cube_U_5_3_d");
        arrayTiles[186] = GameObject.Find("cube_U_5_4_e");
        arrayTiles[187] = GameObject.Find("cube_U_5_5_f");
        arrayTiles[188] = GameObject.Find("cube_U_5_6_g");
        arrayTiles[189] = GameObject.Find("cube_U_6_0_h");
        arrayTiles[190] = GameObject.Find("cube_U_6_1_i");
        arrayTiles[191] = GameObject.Find("cube_U_6_2_j");
        arrayTiles[192] = GameObject.Find("cube_U_6_3_k");
        arrayTiles[193] = GameObject.Find("cube_U_6_4_l");
        arrayTiles[194] = GameObject.Find("cube_U_6_5_m");
        arrayTiles[195] = GameObject.Find("cube_U_6_6_n");
        arrayTiles[196] = GameObject.Find("cube_D_0_0_n");
        arrayTiles[197] = GameObject.Find("cube_D_0_1_m");
        arrayTiles[198] = GameObject.Find("cube_D_0_2_l");
        arrayTiles[199] = GameObject.Find("cube_D_0_3_k");
        arrayTiles[200] = GameObject.Find("cube_D_0_4_j");
        arrayTiles[201] = GameObject.Find("cube_D_0_5_i");
        arrayTiles[202] = GameObject.Find("cube_D_0_6_h");
        arrayTiles[203] = GameObject.Find("cube_D_1_0_g");
        arrayTiles[204] = GameObject.Find("cube_D_1_1_f");
        arrayTiles[205] = GameObject.Find("cube_D_1_2_e");
        arrayTiles[206] = GameObject.Find("cube_D_1_3_d");
        arrayTiles[207] = GameObject.Find("cube_D_1_4_c");
        arrayTiles[208] = GameObject.Find("cube_D_1_5_b");
        arrayTiles[209] = GameObject.Find("cube_D_1_6_a");
        arrayTiles[210] = GameObject.Find("cube_D_2_0_x");
        arrayTiles[211] = GameObject.Find("cube_D_2_1_w");
        arrayTiles[212] = GameObject.Find("cube_D_2_2_z");
        arrayTiles[213] = GameObject.Find("cube_D_2_3_y");
        arrayTiles[214] = GameObject.Find("cube_D_2_4_x");
        arrayTiles[215] = GameObject.Find("cube_D_2_5_w");
        arrayTiles[216] = GameObject.Find("cube_D_2_6_v");
        arrayTiles[217] = GameObject.Find("cube_D_3_0_u");
        arrayTiles[218] = GameObject.Find("cube_D_3_1_t");
        arrayTiles[219] = GameObject.Find("cube_D_3_2_s");
        arrayTiles[220] = GameObject.Find("cube_D_3_3_r");
        arrayTiles[221] = GameObject.Find("cube_D_3_4_q");
        arrayTiles[222] = GameObject.Find("cube_D_3_5_p");
        arrayTiles[223] = GameObject.Find("cube_D_3_6_o");
        arrayTiles[224] = GameObject.Find("cube_D_4_0_n");
        arrayTiles[225] = GameObject.Find("cube_D_4_1_m");
        arrayTiles[226] = GameObject.Find("cube_D_4_2_l");
        arrayTiles[227] = GameObject.Find("cube_D_4_3_k");
        arrayTiles[228] = GameObject.Find("cube_D_4_4_j");
        arrayTiles[229] = GameObject.Find("cube_D_4_5_i");
        arrayTiles[230] = GameObject.Find("cube_D_4_6_h");
        arrayTiles[231] = GameObject.Find("cube_D_5_0_g");
        arrayTiles[232] = GameObject.Find("cube_D_5_1_f");
        arrayTiles[233] = GameObject.Find("cube_D_5_2_e");
        arrayTiles[234] = GameObject.Find("cube_D_5_3_d");
        arrayTiles[235] = GameObject.Find("cube_D_5_4_c");
        arrayTiles[236] = GameObject.Find("cube_D_5_5_b");
        arrayTiles[237] = GameObject.Find("cube_D_5_6_a");
        arrayTiles[238] = GameObject.Find("cube_D_6_0_g");
        arrayTiles[239] = GameObject.Find("cube_D_6_1_f");
        arrayTiles[240] = GameObject.Find("cube_D_6_2_e");
        arrayTiles[241] = GameObject.Find("cube_D_6_3_d");
        arrayTiles[242] = GameObject.Find("cube_D_6_4_c");
        arrayTiles[243] = GameObject.Find("cube_D_6_5_b");
        arrayTiles[244] = GameObject.Find("cube_D_6_6_a");
        arrayTiles[245] = GameObject.Find("cube_B_0_0_a");
        arrayTiles[246] = GameObject.Find("cube_B_0_1_b");
        arrayTiles[247] = GameObject.Find("cube_B_0_2_c");
        arrayTiles[248] = GameObject.Find("cube_B_0_3_d");
        arrayTiles[249] = GameObject.Find("cube_B_0_4_e");
        arrayTiles[250] = GameObject.Find("cube_B_0_5_f");
        arrayTiles[251] = GameObject.Find("cube_B_0_6_g");
        arrayTiles[252] = GameObject.Find("cube_B_1_0_h");
        arrayTiles[253] = GameObject.Find("cube_B_1_1_i");
        arrayTiles[254] = GameObject.Find("cube_B_1_2_j");
        arrayTiles[255] = GameObject.Find("cube_B_1_3_k");
        arrayTiles[256] = GameObject.Find("cube_B_1_4_l");
        arrayTiles[257] = GameObject.Find("cube_B_1_5_m");
        arrayTiles[258] = GameObject.Find("cube_B_1_6_n");
        arrayTiles[259] = GameObject.Find("cube_B_2_0_o");
        arrayTiles[260] = GameObject.Find("cube_B_2_1_p");
        arrayTiles[261] = GameObject.Find("cube_B_2_2_q");
        arrayTiles[262] = GameObject.Find("cube_B_2_3_r");
        arrayTiles[263] = GameObject.Find("cube_B_2_4_s");
        arrayTiles[264] = GameObject.Find("cube_B_2_5_t");
        arrayTiles[265] = GameObject.Find("cube_B_2_6_u");
        arrayTiles[266] = GameObject.Find("cube_B_3_0_v");
        arrayTiles[267] = GameObject.Find("cube_B_3_1_w");
        arrayTiles[268] = GameObject.Find("cube_B_3_2_x");
        arrayTiles[269] = GameObject.Find("cube_B_3_3_y");
        arrayTiles[270] = GameObject.Find("cube_B_3_4_z");
        arrayTiles[271] = GameObject.Find("cube_B_3_5_w");
        arrayTiles[272] = GameObject.Find("cube_B_3_6_x");

        // Same step for the blue templates, taken from back-face indices 245..270.
        for (int i = 245; i < 245 + totalalphabettiles; i++)
        {
            arrayBlueTiles[i - 245] = arrayTiles[i];
        }

        arrayTiles[273] = GameObject.Find("cube_B_4_0_a");
        arrayTiles[274] = GameObject.Find("cube_B_4_1_b");
        arrayTiles[275] = GameObject.Find("cube_B_4_2_c");
        arrayTiles[276] = GameObject.Find("cube_B_4_3_d");
        arrayTiles[277] = GameObject.Find("cube_B_4_4_e");
        arrayTiles[278] = GameObject.Find("cube_B_4_5_f");
        arrayTiles[279] = GameObject.Find("cube_B_4_6_g");
        arrayTiles[280] = GameObject.Find("cube_B_5_0_h");
        arrayTiles[281] = GameObject.Find("cube_B_5_1_i");
        arrayTiles[282] = GameObject.Find("cube_B_5_2_j");
        arrayTiles[283] = GameObject.Find("cube_B_5_3_k");
        arrayTiles[284] = GameObject.Find("cube_B_5_4_l");
        arrayTiles[285] = GameObject.Find("cube_B_5_5_m");
        arrayTiles[286] = GameObject.Find("cube_B_5_6_n");
        arrayTiles[287] = GameObject.Find("cube_B_6_0_h");
        arrayTiles[288] = GameObject.Find("cube_B_6_1_i");
        arrayTiles[289] = GameObject.Find("cube_B_6_2_j");
        arrayTiles[290] = GameObject.Find("cube_B_6_3_k");
        arrayTiles[291] = GameObject.Find("cube_B_6_4_l");
        arrayTiles[292] = GameObject.Find("cube_B_6_5_m");
        arrayTiles[293] = GameObject.Find("cube_B_6_6_n");
    }
    /// <summary>
    /// Deactivates the scene cubes so that only spawned copies are visible; the cubes remain as
    /// position sources and templates.
    /// </summary>
    public void hideAllTiles()
    {
        for (int i = 0; i < totaltiles; i++)
        {
            arrayTiles[i].SetActive(false);
        }
    }
    /// <summary>
    /// Puts the scene cubes themselves in the puzzle array instead of copies;
    /// createPuzzleFromLetterArray overwrites every entry with copies.
    /// </summary>
    public void addAllTilesToPuzzle()
    {
        for (int i = 0; i < totaltiles; i++)
        {
            arrayTilesInPuzzle[i] = arrayTiles[i];
        }
        puzzletiles = totaltiles;
    }
    /// <summary>
    /// Linear search by reference over the first puzzletiles entries. go must not be null, since
    /// Equals is called on it.
    /// </summary>
    public bool puzzleHasGameObject(GameObject go)
    {
        for (int i = 0; i < puzzletiles; i++)
        {
            if (go.Equals(arrayTilesInPuzzle[i]))
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Hides every spawned tile; checkPuzzleTilesWon calls this before destroying them.
    /// </summary>
    public void hideAllPuzzleTiles()
    {
        for (int i = 0; i < puzzletiles; i++)
        {
            arrayTilesInPuzzle[i].SetActive(false);
        }
    }
    /// <summary>
    /// Activates every spawned tile, which is needed because copies of inactive templates start
    /// inactive.
    /// </summary>
    public void showAllPuzzleTiles()
    {
        for (int i = 0; i < puzzletiles; i++)
        {
            arrayTilesInPuzzle[i].SetActive(true);
        }
    }

    /// <summary>
    /// Parses one "key=value" line of a level file; the '=' must exist and must not be the first
    /// character. The key is the text before the first '=' and the value is everything after it,
    /// both trimmed, which also drops a trailing '\r' left by splitting CRLF text on '\n'. "desc"
    /// sets the category text, with a later one winning, and "word" appends a word, duplicates
    /// included; other keys and lines without '=' are ignored. For example, "word = Apple" adds
    /// "Apple".
    /// </summary>
    public void processPuzzleLine(string puzzleLine)
    {
        if (puzzleLine.IndexOf("=") > 0)
        {
            string commandName = puzzleLine.Substring(0, puzzleLine.IndexOf("=")).Trim();
            string commandValue = puzzleLine.Substring(puzzleLine.IndexOf("=") + 1).Trim();
            switch (commandName)
            {
                case "desc":
                    strPuzzleDescription = commandValue;
                    break;
                case "word":
                    arrayAvailableWords.Add(commandValue);
                    break;
            }
        }
    }
    /// <summary>
    /// Checks whether a letter can go in the cell (side, row, column): it can if no placed word has
    /// claimed the cell, or if the cell already holds the same letter, so words can cross. On
    /// success the cell and direction are appended to arrayLastLocations, which randomlyPlaceWord
    /// walks from, and nothing is written to the grid. For example, side 2, row 3, column 4 is cell
    /// 98 + 21 + 4 = 123.
    /// </summary>
    public bool testAtPos(float direction, float side, float row, float column, int letter)
    {
        int arrayIndex = (int)(side * 49 + row * 7 + column);
        if (!arrayTilesUsed[arrayIndex] || (arrayTileLetters[arrayIndex] == letter))
        {
            arrayLastLocations.Add(new Vector4(side, row, column, direction));
            return true;
        }
        return false;
    }
    /// <summary>
    /// Commits a letter to a cell and marks the cell claimed; the direction argument is not read.
    /// </summary>
    public void applyLetterAtPos(float direction, float side, float row, float column, int letter)
    {
        int arrayIndex = (int)(side * 49 + row * 7 + column);
        arrayTilesUsed[arrayIndex] = true;
        arrayTileLetters[arrayIndex] = letter;
    }
    /// <summary>
    /// Returns the neighbouring cell one step to the left, packed as (side, row, column,
    /// direction). On the four side faces the column falls and wraps from 0 to 6 around the ring
    /// front, left, back, right, front. On the up and down faces the step runs along the column
    /// and, at the edge, enters the left face with the direction turned. An unknown side yields all
    /// -1.
    /// </summary>
    public Vector4 getNextVector4GoingLeft(Vector4 vct4last)
    {
        float direction = vct4last.w;
        float side = vct4last.x;
        float row = vct4last.y;
        float column = vct4last.z;
        switch ((int)side)
        {
            case FRONT_INT:
                if (column == 0)
                {
                    column = 6;
                    side = LEFT;
                }
                else
                {
                    column--;
                }
                return new Vector4(side, row, column, direction);
            case LEFT_INT:
                if (column == 0)
                {
                    column = 6;
                    side = BACK;
                }
                else
                {
                    column--;
                }
                return new Vector4(side, row, column, direction);
            case RIGHT_INT:
                if (column == 0)
                {
                    column = 6;
                    side = FRONT;
                }
                else
                {
                    column--;

                }
                return new Vector4(side, row, column, direction);
            case BACK_INT:
                if (column == 0)
                {
                    column = 6;
                    side = RIGHT;
                }
                else
                {
                    column--;
                }
                return new Vector4(side, row, column, direction);
            // On the up face the column rises. Past 6 the walk lands on row 0 of the left face at
            // column 6 - row, now going down; for example, up row 2, column 6 becomes left row 0,
            // column 4.
            case UP_INT:
                if (column == 6)
                {
                    column = 6 - row;
                    row = 0;
                    side = LEFT;
                    direction = GO_DOWN;
                }
                else
                {
                    column++;
                }
                return new Vector4(side, row, column, direction);
            // On the down face the column falls. Past 0 the walk enters row 6 of the left face at
            // column 6 - row, now going up.
            case DOWN_INT:
                if (column == 0)
                {
                    column = 6 - row;
                    row = 6;
                    side = LEFT;
                    direction = GO_UP;
                }
                else
                {
                    column--;
                }
                return new Vector4(side, row, column, direction);
            default:
                return new Vector4(-1, -1, -1, -1);
        }
    }
    /// <summary>
    /// Mirror of the leftward step. On side faces the column rises and wraps from 6 to 0 around the
    /// ring front, right, back, left, front. An unknown side yields all -1.
    /// </summary>
    public Vector4 getNextVector4GoingRight(Vector4 vct4last)
    {
        float direction = vct4last.w;
        float side = vct4last.x;
        float row = vct4last.y;
        float column = vct4last.z;
        switch ((int)side)
        {
            case FRONT_INT:
                if (column == 6)
                {
                    column = 0;
                    side = RIGHT;
                }
                else
                {
                    column++;
                }
                return new Vector4(side, row, column, direction);
            case LEFT_INT:
                if (column == 6)
                {
                    column = 0;
                    side = FRONT;
                }
                else
                {
                    column++;
                }
                return new Vector4(side, row, column, direction);
            case RIGHT_INT:
                if (column == 6)
                {
                    column = 0;
                    side = BACK;
                }
                else
                {
                    column++;
                }
                return new Vector4(side, row, column, direction);
            case BACK_INT:
                if (column == 6)
                {
                    column = 0;
                    side = LEFT;
                }
                else
                {
                    column++;
                }
                return new Vector4(side, row, column, direction);
            // On the up face the column falls. Past 0 the walk moves to row 0 of the right face at
            // column = row, going down; for example, up row 5, column 0 becomes right row 0,
            // column 5.
            case UP_INT:
                if (column == 0)
                {
                    column = row;
                    row = 0;
                    side = RIGHT;
                    direction = GO_DOWN;
                }
                else
                {
                    column--;
                }
                return new Vector4(side, row, column, direction);
            // On the down face the column rises. Past 6 the walk moves to row 6 of the right face
            // at column = row, going up.
            case DOWN_INT:
                if (column == 6)
                {
                    column = row;
                    row = 6;
                    side = RIGHT;
                    direction = GO_UP;
                }
                else
                {
                    column++;
                }
                return new Vector4(side, row, column, direction);
            default:
                return new Vector4(-1, -1, -1, -1);
        }
    }
    /// <summary>
    /// One step up. On the four side faces the row falls, and crossing row 0 enters the up face
    /// with a face-specific remap and often a new direction. On the up face the row rises and past
    /// 6 enters the back face at row 0 going down. On the down face the row falls and past 0 enters
    /// the front face at row 6.
    /// </summary>
    public Vector4 getNextVector4GoingUp(Vector4 vct4last)
    {
        float direction = vct4last.w;
        float side = vct4last.x;
        float row = vct4last.y;
        float column = vct4last.z;
        switch ((int)side)
        {
            // From the front, the walk enters row 0 of the up face with the column mirrored as 6 -
            // column, keeping its direction.
            case FRONT_INT:
                if (row == 0)
                {
                    column = 6 - column;
                    row = 0;
                    side = UP;
                }
                else
                {
                    row--;
                }
                return new Vector4(side, row, column, direction);
            case LEFT_INT:
                // From the left, the walk enters the up face at column 6 with row 6 - column,
                // going right; for example, left row 0, column 2 becomes up row 4, column 6.
                if (row == 0)
                {
                    row = 6 - column;
                    column = 6;
                    side = UP;
                    direction = GO_RIGHT;
                }
                else
                {
                    row--;
                }
                return new Vector4(side, row, column, direction);
            // From the right, the walk enters the up face at column 0 with row = column, going
            // left; from the back it enters at row 6, going down.
            case RIGHT_INT:
                if (row == 0)
                {
                    row = column;
                    column = 0;
                    side = UP;
                    direction = GO_LEFT;
                }
                else
                {
                    row--;
                }
                return new Vector4(side, row, column, direction);
            case BACK_INT:
                if (row == 0)
                {
                    row = 6;
                    side = UP;
                    direction = GO_DOWN;
                }
                else
                {
                    row--;
                }
                return new Vector4(side, row, column, direction);
            case UP_INT:
                if (row == 6)
                {
                    row = 0;
                    side = BACK;
                    direction = GO_DOWN;
                }
                else
                {
                    row++;
                }
                return new Vector4(side, row, column, direction);
            case DOWN_INT:
                if (row == 0)
                {
                    row = 6;
                    side = FRONT;
                }
                else
                {
                    row--;
                }
                return new Vector4(side, row, column, direction);
            default:
                return new Vector4(-1, -1, -1, -1);
        }
    }
    /// <summary>
    /// One step down. On the four side faces the row rises, and past 6 the walk enters the down
    /// face with a face-specific remap. On the up face the row falls and past 0 enters the front
    /// face at row 0 with the column mirrored. On the down face the row rises and past 6 enters the
    /// back face at row 6, mirrored, going up.
    /// </summary>
    public Vector4 getNextVector4GoingDown(Vector4 vct4last)
    {
        float direction = vct4last.w;
        float side = vct4last.x;
        float row = vct4last.y;
        float column = vct4last.z;
        switch ((int)side)
        {
            case FRONT_INT:
                if (row == 6)
                {
                    row = 0;
                    side = DOWN;
                    direction = GO_DOWN;
                }
                else
                {
                    row++;
                }
                return new Vector4(side, row, column, direction);
            // From the left, the walk enters the down face at column 0 with row 6 - column, going
            // right.
            case LEFT_INT:
                if (row == 6)
                {
                    row = 6 - column;
                    column = 0;
                    side = DOWN;
                    direction = GO_RIGHT;
                }
                else
                {
                    row++;
                }
                return new Vector4(side, row, column, direction);
            // From the right, the walk enters the down face at column 6 with row = column, going
            // left; for example, right row 6, column 1 becomes down row 1, column 6.
            case RIGHT_INT:
                if (row == 6)
                {
                    row = column;
                    column = 6;
                    side = DOWN;
                    direction = GO_LEFT;
                }
                else
                {
                    row++;
                }
                return new Vector4(side, row, column, direction);
            // From the back, the walk enters the down face at row 6 with the column mirrored,
            // going up.
            case BACK_INT:
                if (row == 6)
                {
                    row = 6;
                    column = 6 - column;
                    side = DOWN;
                    direction = GO_UP;
                }
                else
                {
                    row++;
                }
                return new Vector4(side, row, column, direction);
            case UP_INT:
                if (row == 0)
                {
                    row = 0;
                    column = 6 - column;
                    side = FRONT;
                }
                else
                {
                    row--;
                }
                return new Vector4(side, row, column, direction);
            case DOWN_INT:
                if (row == 6)
                {
                    column = 6 - column;
                    row = 6;
                    side = BACK;
                    direction = GO_UP;
                }
                else
                {
                    row++;
                }
                return new Vector4(side, row, column, direction);
            default:
                return new Vector4(-1, -1, -1, -1);
        }
    }
    /// <summary>
    /// Dispatches on the direction in w. Codes 4 to 7 reuse the straight steps left, right, up and
    /// down in that order, so a word with one of those codes is laid out along a straight line.
    /// Crossing an edge may rewrite w, so each step must be computed from the previous step's
    /// result.
    /// </summary>
    public Vector4 getNextVector4(Vector4 vct4last)
    {
        switch ((int)vct4last.w)
        {
            case GO_LEFT_INT:
                return getNextVector4GoingLeft(vct4last);
            case GO_RIGHT_INT:
                return getNextVector4GoingRight(vct4last);
            case GO_UP_INT:
                return getNextVector4GoingUp(vct4last);
            case GO_DOWN_INT:
                return getNextVector4GoingDown(vct4last);
            case GO_DIAG_LEFT_UP_INT:
                return getNextVector4GoingLeft(vct4last);
            case GO_DIAG_LEFT_DOWN_INT:
                return getNextVector4GoingRight(vct4last);
            case GO_DIAG_RIGHT_UP_INT:
                return getNextVector4GoingUp(vct4last);
            case GO_DIAG_RIGHT_DOWN_INT:
                return getNextVector4GoingDown(vct4last);
            default:
                return new Vector4(-1, -1, -1, -1);
        }
    }
    /// <summary>
    /// Tries once to place a word from a random start: direction 0..7, side 0..5, row and column
    /// 0..6, with upper bounds excluded. Every cell is checked with testAtPos before any is
    /// written, so a rejected attempt leaves the grid untouched. Only after all letters fit are
    /// they committed and the word's Vector3 cell list appended. Returns true on placement and
    /// false otherwise.
    /// </summary>
    public bool randomlyPlaceWord(string wordToPlace, int pos)
    {
        float direction = UnityEngine.Random.Range(0, 8);
        float side = UnityEngine.Random.Range(0, 6);
        float row = UnityEngine.Random.Range(0, 7);
        float column = UnityEngine.Random.Range(0, 7);
        // Maps a letter by its lowercase character code minus 97, so 'a' is 0 and 'z' is 25.
        int letter = System.Convert.ToInt32(wordToPlace.ToLower()[0]) - 97;
        arrayLastLocations = new List<object>();

        // A pos above 24 returns true without placing anything;
        // randomlyPickWordsAndAssignLocations only passes 0 to 23.
        if (pos > 24)
        {
            return true;
        }

        if (testAtPos(direction, side, row, column, letter))
        {
            // Walks on from the last accepted cell. testAtPos appends on success, so
            // arrayLastLocations holds one entry per letter when the loop completes. For example,
            // "cat" starting at front row 0, column 0 going right tests cells 0, 1 and 2.
            for (int i = 1; i < wordToPlace.Length; i++)
            {
                Vector4 vct4active = (Vector4)arrayLastLocations[(arrayLastLocations.Count - 1)];
                // A direction or side of -1 is the sentinel returned for an unknown code, and it
                // ends the attempt.
                if (vct4active.w == -1)
                {
                    return false;
                }
                letter = System.Convert.ToInt32(wordToPlace.ToLower()[i]) - 97;
                Vector4 vct4next = getNextVector4(vct4active);
                if (vct4next.x == -1)
                {
                    return false;
                }
                if (!testAtPos(vct4next.w, vct4next.x, vct4next.y, vct4next.z, letter))
                {
                    return false;
                }
            }
            // Commit pass: writes each letter and records (side, row, column) in word order, so
            // the first and last entries are the word's two ends, which foundWord and
            // markFoundWord compare.
            List<object> arrayLocationsForWord = new List<object>();
            for (int i = 0; i < wordToPlace.Length; i++)
            {
                Vector4 vct4active = (Vector4)arrayLastLocations[i];
                letter = System.Convert.ToInt32(wordToPlace.ToLower()[i]) - 97;
                applyLetterAtPos(vct4active.z, vct4active.x, vct4active.y, vct4active.z, letter);
                arrayLocationsForWord.Add(new Vector3(vct4active.x, vct4active.y, vct4active.z));
            }
            // Appended only here, on success, so this list's index matches the pickedWords slot
            // chosen by the caller.
            arrayPuzzleWordLocationsArray.Add(arrayLocationsForWord);

            return true;
        }

        return false;
    }
    /// <summary>
    /// Draws random words and retries until 24 have been placed, in random order. The loop has no
    /// other exit: with an empty list the indexing throws, and if the remaining words cannot fit it
    /// keeps retrying.
    /// </summary>
    public void randomlyPickWordsAndAssignLocations()
    {
        int pickedWords = 0;
        while (true)
        {
            int wordIndexToPick = UnityEngine.Random.Range(0, arrayAvailableWords.Count);
            string wordToPick = (string)arrayAvailableWords[wordIndexToPick];

            if (randomlyPlaceWord(wordToPick, pickedWords))
            {
                // A placed word is removed so it cannot be drawn twice; a failed draw stays in the
                // list for another try.
                arrayAvailableWords.RemoveAt(wordIndexToPick);
                arrayPuzzleWordStrings[pickedWords] = wordToPick;
                pickedWords++;
                if (pickedWords == 24)
                {
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Builds the level: loads the text asset at
    /// "Puzzles/Chapter{globalChapter+1}/Level{globalLevel+1}", parses each line, places 24 words,
    /// sets the star thresholds, and spawns and shows the tiles. For example, chapter 0, level 2
    /// gives "Puzzles/Chapter1/Level3". A missing asset leaves the word list empty when the picking
    /// step starts.
    /// </summary>
    public void createPuzzleFromFile()
    {
        string resourceFile = "Puzzles/Chapter" + (globalChapter + 1) + "/Level" + (globalLevel + 1);
        TextAsset textFile = Resources.Load(resourceFile) as TextAsset;

        hideAllTiles();

        arrayPuzzleWordLocationsArray = new List<object>();
        arrayAvailableWords = new List<object>(0);
        if (textFile != null)
        {
            // Splitting on '\n' alone leaves any '\r' at line ends; processPuzzleLine trims it.
            string[] arrayLines = textFile.text.Split('\n');
            for (int i = 0; i < arrayLines.Length; i++)
            {
                processPuzzleLine(arrayLines[i]);
            }
        }

        randomlyPickWordsAndAssignLocations();

        // The thresholds are the same for every level. A level can score at most 24 × 9000 =
        // 216000, so three stars need an average of 6500 left on the countdown per word.
        star1Points = 72000;
        star2Points = 120000;
        star3Points = 156000;

        // Must come after word placement so the spawned tiles show the placed letters.
        createPuzzleFromLetterArray();
        showAllPuzzleTiles();
    }

    /// <summary>
    /// Draws the word list and category only while playing, unpaused and not finished; found words
    /// use the "foundwordstring" style. Words 0..11 go in a left column and 12..23 in a right one,
    /// each label 1/7 of the screen wide and 1/20 high, starting four label heights down. On a
    /// 1000×800 screen, for example, word 0 sits at (20, 160) and word 12 at about (837, 160).
    /// </summary>
    public void OnGUI()
    {
        GUI.skin = guiskin;
        if (!gamePaused)
        {
            if (gamePlaying)
            {
                if (!gameFinished)
                {
                    for (int i = 0; i < 24; i++)
                    {
                        string wordString = arrayPuzzleWordStrings[i];
                        string wordStyle = "wordstring";
                        if (boolPuzzleWordsFound[i])
                        {
                            wordStyle = "foundwordstring";
                        }
                        if (i < 12)
                        {

                            GUI.Label(new Rect((Screen.width / 50f),
                                (Screen.height / 20f) + ((Screen.height / 20f) * (i + 3)),
                                (Screen.width / 7f),
                                (Screen.height / 20f)), wordString, wordStyle);
                        }
                        else
                        {
                            GUI.Label(new Rect((Screen.width - ((Screen.width / 7f) + (Screen.width / 50f))),
                                (Screen.height / 20f) + ((Screen.height / 20f) * ((i - 12) + 3)),
                                (Screen.width / 7f),
                                (Screen.height / 20f)), wordString, wordStyle);
                        }
                    }

                    // The category text from the level's "desc" line, in a full-width strip across
                    // the bottom twelfth of the screen.
                    GUI.Label(new Rect(0,
                        Screen.height - (Screen.height / 12f),
                        Screen.width,
                        (Screen.height / 12f)),
                       strPuzzleDescription, "category");
                }
            }
        }
    }
    /// <summary>
    /// Tells whether a selection from cell startPos to cell endPos matches a word not yet found. It
    /// compares the cell indices of the word's first and last letters in either order, so a word
    /// selected backwards also counts. It changes nothing; markFoundWord repeats the match and
    /// records it. For example, a word from front row 1, column 2 to row 1, column 5 has ends 9 and
    /// 12, and both (9, 12) and (12, 9) match.
    /// </summary>
    public bool foundWord(int startPos, int endPos)
    {
        for (int i = 0; i < 24; i++)
        {
            if (!boolPuzzleWordsFound[i])
            {
                List<object> arrayWordLocations = (List<object>)arrayPuzzleWordLocationsArray[i];
                Vector3 vct3First = (Vector3)arrayWordLocations[0];
                Vector3 vct3Last = (Vector3)arrayWordLocations[(arrayWordLocations.Count - 1)];
                int arrayIndexFirst = (int)(vct3First.x * 49 + vct3First.y * 7 + vct3First.z);
                int arrayIndexLast = (int)(vct3Last.x * 49 + vct3Last.y * 7 + vct3Last.z);
                if (
                    (arrayIndexFirst == startPos && arrayIndexLast == endPos) ||
                    (arrayIndexFirst == endPos && arrayIndexLast == startPos)
                    )
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Highlights one cell by replacing its tile with a green copy of the same letter at the same
    /// position and rotation. The copy keeps the cell index as its name, gets a fresh
    /// LetterTileScript and becomes selectedtile.
    /// </summary>
    public void selectLetter(int letterPos)
    {
        GameObject go = arrayTilesInPuzzle[letterPos];
        Vector3 vct3active = go.transform.position;
        Quaternion qrnCopy = go.transform.rotation;
        // Deactivated at once because Destroy only removes the object at the end of the frame.
        go.SetActive(false);
        GameObject.Destroy(go);

        GameObject nextTile = (GameObject)GameObject.Instantiate(arrayGreenTiles[arrayTileLetters[letterPos]], vct3active, qrnCopy);
        nextTile.name = string.Empty + letterPos;
        nextTile.AddComponent<LetterTileScript>();
        nextTile.SetActive(true);
        arrayTilesInPuzzle[letterPos] = nextTile;

        selectedtile = nextTile;
    }

    /// <summary>
    /// Undoes selectLetter: swaps the tile back to a blue copy if the cell belongs to a found word
    /// and to a normal one otherwise, then clears selectedtile.
    /// </summary>
    public void unselectLetter(int letterPos)
    {
        GameObject go = arrayTilesInPuzzle[letterPos];
        Vector3 vct3active = go.transform.position;
        Quaternion qrnCopy = go.transform.rotation;
        go.SetActive(false);
        GameObject.Destroy(go);
        GameObject nextTile;
        if (!arrayTilesFound[letterPos])
        {
            nextTile = (GameObject)GameObject.Instantiate(arrayNormalTiles[arrayTileLetters[letterPos]], vct3active, qrnCopy);
        }
        else
        {
            nextTile = (GameObject)GameObject.Instantiate(arrayBlueTiles[arrayTileLetters[letterPos]], vct3active, qrnCopy);
        }
        nextTile.name = string.Empty + letterPos;
        nextTile.AddComponent<LetterTileScript>();
        nextTile.SetActive(true);
        arrayTilesInPuzzle[letterPos] = nextTile;

        selectedtile = null;
    }

    /// <summary>
    /// Marks as found the first unfound word whose ends match the selection, in either order;
    /// nothing happens when no word matches. First it destroys the found effects left from the
    /// previous word. Then, for each letter, it flags the cell found, spawns an active copy of
    /// foundeffect at the tile and replaces the tile with a blue copy.
    /// </summary>
    public void markFoundWord(int startPos, int endPos)
    {
        for (int i = 0; i < 24; i++)
        {
            if (!boolPuzzleWordsFound[i])
            {
                List<object> arrayWordLocations = (List<object>)arrayPuzzleWordLocationsArray[i];
                Vector3 vct3First = (Vector3)arrayWordLocations[0];
                Vector3 vct3Last = (Vector3)arrayWordLocations[(arrayWordLocations.Count - 1)];
                int arrayIndexFirst = (int)(vct3First.x * 49 + vct3First.y * 7 + vct3First.z);
                int arrayIndexLast = (int)(vct3Last.x * 49 + vct3Last.y * 7 + vct3Last.z);
                if (
                    (arrayIndexFirst == startPos && arrayIndexLast == endPos) ||
                    (arrayIndexFirst == endPos && arrayIndexLast == startPos)
                    )
                {
                    boolPuzzleWordsFound[i] = true;

                    for (int j = 0; j < arrayLastSelectedWordSpecialEffects.Count; j++)
                    {
                        GameObject gameObj = arrayLastSelectedWordSpecialEffects[j] as GameObject;
                        gameObj.SetActive(false);
                        GameObject.Destroy(gameObj);
                    }
                    // Reset so that only this word's effects are tracked.
                    arrayLastSelectedWordSpecialEffects = new List<object>(0);

                    for (int indexWordLetters = 0; indexWordLetters < arrayWordLocations.Count; indexWordLetters++)
                    {
                        Vector3 vct3 = (Vector3)arrayWordLocations[indexWordLetters];
                        int arrayIndex = (int)(vct3.x * 49 + vct3.y * 7 + vct3.z);
                        // Flagged so that a later unselectLetter on this cell restores the blue
                        // tile.
                        arrayTilesFound[arrayIndex] = true;

                        GameObject go = arrayTilesInPuzzle[arrayIndex];
                        Vector3 vct3active = go.transform.position;
                        Quaternion qrnCopy = go.transform.rotation;
                        GameObject foundObj = (GameObject)GameObject.Instantiate(foundeffect, vct3active, qrnCopy);
                        foundObj.SetActive(true);
                        arrayLastSelectedWordSpecialEffects.Add(foundObj);

                        go.SetActive(false);
                        GameObject.Destroy(go);

                        GameObject nextTile = (GameObject)GameObject.Instantiate(arrayBlueTiles[arrayTileLetters[arrayIndex]], vct3active, qrnCopy);
                        nextTile.name = string.Empty + arrayIndex;
                        nextTile.AddComponent<LetterTileScript>();
                        nextTile.SetActive(true);
                        arrayTilesInPuzzle[arrayIndex] = nextTile;
                    }
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Destroys the last effects, every spawned tile and the scene cubes, templates included, so no
    /// tile can be spawned again afterwards.
    /// </summary>
    public void destroyAllTiles()
    {
        for (int j = 0; j < arrayLastSelectedWordSpecialEffects.Count; j++)
        {
            GameObject gameObj = arrayLastSelectedWordSpecialEffects[j] as GameObject;
            gameObj.SetActive(false);
            GameObject.Destroy(gameObj);
        }
        arrayLastSelectedWordSpecialEffects = new List<object>(0);

        for (int i = 0; i < puzzletiles; i++)
        {
            GameObject.Destroy(arrayTilesInPuzzle[i]);
            GameObject.Destroy(arrayTiles[i]);
        }
    }

    /// <summary>
    /// Returns at the first word not yet found. Once all 24 are found it shows the end effect,
    /// hides and removes all tiles, and awards stars.
    /// </summary>
    public void checkPuzzleTilesWon()
    {
        for (int i = 0; i < 24; i++)
        {
            if (!boolPuzzleWordsFound[i])
            {
                return;
            }
        }
        //all letters found
        endofgameeffect.transform.active = true;
        hideAllPuzzleTiles();
        destroyAllTiles();
        // For example, 130000 points passes 120000 but not 156000 and gives 2 stars, while
        // anything under 72000 gives 0.
        starsWon = totalPoints >= star3Points ? 3 : totalPoints >= star2Points ? 2 : totalPoints >= star1Points ? 1 : 0;
        showWin = true;
        // Setting gameFinished makes Counter blank its text and OnGUI stop drawing the word list.
        gameFinished = true;
    }
}

/*
 * Draws the game's on-screen interface on every GUI pass: a score label and pause button during
 * play, and full-screen menus when the game is paused or lost. OnGUI picks a screen from the
 * static pause flag and masterControll.lost, then PauseMenu or LostMenu picks among help pages,
 * highscore entry, settings and a default page, using boolean fields that the buttons set and
 * clear. While a menu is drawn the game clock is held at a time scale of 0, and the play or resume
 * buttons set it back to 1. A highscore name is typed on an on-screen keyboard into a fixed
 * three-character buffer and handed with the score to masterControll, which also supplies the
 * stored table. Controller orientation and the highlight toggle are read from PlayerPrefs at Start
 * and written back from the settings page.
 */
using UnityEngine;
using TouchScript;
using TouchScript.Gestures;

public class inGameMenu : MonoBehaviour
{

    public GUISkin customGuiSkin;
    /// <summary>
    /// Static, so it keeps its value across the scene reload done by the restart button; OnGUI
    /// checks it before the lost state, so pausing takes priority over the lost screen.
    /// </summary>
    public static bool GBOOLPAUSE;

    /// <summary>
    /// Text shown in a box above the resume button on the pause page.
    /// </summary>
    public string generalMessage;
    /// <summary>
    /// screenHeight, fontsize and buttonHeight are computed once in Start from the screen height
    /// and drive most sizes below.
    /// </summary>
    private int screenHeight;
    private int fontsize;
    private int buttonHeight;

    public bool start;

    /// <summary>
    /// Help page flags; PauseMenu and LostMenu test them in the order Zero, One, Two, so if several
    /// were set the first one wins.
    /// </summary>
    public bool helpZero;
    public bool helpOne;
    public bool helpTwo;

    /// <summary>
    /// While true, the next pass of NewHighscore or HighscoreTable fetches fresh data from
    /// masterControll and then clears it, so each fetch happens once per loss.
    /// </summary>
    public bool loadhighscore;
    /// <summary>
    /// Gates the name-entry screen; cleared after confirming so LostMenu falls through to the
    /// table.
    /// </summary>
    public bool highscoreInput;
    public bool settings;

    public Texture2D playTex;
    public Texture2D pauseTex;
    public Texture2D settingsTex;
    public Texture2D leftTex;
    public Texture2D rightTex;
    public Texture2D helpTex;
    public Texture2D delTex;
    public Texture2D acceptTex;
    public Texture2D declineTex;
    public Texture2D saveTex;
    /// <summary>
    /// The four textures below are drawn by orientationSelectionButtons: smNormal with dsmMirrored
    /// while normal is current, dsmNormal with smMirrored while mirrored is current.
    /// </summary>
    public Texture2D smNormal;
    public Texture2D smMirrored;
    public Texture2D dsmNormal;
    public Texture2D dsmMirrored;

    public Texture2D touchNFly;
    public Texture2D dragNRoll;

    public GameObject scoreSourceGO;
    /// <summary>
    /// Supplies scoreString for the in-game score label; fetched in Start from scoreSourceGO.
    /// </summary>
    private RandomLevelBuilder scoreSourceSC;
    /// <summary>
    /// left and right are the column styles of the controller help page; left's fixedWidth is set
    /// in Start.
    /// </summary>
    public GUIStyle background;
    public GUIStyle left;
    public GUIStyle right;
    public GUIStyle scoreStyle;

    public Texture2D lever;

    private GameObject master;
    private masterControll sMasterControll;

    /// <summary>
    /// Placeholders until HighscoreTable replaces both arrays with those from masterControll; the
    /// table loops read highscorelength entries from each.
    /// </summary>
    private int[] scores;
    private string[] names;
    /// <summary>
    /// Score of the run that just ended, cached when the entry or table screen loads.
    /// </summary>
    private int points;

    /// <summary>
    /// Cursor into inputName: the next slot to fill, from 0 up to inputNameLength.
    /// </summary>
    private int inputAt; //if string array, inputed at next array pos

    /// <summary>
    /// Font size is this fraction of screen height, e.g. 0.05 × 720 = 36 pixels.
    /// </summary>
    public float fontFactor = 0.05f;
    /// <summary>
    /// Button height is this fraction of screen height, e.g. 0.2 × 720 = 144 pixels; the pause
    /// button uses half, 72.
    /// </summary>
    private float buttonFactor = 0.2f;

    /// <summary>
    /// Number of table rows drawn.
    /// </summary>
    private int highscorelength = 10;
    /// <summary>
    /// Dashes mark empty slots; its length must equal inputNameLength because characters are
    /// written into it by index.
    /// </summary>
    private string inputName = "---";
    private int inputNameLength = 3;

    /// <summary>
    /// Integer division happens before the float conversion, e.g. 1200 / 12 = 100, so a row of ten
    /// keys is 1000 pixels wide.
    /// </summary>
    private float keybButtonWidth = Screen.width / 12;
    /// <summary>
    /// E.g. 720 / 24 = 30 pixels between the score label and the screen edges.
    /// </summary>
    private float scoreMargin = Screen.height / 24;

    /// <summary>
    /// true means normal controller layout, false mirrored; settings buttons change it, and it is
    /// only handed on when Save is pressed.
    /// </summary>
    private bool boolNormalActualOrientation = true;
    public int intInitialOrientation = 1;

    /// <summary>
    /// Controller highlighting switch; flipped in settings and saved under "initialHelp".
    /// </summary>
    public static bool GBOOLHELPTOGGLE = true;
    private int intHelpToggle = 1;



    // Use this for initialization
    void Start()
    {
        initScreenOrientation(); //in the settings menu, normal and mirrored can be selected which is loaded here at startup
        initHelpPrefs(); //INITIAL HELP "pocket-guide"
        // masterControll is expected on this same GameObject.
        master = gameObject;
        sMasterControll = master.GetComponent<masterControll>();
        // If scoreSourceGO has no RandomLevelBuilder this is null and the in-game score label
        // cannot be drawn.
        scoreSourceSC = scoreSourceGO.GetComponent<RandomLevelBuilder>();

        // Cleared explicitly because the static value would otherwise carry over from before a
        // scene reload.
        GBOOLPAUSE = false;

        helpZero = false;
        helpOne = false;
        helpTwo = false;

        // Arms the entry screen and the one-time data load for the next loss.
        highscoreInput = true;
        loadhighscore = true;

        scores = new int[highscorelength];
        names = new string[highscorelength];

        // Makes sure time runs in a fresh scene even if a menu left the time scale at 0.
        startTime();

        screenHeight = Screen.height;
        // E.g. at 720 pixels high: fontsize 36, buttonHeight 144.
        fontsize = (int)(fontFactor * screenHeight);
        buttonHeight = (int)(buttonFactor * screenHeight);

        //all elemnents that can be initialized by code
        customGuiSkin.box.fontSize = fontsize;
        customGuiSkin.button.fontSize = fontsize;
        customGuiSkin.textField.fontSize = fontsize;
        customGuiSkin.label.fontSize = fontsize;
        // Score text is 20% larger, e.g. 36 × 1.2 = 43.2, truncated to 43.
        scoreStyle.fontSize = (int)(fontsize * 1.2f);
        // The left help column takes half the screen width.
        left.fixedWidth = (Screen.width / 2);
    }

    //gui controller
    void OnGUI()
    {
        // GUI.skin only affects calls made after it in the current pass, so it is set at the start
        // of each OnGUI.
        GUI.skin = customGuiSkin;
        if (GBOOLPAUSE) //if user wants pause
        {
            PauseMenu();
        }
        else if (masterControll.lost) //if user lost game
        {
            LostMenu();
        }
        else //if in game
        {
            // In-game HUD: the score at the top right and the pause button at the bottom centre.
            GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
            GUILayout.BeginVertical();
            GUILayout.Space(scoreMargin);
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            // The flexible space before and margin after push the label to the right edge.
            GUILayout.Label(scoreSourceSC.scoreString, scoreStyle); //score label
            GUILayout.Space(scoreMargin);
            GUILayout.EndHorizontal();
            GUILayout.FlexibleSpace();
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            // The click stops time and sets the pause flag; the pause menu appears from the next
            // GUI pass.
            if (GUILayout.Button(pauseTex, GUILayout.Height(buttonHeight / 2)))
            { //GO PAUSE MENU
                stopTime();
                GBOOLPAUSE = true;
            }
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
            GUILayout.EndVertical();
            GUILayout.EndArea();
        }

    }

    //lost screen => help only one screen or highscore input =>then highscore screen as standard
    void LostMenu()
    {
        // Called on every pass, so the game stays frozen while any lost screen is shown.
        stopTime();
        if (helpZero)
        {
            HelpZero();
        }
        else if (helpOne)
        {
            HelpOne();
        }
        else if (helpTwo)
        {
            HelpTwo();
        }
        else if (masterControll.highscore && highscoreInput)
        {
            NewHighscore();
        }
        else if (settings)
        {
            settingsMenu();
        }
        else
        {
            HighscoreTable();
        }
    }

    //pause => help
    void PauseMenu()
    {
        // Keeps time stopped on every pass while paused, including on help and settings pages.
        stopTime();
        if (helpZero)
        {
            HelpZero();
        }
        else if (helpOne)
        {
            HelpOne();
        }
        else if (helpTwo)
        {
            HelpTwo();
        }
        else if (settings)
        {
            settingsMenu();
        }
        else
        {

            PauseOne();
        }
    }

    //new higscore input
    void NewHighscore()
    {
        // First pass after arming: cache the score and put the cursor at the first slot.
        if (loadhighscore)
        {
            loadhighscore = false;
            points = sMasterControll.getCurrentScore();
            inputAt = 0;
        }


        GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height), background);
        GUILayout.BeginVertical();
        GUILayout.FlexibleSpace();
        // Picks the singular wording for exactly one point.
        if (points != 1)
        {
            GUILayout.Box("Game over! \n New Highscore:\n" + points + " points\n");
        }
        else
        {
            GUILayout.Box("Game over! \n New Highscore:\n" + points + " point\n");
        }


        //SHOW INPUT NAME
        GUILayout.BeginHorizontal();
        GUILayout.Box("Enter Name: ");
        // Shows the buffer as it stands, with dashes in unfilled slots, e.g. "AB-".
        GUILayout.Label(inputName);
        GUILayout.EndHorizontal();

        GUILayout.FlexibleSpace();

        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        onScreenKeyboard();
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();

        GUILayout.FlexibleSpace();

        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        if (GUILayout.Button(delTex, GUILayout.Height((int)(buttonHeight * 0.75f)), GUILayout.Width((int)(buttonHeight * 0.75f))))
        {
            deleteLastChar();
        }
        // Confirming stores the buffer as it stands, including any remaining dashes, with the
        // cached score.
        if (GUILayout.Button(acceptTex, GUILayout.Height((int)(buttonHeight * 0.75f)), GUILayout.Width((int)(buttonHeight * 0.75f))))
        {
            //CONFIRM BUTTON
            sMasterControll.writeScore(inputName, points);
            highscoreInput = false;
            inputName = "---";
            // Re-arms the load so HighscoreTable fetches the updated table on its first pass.
            loadhighscore = true;
            inputAt = 0;
        }
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.EndVertical();

        GUILayout.EndArea();
    }

    //highscore table, standard lost screen
    void HighscoreTable()
    {
        // Fetches score, table scores and names once, on the first pass after arming.
        if (loadhighscore)
        {
            loadhighscore = false;
            points = sMasterControll.getCurrentScore();
            scores = sMasterControll.gethScores();
            names = sMasterControll.gethNames();
        }


        GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height), background);


        GUILayout.FlexibleSpace();

        GUILayout.BeginHorizontal();

        GUILayout.BeginVertical();

        GUILayout.FlexibleSpace();
        if (points != 1)
        {
            GUILayout.Box("Game over! \n your score:\n" + points + " points\n");
        }
        else
        {
            GUILayout.Box("Game over! \n your score:\n" + points + " point\n");
        }


        //PLAY BUTTON IN THE MIDDLE, SINCE U-HAND IS LIKELY TO TOUCH THE BALL
        if (GUILayout.Button(playTex, GUILayout.Height(buttonHeight)))
        {   //RESTART BUTTON
            // Time is restored before the scene reloads; Start then resets the menu state in the
            // fresh scene.
            startTime();
            Application.LoadLevel(Application.loadedLevel);
            loadhighscore = true;
        }

        //help button to the selected mode
        if (GUILayout.Button(helpTex, GUILayout.Height((int)(buttonHeight * 0.75f))))
        {
            // Help is checked first in LostMenu, so this opens page zero over the table.
            helpZero = true;
        }

        //settings button, as its for missclicks, no further sophistication
        if (GUILayout.Button(settingsTex, GUILayout.Height((int)(buttonHeight * 0.75f))))
        {
            settings = true;
        }

        GUILayout.FlexibleSpace();
        GUILayout.EndVertical();


        GUILayout.BeginVertical();
        GUILayout.FlexibleSpace();
        // Rows run from the last index down to 0, so the entry at the highest index is drawn at
        // the top.
        for (int i = highscorelength - 1; i >= 0; i--)
        {
            string display = names[i];
            GUILayout.Box(display);
        }

        GUILayout.FlexibleSpace();
        GUILayout.EndVertical();

        GUILayout.BeginVertical();
        GUILayout.FlexibleSpace();
        for (int i = highscorelength - 1; i >= 0; i--)
        {
            // Pads to four digits, e.g. 42 becomes "0042"; larger values print all their digits.
            string display = scores[i].ToString("0000");
            GUILayout.Box(display);
        }

        GUILayout.FlexibleSpace();
        GUILayout.EndVertical();

        GUILayout.EndHorizontal();
        GUILayout.FlexibleSpace();
        GUILayout.EndArea();
    }


    void HelpZero()
    {

        GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height), background);
        GUILayout.BeginVertical();


        // The text row fills the screen minus the navigation bar's height.
        GUILayout.BeginHorizontal(GUILayout.Height(Screen.height - (int)(buttonHeight * 0.75)), GUILayout.ExpandHeight(true));
        GUILayout.BeginVertical(GUILayout.Width(Screen.width / 2), GUILayout.ExpandWidth(true));
        GUILayout.FlexibleSpace();
        GUILayout.Box("Get the ball \n as far right as you can\n\n Score is given by\n distance achieved");
        GUILayout.FlexibleSpace();
        GUILayout.EndVertical();
        GUILayout.BeginVertical();
        GUILayout.FlexibleSpace();
        GUILayout.Box("Note:\n\n A bouncing ball\n only changes direction\n at impact!");
        GUILayout.FlexibleSpace();
        GUILayout.EndVertical();
        GUILayout.EndHorizontal();


        GUILayout.BeginHorizontal(GUILayout.Height(buttonHeight), GUILayout.ExpandHeight(true));
        GUILayout.FlexibleSpace();

        // Left on the first page closes help and returns to whichever menu opened it.
        if (GUILayout.Button(leftTex, GUILayout.Height((int)(buttonHeight * 0.75f)), GUILayout.Width((int)(buttonHeight * 0.75f))))
        {
            helpZero = false;
        }
        if (GUILayout.Button(rightTex, GUILayout.Height((int)(buttonHeight * 0.75f)), GUILayout.Width((int)(buttonHeight * 0.75f))))
        {
            helpZero = false;
            helpOne = true;
        }

        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();


        GUILayout.EndVertical();
        GUILayout.EndArea();
    }

    void HelpOne()
    {

        GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height), background);
        GUILayout.BeginVertical();



        GUILayout.BeginHorizontal(GUILayout.Height(Screen.height - (int)(buttonHeight * 0.75)), GUILayout.ExpandHeight(true));

        // Column order follows the current orientation: normal puts the jump panel left and the
        // roll panel right, mirrored swaps them.
        if (boolNormalActualOrientation == true)
        {
            JumpControllGui();
        }


        RollControllGui();
        if (boolNormalActualOrientation != true)
        {

            JumpControllGui();
        }
        GUILayout.EndHorizontal();



        GUILayout.BeginHorizontal(GUILayout.Height(buttonHeight), GUILayout.ExpandHeight(true));
        GUILayout.FlexibleSpace();

        // Back to page zero; forward to page two.
        if (GUILayout.Button(leftTex, GUILayout.Height((int)(buttonHeight * 0.75f)), GUILayout.Width((int)(buttonHeight * 0.75f))))
        {
            helpZero = true;
            helpOne = false;
        }
        if (GUILayout.Button(rightTex, GUILayout.Height((int)(buttonHeight * 0.75f)), GUILayout.Width((int)(buttonHeight * 0.75f))))
        {
            helpOne = false;
            helpTwo = true;
        }


        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();


        GUILayout.EndVertical();
        GUILayout.EndArea();
    }

    void RollControllGui()
    {
        GUILayout.BeginVertical(right);
        GUILayout.FlexibleSpace();
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        // E.g. on a 1200 × 720 screen the image box is 360 high and 480 wide.
        GUILayout.Box(dragNRoll, GUILayout.Height(Screen.height / 2), GUILayout.Width(Screen.width / 2.5f), GUILayout.ExpandHeight(true));
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.Box("Drag and Hold \nfor acceleration");
        GUILayout.FlexibleSpace();
        GUILayout.EndVertical();

    }

    void JumpControllGui()
    {
        GUILayout.BeginVertical(left);
        GUILayout.FlexibleSpace();
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        // Same sizing as the roll panel, so both columns match.
        GUILayout.Box(touchNFly, GUILayout.Height(Screen.height / 2), GUILayout.Width(Screen.width / 2.5f), GUILayout.ExpandHeight(true));
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.Box("Touch to fly. \nAlso stopps rotation");
        GUILayout.FlexibleSpace();
        GUILayout.EndVertical();

    }

    void HelpTwo()
    {

        GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height), background);
        GUILayout.BeginVertical();


        GUILayout.BeginHorizontal(GUILayout.Height(Screen.height - (int)(buttonHeight * 0.75)), GUILayout.ExpandHeight(true));
        GUILayout.BeginVertical(GUILayout.Width(Screen.width / 2), GUILayout.ExpandWidth(true));
        GUILayout.FlexibleSpace();

        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        if (GUILayout.Button(lever, GUILayout.Height(buttonHeight * 2), GUILayout.Width(buttonHeight * 2)))
        {
        }
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();

        GUILayout.FlexibleSpace();

        GUILayout.EndVertical();
        GUILayout.BeginVertical();
        GUILayout.FlexibleSpace();
        GUILayout.Box("Energy left for flying\nis indicated by the\nring around the ball\n\nIf it turns white,\nyou're out of energy\n\nBouncing refills");
        GUILayout.FlexibleSpace();
        GUILayout.EndVertical();
        GUILayout.EndHorizontal();


        GUILayout.BeginHorizontal(GUILayout.Height(buttonHeight), GUILayout.ExpandHeight(true));
        GUILayout.FlexibleSpace();

        if (GUILayout.Button(leftTex, GUILayout.Height((int)(buttonHeight * 0.75f)), GUILayout.Width((int)(buttonHeight * 0.75f))))
        {
            helpOne = true;
            helpTwo = false;
        }
        if (GUILayout.Button(rightTex, GUILayout.Height((int)(buttonHeight * 0.75f)), GUILayout.Width((int)(buttonHeight * 0.75f))))
        {
            // Right on the last page closes help.
            helpTwo = false;
        }

        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();


        GUILayout.EndVertical();
        GUILayout.EndArea();
    }

    void settingsMenu()
    {
        GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height), background);
        GUILayout.BeginVertical();



        // Everything but the bottom button bar, which gets the remaining height.
        GUILayout.BeginVertical(GUILayout.Height(Screen.height - (int)(buttonHeight * 0.75)), GUILayout.ExpandHeight(true));
        GUILayout.FlexibleSpace();

        GUILayout.BeginHorizontal();
        GUILayout.Box("Settings");
        GUILayout.EndHorizontal();

        GUILayout.FlexibleSpace();

        GUILayout.BeginHorizontal();
        GUILayout.BeginVertical();
        GUILayout.FlexibleSpace();
        GUILayout.Box("Select Controller\nOrientation", GUILayout.Width(Screen.width / 4));
        GUILayout.FlexibleSpace();
        GUILayout.EndVertical();
        GUILayout.FlexibleSpace();
        GUILayout.BeginVertical();
        GUILayout.FlexibleSpace();
        orientationSelectionButtons();
        GUILayout.FlexibleSpace();
        GUILayout.EndVertical();
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();

        GUILayout.BeginHorizontal();
        GUILayout.BeginVertical();
        GUILayout.FlexibleSpace();
        GUILayout.Box("Assistance for beginners: ", GUILayout.Width(Screen.width / 4));
        GUILayout.FlexibleSpace();
        GUILayout.EndVertical();
        GUILayout.FlexibleSpace();

        GUILayout.BeginVertical();
        GUILayout.FlexibleSpace();
        // The button text shows the current state, and a click flips the static flag at once; it
        // is written to PlayerPrefs only on Save.
        if (GBOOLHELPTOGGLE)
        {
            if (GUILayout.Button("Controller highlighting is ON\ntouch to disable"))
            {
                GBOOLHELPTOGGLE = false;
            }
        }
        else
        {
            if (GUILayout.Button("Controller highlighting is OFF\ntouch to enable"))
            {
                GBOOLHELPTOGGLE = true;
            }
        }
        GUILayout.FlexibleSpace();
        GUILayout.EndVertical();
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();

        GUILayout.FlexibleSpace();



        GUILayout.EndVertical();


        GUILayout.BeginHorizontal(GUILayout.Height(buttonHeight), GUILayout.ExpandHeight(true));
        GUILayout.FlexibleSpace();
        // Decline just closes the page; values already changed stay in the fields for this session
        // but are not saved.
        if (GUILayout.Button(declineTex, GUILayout.Height((int)(buttonHeight * 0.75f)), GUILayout.Width((int)(buttonHeight * 0.75f))))
        {
            settings = false;
        }
        if (GUILayout.Button(saveTex, GUILayout.Height((int)(buttonHeight * 0.75f)), GUILayout.Width((int)(buttonHeight * 0.75f))))
        {
            // Orientation goes to masterControll as 1 for normal or 0 for mirrored; the help
            // toggle is stored under the key initHelpPrefs reads at startup.
            sMasterControll.orientationChanged(boolToInt(boolNormalActualOrientation));
            PlayerPrefs.SetInt("initialHelp", boolToInt(GBOOLHELPTOGGLE));
            settings = false;
        }
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();

        GUILayout.EndVertical();
        GUILayout.EndArea();
    }

    void PauseOne()
    {
        // Repeats the stop made when pausing, keeping time frozen while this page shows.
        stopTime();
        GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height), background);
        GUILayout.FlexibleSpace();
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        GUILayout.BeginVertical();
        GUILayout.Box(generalMessage);
        if (GUILayout.Button(playTex, GUILayout.Height(buttonHeight)))
        { //RESUME BUTTON
            // Restores time and clears the flag, so OnGUI draws the HUD again from the next pass.
            startTime();
            GBOOLPAUSE = false;
        }
        if (GUILayout.Button(helpTex, GUILayout.Height((int)(buttonHeight * 0.75f))))
        {
            helpZero = true;
        }
        if (GUILayout.Button(settingsTex, GUILayout.Height((int)(buttonHeight * 0.75f))))
        {
            settings = true;
        }
        GUILayout.EndVertical();
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.FlexibleSpace();

        GUILayout.EndArea();
    }

    //game stuff handeld by timescale

    private void stopTime()
    {
        // A scale of 0 halts time-scaled updates and physics, while OnGUI keeps running so the
        // menus still respond.
        Time.timeScale = 0;
    }

    private void startTime()
    {
        Time.timeScale = 1;
    }

    //highscore input stuff

    private void onScreenKeyboard()
    {
        // rows × charAmount must equal the number of keys: 4 × 10 = 40.
        int charAmount = 10;
        int rows = 4;

        string[] keys = { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z", "1", "2", "3", "4", "5", "6", "7", "8", "9", "0", "_", ".", "#", "@" };



        GUILayout.BeginVertical();
        for (int i = 0; i < rows; i++)
        {
            GUILayout.BeginHorizontal();
            for (int j = 0; j < charAmount; j++)
            {
                // Key index is row × 10 + column, e.g. row 2, column 3 gives 23, which is "X".
                if (GUILayout.Button(keys[i * charAmount + j], GUILayout.Width(keybButtonWidth)))
                {
                    inputNameUpdater(keys[i * charAmount + j]);
                }
            }
            GUILayout.EndHorizontal();
        }
        GUILayout.EndVertical();
    }

    private void inputNameUpdater(string toAdd)
    {
        char[] charToAdd = toAdd.ToCharArray();
        // Each key is a single character, so only the first is used.
        char addChar = charToAdd[0];
        char[] oldName = inputName.ToCharArray();

        // Once all three slots are filled, further key presses leave the name unchanged.
        if (inputAt < inputNameLength)
        {
            // E.g. "---" with cursor 0 and key "A" gives "A--" with cursor 1.
            oldName[inputAt] = addChar;
            inputAt += 1;
        }

        inputName = new string(oldName);

    }

    private void deleteLastChar()
    {
        char[] oldName = inputName.ToCharArray();
        // E.g. "AB-" with cursor 2 becomes "A--" with cursor 1; at cursor 0 nothing changes.
        if (inputAt > 0)
        {
            oldName[(inputAt - 1)] = '-';
            inputAt -= 1;
        }

        inputName = new string(oldName);
    }
    
    //show orientation on o and offer change
    private void orientationSelectionButtons()
    {
        GUILayout.BeginHorizontal();
        // The pair of textures drawn shows which orientation is selected; a click only changes the
        // field, not any saved setting.
        if (boolNormalActualOrientation == true)
        {

            if (GUILayout.Button(smNormal, GUILayout.Height(buttonHeight), GUILayout.Width(buttonHeight * 2)))
            {
                boolNormalActualOrientation = true;

            }
            if (GUILayout.Button(dsmMirrored, GUILayout.Height(buttonHeight), GUILayout.Width(buttonHeight * 2)))
            {
                boolNormalActualOrientation = false;

            }
        }
        else
        {
            if (GUILayout.Button(dsmNormal, GUILayout.Height(buttonHeight), GUILayout.Width(buttonHeight * 2)))
            {
                boolNormalActualOrientation = true;

            }
            if (GUILayout.Button(smMirrored, GUILayout.Height(buttonHeight), GUILayout.Width(buttonHeight * 2)))
            {
                boolNormalActualOrientation = false;

            }
        }
        GUILayout.EndHorizontal();
    }
    
    //initScreenOrientation must drop an variable determing normal or mirrored control
    private void initScreenOrientation()
    {
        // With no saved value, this defaults to 1, which means the normal layout.
        intInitialOrientation = PlayerPrefs.GetInt("ControllerOrientation", 1);
        // A stored value other than 0 or 1 becomes false, i.e. mirrored.
        boolNormalActualOrientation = intToBool(intInitialOrientation);
    }
    //initHelpPrefs must drop an variable determining if you want to play with steering directions highlighted or not
    private void initHelpPrefs()
    {
        intHelpToggle = PlayerPrefs.GetInt("initialHelp", 1); //default is on
        // The stored 1 or 0 becomes the static highlight flag; other values turn it off.
        GBOOLHELPTOGGLE = intToBool(intHelpToggle);
    }
    
    //helper methods
    //conversion for persistantData intInitialOrientation
    //<inverted=0, normal=1> where integer, Bool ist used
    private bool intToBool(int integer)
    {
        bool tempBool = false;

        // Only 0 and 1 are accepted, e.g. 1 gives true, 0 gives false, and 2 is logged and gives
        // false.
        if (integer == 1 || integer == 0)
        {
            tempBool = integer == 1;
        }
        else
        {
            Debug.Log("no integer rep of boolean, returning false");
        }


        return tempBool;
    }
    private int boolToInt(bool boolean)
    {
        // Inverse of intToBool for the values it accepts: true becomes 1, false becomes 0.
        return boolean ? 1 : 0;
    }

}

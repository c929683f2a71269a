/*
 * Runs a timed seesaw level loop. Update drives a 20-tick countdown that raises the level score
 * with each tick, and from level 6 on it takes 10 off a bonus for each standing bottle that tips
 * over. The shared state is the static GAME string ("START", "STOPPED", "LEVEL UP", "OVER") plus
 * the static LEVEL, LIVES, CurrentLevelScore and TotalScore, which keep their values across scene
 * loads, along with Time.timeScale, which the halting branches set to 0. The level transitions
 * call WeightsPositionResetting, then Btn_LevelInit (which advances LEVEL only from "LEVEL UP"),
 * then Level_setting, which draws the hidden weight's mass and stands up that level's bottles.
 * Update's per-level bottle list must match the bottles Level_setting activates.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.Advertisements;

public class SeeSawControlls : MonoBehaviour {

    /// <summary>
    /// Game state, compared as literal strings: "START" lets the countdown run, "STOPPED" covers
    /// both pause and a lost life, "LEVEL UP" follows the countdown reaching zero, and "OVER"
    /// follows the last life. Because the field is static, a freshly loaded scene inherits whatever
    /// state was set before the load.
    /// </summary>
    public static string GAME;

    public GameObject PausePanel, LevelUpPanel, LifeLostPanel, GameOverPanel, Btn_Pause, BonusHeading, UnknownWeightGO, SeaSawTop, QuitPanel;
    /// <summary>
    /// Update shows entry 1 after level 5 and entry 2 after level 16, so the array needs at least
    /// three entries; NextRoundPanelsDisabling hides every entry.
    /// </summary>
    public GameObject[] NextRoundPanels;
    /// <summary>
    /// Indexed in parallel with BottlesStillFlags and WhichBottlesToUse. Five entries are used, and
    /// each needs a Rigidbody for BottlesReset.
    /// </summary>
    public GameObject[] Bottles;
    /// <summary>
    /// Read through PlaySound, which takes a 1-based number, so PlaySound(5) plays AudioClipArr[4].
    /// </summary>
    public AudioClip[] AudioClipArr;
    public AudioClip AudioBtnHover;
    public AudioClip AudioBtnClick;
    public Text CountdownText, TotalScoreText, TotalScoreText2, TotalScoreText3, CurrentLevelScoreText, CurrentLevelScoreText2, CurrentLevelScoreText3, CurrentLevelScoreText4, BonusScoreText;
    public Text LIVESText, LIVESText2, LIVESText3, LIVESText4, LEVELText, LEVELText2, LEVELText3, LEVELText4;
    /// <summary>
    /// WeightsPositionResetting calls Init on the first ten entries, whatever the array's length.
    /// </summary>
    public WeightOnSeasaw[] WeightOnSeasawObjArr;
    /// <summary>
    /// Static, so LEVEL and LIVES carry over between scene loads. SeeSawCollision puts them back to
    /// 1 and 5 at game over.
    /// </summary>
    public static int LEVEL = 1, LIVES = 5;

    /// <summary>
    /// sec is the next Time.timeSinceLevelLoad threshold, in seconds, at which a tick fires.
    /// Btn_LevelInit does not reset it, so within one scene it keeps following scene time from
    /// level to level. That scaled time stands still while timeScale is 0. TimeCounter counts the
    /// ticks of the current level, and CountdownTimer counts down from 20.
    /// </summary>
    int sec = 1, sec2 = 3, TimeCounter, CountdownTimer;

    /// <summary>
    /// Recomputed on every tick from TimeCounter and LEVEL. TotalScore is only added to when a
    /// level ends.
    /// </summary>
    public static int CurrentLevelScore;
    /// <summary>
    /// Set per level by Level_setting to 10 per active bottle, and lowered by 10 in Update for each
    /// bottle that tips.
    /// </summary>
    public int BonusScore;
    public static int TotalScore;
    /// <summary>
    /// True while bottle x has not yet cost any bonus. Update clears it on the first tip, so each
    /// bottle takes 10 off at most once per level.
    /// </summary>
    bool[] BottlesStillFlags = new bool[5];
    /// <summary>
    /// Rebuilt every frame in Update from LEVEL and used only to pick which bottles to check.
    /// </summary>
    bool[] WhichBottlesToUse = new bool[5];
    float sec3;
    private bool LevelUpPause;

    /// <summary>
    /// Prepares a freshly loaded scene. It hides the overlays and applies Level_setting for the
    /// current static LEVEL. GAME is left as the caller set it, so that value decides whether
    /// Update starts counting.
    /// </summary>
    void Start()
    {
        // Same 20-tick length that Btn_LevelInit sets for every later level.
        CountdownTimer = 20;

        PausePanel.SetActive(false);
        LevelUpPanel.SetActive(false);
        LifeLostPanel.SetActive(false);
        GameOverPanel.SetActive(false);
        NextRoundPanelsDisabling();
        
        Level_setting();
    }

    /// <summary>
    /// Each frame it refreshes the texts, advances the countdown at most once, handles the end of
    /// the level once, and then checks the active bottles for tipping.
    /// </summary>
    void Update()
    {
        // Runs every frame even while paused, so values changed by button handlers (LIVES, LEVEL,
        // scores) appear at once.
        UpdateOnScreenText(1);

        if(LevelUpPause == false)
        {
        if (GAME == "START")
        {
            // Set to 1 again every frame while in "START", so any switch back to "START" resumes
            // physics.
            Time.timeScale = 1;

            // At most one tick per frame. Example: with sec = 1, the first frame after 1.0 s of
            // scene time ticks and sec becomes 2, so the next tick waits for 2.0 s.
            if (Time.timeSinceLevelLoad > sec)
            {
                TimeCounter += 1;
                CountdownTimer -= 1;
                CountdownText.text = CountdownTimer.ToString();
                // Example: level 3 after 10 ticks gives (int)(10 * 3 * 1.75) = (int)52.5 = 52. A
                // full level 1 ends at 20 * 1 * 1.75 = 35.
                CurrentLevelScore = (int)(TimeCounter * LEVEL * 1.75f);

                // PlaySound swaps the one AudioSource's clip, so during the last three ticks the
                // call to clip 2 replaces clip 1 right after it starts.
                if (CountdownTimer > 3)
                {
                    PlaySound(1);
                }
                else
                {
                    PlaySound(1);
                    PlaySound(2);
                }

                // Moves the threshold up one second. sec2 is only incremented here.
                sec += 1;
                sec2 += 1;
            }

            // Runs once per level, because GAME leaves "START" straight away and this block is
            // skipped from then on.
            if (CountdownTimer == 0)
            {
                GAME = "LEVEL UP";
                PlaySound(3);
                // Freezes physics and stops the tick count until Btn_LevelInit sets timeScale back
                // to 1.
                Time.timeScale = 0;
                // Example: level 8 finished with one of its two bottles tipped adds (int)(20 * 8 *
                // 1.75) = 280 plus a bonus of 10. Levels below 6 add a bonus of 0, because
                // Level_setting sets it to 0 there.
                TotalScore = TotalScore + CurrentLevelScore + BonusScore;
                // Stops the seesaw and reinitialises the weights right away, so nothing keeps
                // moving behind the level-end panel.
                WeightsPositionResetting();
                Btn_Pause.SetActive(false);
                StartCoroutine(ShowAdWhenReady());

                // The bonus heading and number only appear from level 6 on, matching
                // UpdateOnScreenText's empty bonus text below 6.
                if (LEVEL < 6)
                {
                    BonusHeading.SetActive(false);
                    BonusScoreText.text = string.Empty;
                }
                else
                    BonusHeading.SetActive(true);

                // Levels 5 and 16 show a special panel instead of LevelUpPanel.
                // Btn_NextRoundPanelDisable later swaps it for LevelUpPanel.
                if (LEVEL == 5)
                {
                    NextRoundPanels[1].SetActive(true);
                    PlaySound(5);
                }
                else if (LEVEL == 16)
                {
                    NextRoundPanels[2].SetActive(true);
                    PlaySound(5);
                }
                else
                    LevelUpPanel.SetActive(true);

            }
        }

        // This switch sits outside the "START" check, so bottles are checked in every state.
        // Levels without a case here (1–5, and above 15) check no bottles.
        switch (LEVEL)
        {
            case 6:
                // Each bottle case clears the selection, marks the level's bottles, and charges 10
                // for any marked bottle whose localRotation.x passes +0.6 or -0.6 while it is
                // still flagged. That value is a quaternion component, not an angle: for a pure
                // x-axis turn, 0.6 means 2·asin(0.6), about 73.7°. Level 6 uses bottle 0 only, so
                // tipping it takes the bonus from 10 to 0.
                for (int x = 0; x < 5; x++)
                {
                    WhichBottlesToUse[x] = false;
                }
                WhichBottlesToUse[0] = true;

                for (int x = 0; x < 5; x++)
                {
                    if (WhichBottlesToUse[x] == true)
                    {
                        if (Bottles[x].transform.localRotation.x > 0.6f && BottlesStillFlags[x] == true)
                        {
                            BonusScore -= 10;
                            BottlesStillFlags[x] = false;

                        }
                        else if (Bottles[x].transform.localRotation.x < -0.6f && BottlesStillFlags[x] == true)
                        {
                            BonusScore -= 10;
                            BottlesStillFlags[x] = false;
                        }
                    }
                }
                break;
            // Same single bottle 0 as level 6.
            case 7:
                for (int x = 0; x < 5; x++)
                {
                    WhichBottlesToUse[x] = false;
                }
                WhichBottlesToUse[0] = true;

                for (int x = 0; x < 5; x++)
                {
                    if (WhichBottlesToUse[x] == true)
                    {
                        if (Bottles[x].transform.localRotation.x > 0.6f && BottlesStillFlags[x] == true)
                        {
                            BonusScore -= 10;
                            BottlesStillFlags[x] = false;

                        }
                        else if (Bottles[x].transform.localRotation.x < -0.6f && BottlesStillFlags[x] == true)
                        {
                            BonusScore -= 10;
                            BottlesStillFlags[x] = false;
                        }
                    }
                }
                break;
            case 8:

                // Levels 8 and 9 use bottles 1 and 2. With a starting bonus of 20, one tip leaves
                // 10 and two tips leave 0.
                for (int x = 0; x < 5; x++)
                {
                    WhichBottlesToUse[x] = false;
                }
                WhichBottlesToUse[1] = true;
                WhichBottlesToUse[2] = true;

                for (int x = 0; x < 5; x++)
                {
                    if (WhichBottlesToUse[x] == true)
                    {
                        if (Bottles[x].transform.localRotation.x > 0.6f && BottlesStillFlags[x] == true)
                        {
                            BonusScore -= 10;
                            BottlesStillFlags[x] = false;
                        }
                        else if (Bottles[x].transform.localRotation.x < -0.6f && BottlesStillFlags[x] == true)
                        {
                            BonusScore -= 10;
                            BottlesStillFlags[x] = false;
                        }
                    }
                }
                break;

            case 9:
                // Same bottles 1 and 2 as level 8.
                for (int x = 0; x < 5; x++)
                {
                    WhichBottlesToUse[x] = false;

                }
                WhichBottlesToUse[1] = true;
                WhichBottlesToUse[2] = true;

                for (int x = 0; x < 5; x++)
                {
                    if (WhichBottlesToUse[x] == true)
                    {
                        if (Bottles[x].transform.localRotation.x > 0.6f && BottlesStillFlags[x] == true)
                        {
                            BonusScore -= 10;
                            BottlesStillFlags[x] = false;
                        }
                        else if (Bottles[x].transform.localRotation.x < -0.6f && BottlesStillFlags[x] == true)
                        {
                            BonusScore -= 10;
                            BottlesStillFlags[x] = false;
                        }
                    }
                }
                break;

            case 10:

                // Levels 10 and 11 use bottles 0–2, starting from a bonus of 30.
                for (int x = 0; x < 5; x++)
                {
                    WhichBottlesToUse[x] = false;
                }
                WhichBottlesToUse[0] = true;
                WhichBottlesToUse[1] = true;
                WhichBottlesToUse[2] = true;

                for (int x = 0; x < 5; x++)
                {
                    if (WhichBottlesToUse[x] == true)
                    {
                        if (Bottles[x].transform.localRotation.x > 0.6f && BottlesStillFlags[x] == true)
                        {
                            BonusScore -= 10;
                            BottlesStillFlags[x] = false;
                        }
                        else if (Bottles[x].transform.localRotation.x < -0.6f && BottlesStillFlags[x] == true)
                        {
                            BonusScore -= 10;
                            BottlesStillFlags[x] = false;
                        }
                    }
                }
                break;

            case 11:
                // Same bottles 0–2 as level 10.
                for (int x = 0; x < 5; x++)
                {
                    WhichBottlesToUse[x] = false;
                }
                WhichBottlesToUse[0] = true;
                WhichBottlesToUse[1] = true;
                WhichBottlesToUse[2] = true;

                for (int x = 0; x < 5; x++)
                {
                    if (WhichBottlesToUse[x] == true)
                    {
                        if (Bottles[x].transform.localRotation.x > 0.6f && BottlesStillFlags[x] == true)
                        {
                            BonusScore -= 10;
                            BottlesStillFlags[x] = false;
                        }
                        else if (Bottles[x].transform.localRotation.x < -0.6f && BottlesStillFlags[x] == true)
                        {
                            BonusScore -= 10;
                            BottlesStillFlags[x] = false;
                        }
                    }
                }
                break;

            case 12:

                // Levels 12 and 13 use bottles 1–4 with a bonus of 40. Bottle 0 is inactive and
                // skipped.
                for (int x = 0; x < 5; x++)
                {
                    WhichBottlesToUse[x] = false;
                }
                WhichBottlesToUse[1] = true;
                WhichBottlesToUse[2] = true;
                WhichBottlesToUse[3] = true;
                WhichBottlesToUse[4] = true;

                for (int x = 0; x < 5; x++)
                {
                    if (WhichBottlesToUse[x] == true)
                    {
                        if (Bottles[x].transform.localRotation.x > 0.6f && BottlesStillFlags[x] == true)
                        {
                            BonusScore -= 10;
                            BottlesStillFlags[x] = false;
                        }
                        else if (Bottles[x].transform.localRotation.x < -0.6f && BottlesStillFlags[x] == true)
                        {
                            BonusScore -= 10;
                            BottlesStillFlags[x] = false;
                        }
                    }
                }
                break;

            case 13:
                // Same bottles 1–4 as level 12.
                for (int x = 0; x < 5; x++)
                {
                    WhichBottlesToUse[x] = false;
                }
                WhichBottlesToUse[1] = true;
                WhichBottlesToUse[2] = true;
                WhichBottlesToUse[3] = true;
                WhichBottlesToUse[4] = true;

                for (int x = 0; x < 5; x++)
                {
                    if (WhichBottlesToUse[x] == true)
                    {
                        if (Bottles[x].transform.localRotation.x > 0.6f && BottlesStillFlags[x] == true)
                        {
                            BonusScore -= 10;
                            BottlesStillFlags[x] = false;
                        }
                        else if (Bottles[x].transform.localRotation.x < -0.6f && BottlesStillFlags[x] == true)
                        {
                            BonusScore -= 10;
                            BottlesStillFlags[x] = false;
                        }
                    }
                }
                break;

            case 14:

                // Levels 14 and 15 use all five bottles, so four tips take a bonus of 50 down to
                // 10.
                for (int x = 0; x < 5; x++)
                {
                    WhichBottlesToUse[x] = false;
                }
                WhichBottlesToUse[0] = true;
                WhichBottlesToUse[1] = true;
                WhichBottlesToUse[2] = true;
                WhichBottlesToUse[3] = true;
                WhichBottlesToUse[4] = true;

                for (int x = 0; x < 5; x++)
                {
                    if (WhichBottlesToUse[x] == true)
                    {
                        if (Bottles[x].transform.localRotation.x > 0.6f && BottlesStillFlags[x] == true)
                        {
                            BonusScore -= 10;
                            BottlesStillFlags[x] = false;
                        }
                        else if (Bottles[x].transform.localRotation.x < -0.6f && BottlesStillFlags[x] == true)
                        {
                            BonusScore -= 10;
                            BottlesStillFlags[x] = false;
                        }
                    }
                }
                break;

            case 15:
                // Same five bottles as level 14.
                for (int x = 0; x < 5; x++)
                {
                    WhichBottlesToUse[x] = false;
                }
                WhichBottlesToUse[0] = true;
                WhichBottlesToUse[1] = true;
                WhichBottlesToUse[2] = true;
                WhichBottlesToUse[3] = true;
                WhichBottlesToUse[4] = true;

                for (int x = 0; x < 5; x++)
                {
                    if (WhichBottlesToUse[x] == true)
                    {
                        if (Bottles[x].transform.localRotation.x > 0.6f && BottlesStillFlags[x] == true)
                        {
                            BonusScore -= 10;
                            BottlesStillFlags[x] = false;
                        }
                        else if (Bottles[x].transform.localRotation.x < -0.6f && BottlesStillFlags[x] == true)
                        {
                            BonusScore -= 10;
                            BottlesStillFlags[x] = false;
                        }
                    }
                }
                break;
        }
        }
    }

    /// <summary>
    /// Takes away one life and refreshes the texts but does not halt play; SeeSawCollision does the
    /// halting. Hiding the pause button keeps the pause toggle out of reach in the state that
    /// follows.
    /// </summary>
    public void Revoke() {
        // After game over, a further call leaves LIVES alone, so the counter reset by
        // SeeSawCollision stays at 5.
        if (GAME != "OVER")
        {
            LIVES--;
            UpdateOnScreenText(1);
            Btn_Pause.SetActive(false);
        }
    }
    
    /// <summary>
    /// Branches on LIVES as it stands. If Revoke has run first and taken LIVES from 1 to 0, this
    /// call ends the game.
    /// </summary>
    public void SeeSawCollision() {
        if (LIVES < 1) {
            // The game-over branch resets LEVEL, LIVES and TotalScore at once, so the next run
            // starts from level 1. It does not touch timeScale.
            GAME = "OVER";
            PlaySound(4);
            
            GameOverPanel.SetActive(true);

            LEVEL = 1;
            LIVES = 5;
            TotalScore = 0;
        }
        else if(LIVES >= 1 && GAME != "OVER")
        {
            // The GAME != "OVER" guard keeps collisions after game over from opening the life-lost
            // panel over the game-over panel.
            GAME = "STOPPED";
            Time.timeScale = 0;
            LifeLostPanel.SetActive(true);
        }

        // An ad coroutine starts on both branches, and also when neither branch applies.
        StartCoroutine(ShowAdWhenReady());
    }

    public void Btn_StartGame() {
        // Btn_LevelInit sets the static GAME and LEVEL, which outlast the scene change. Start in
        // the loaded scene then applies Level_setting for that LEVEL.
        Application.LoadLevel("Scene_game");
        Btn_LevelInit();
    }

    /// <summary>
    /// Toggles between "START" and "STOPPED". The life-lost state also uses "STOPPED", so the
    /// resume branch would leave it as well.
    /// </summary>
    public void Btn_PauseGame() {
        if (GAME == "START") {
            Time.timeScale = 0;
            GAME = "STOPPED";
            PausePanel.SetActive(true);
            Btn_Pause.SetActive(false);
            StartCoroutine(ShowAdWhenReady());
        }

        else if (GAME == "STOPPED") {
            Time.timeScale = 1;
            GAME = "START";
            PausePanel.SetActive(false);
            Btn_Pause.SetActive(true);
        }
    }

    public void Btn_ResetLevel() {

        // With no lives left it shows the game-over panel and sets LEVEL to 0. Level_setting has
        // no case 0 and Btn_LevelInit adds 1 only from "LEVEL UP", so the scene is left as it was.
        if (LIVES < 1) {
            GameOverPanel.SetActive(true);
            LEVEL = 0;
        }
        else if (LIVES >= 1) {
            GameOverPanel.SetActive(false);
            LifeLostPanel.SetActive(false);
        }
        // The order matters: the weights are reset before Btn_LevelInit fixes LEVEL, and
        // Level_setting must run after it so it sets up the level actually being played.
        WeightsPositionResetting();
        Btn_LevelInit();
        Level_setting();
    }

    /// <summary>
    /// LEVEL only advances if GAME is still "LEVEL UP". From any other state this replays the same
    /// level with a new random mass.
    /// </summary>
    public void Btn_NextLevel()
    {
        WeightsPositionResetting();
        Btn_LevelInit();
        Level_setting();
    }

    public void Btn_RestartLevelFromStart() {
        WeightsPositionResetting();
        // Level_setting stands the level's bottles up again with their full bonus; the hidden mass
        // keeps its current value.
        BottlesReset();
        Btn_LevelInit();
        // The mass is read before Level_setting and written back after it, so the new random draw
        // is discarded and the retry faces the same hidden weight. For levels without a case,
        // Level_setting leaves the mass untouched anyway.
        float mass = UnknownWeightGO.GetComponent<Rigidbody>().mass;
        Level_setting();
        UnknownWeightGO.GetComponent<Rigidbody>().mass = mass;
    }

    public void Btn_MainMenu() {
        // Runs before this frame's code after it, so the lookups below still find objects by name.
        Application.LoadLevel("Scene_start");

        // Only with no lives left. It puts GameSetup, Bottles and Main Camera at fixed coordinates
        // different from those level 6 moves them to. GameObject.Find needs objects with exactly
        // these names.
        if (LIVES < 1) {
            GameObject.Find("GameSetup").transform.localPosition = new Vector3(12.9f, 3.79f, 1.17f);
            GameObject.Find("GameSetup").transform.localRotation = Quaternion.Euler(0, 0, 0);
            GameObject.Find("Bottles").transform.localPosition = new Vector3(31.35331f, 2.45f, 1.354627f);
            GameObject.Find("Bottles").transform.localRotation = Quaternion.Euler(0, 0, 0);
            GameObject.Find("Main Camera").transform.localPosition = new Vector3(7.5f, 5.76f, 1.53f);
            GameObject.Find("Main Camera").transform.localRotation = Quaternion.Euler(8, 90, 0);
        }
    }

    /// <summary>
    /// Closes the level-5 or level-16 panel by showing the ordinary level-up panel in its place.
    /// </summary>
    public void Btn_NextRoundPanelDisable() {

        LevelUpPanel.SetActive(true);
        NextRoundPanelsDisabling();
    }

    public void NextRoundPanelsDisabling() {
        for (int x = 0; x < NextRoundPanels.Length; x++) {
            NextRoundPanels[x].SetActive(false);
        }
    }

    /// <summary>
    /// Stops the seesaw top's linear and angular motion, then reinitialises the weights. The loop
    /// bound is fixed at ten entries rather than the array length.
    /// </summary>
    public void WeightsPositionResetting() {

        SeaSawTop.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
        SeaSawTop.GetComponent<Rigidbody>().velocity = Vector3.zero;
        for (int x = 0; x < 10; x++) {
            WeightOnSeasawObjArr[x].Init();
        }
    }

    /// <summary>
    /// Sets every flag back to true, deactivates all five bottles, stops their motion and moves
    /// them to fixed local positions. Rotation is left alone here; Level_setting resets it only for
    /// the bottles it reactivates.
    /// </summary>
    private void BottlesReset(){
        for (int x = 0; x < 5; x++){
            BottlesStillFlags[x] = true;
            Bottles[x].SetActive(false);
            Bottles[x].GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
            Bottles[x].GetComponent<Rigidbody>().velocity = Vector3.zero;
        }
        // These per-index positions are the same ones Level_setting uses when it reactivates a
        // bottle.
        Bottles[0].transform.localPosition = new Vector3(-17.03f, 3.3f, 0.25f);
        Bottles[1].transform.localPosition = new Vector3(-17.03f, 3.3f, -0.5f);
        Bottles[2].transform.localPosition = new Vector3(-17.03f, 3.3f, 1);
        Bottles[3].transform.localPosition = new Vector3(-17.03f, 3.3f, -1.25f);
        Bottles[4].transform.localPosition = new Vector3(-17.03f, 3.3f, 1.75f);
    }

    public void Btn_Quit_PanelDisplayYes() {
        QuitPanel.SetActive(true);
    }

    public void Btn_Quit_PanelDisplayNo() {
        QuitPanel.SetActive(false);
    }

    public void Btn_Quit()
    {
        Application.Quit();
    }

    /// <summary>
    /// The number is 1-based and the decrement maps it to an array index, so PlaySound(1) plays
    /// AudioClipArr[0]. Every sound shares one AudioSource, so each call cuts off the clip already
    /// playing.
    /// </summary>
    public void PlaySound(int i) {
        i--;
        GetComponent<AudioSource>().clip = AudioClipArr[i];
        GetComponent<AudioSource>().Play();
    }

    public void Btn_HoverSound() {
        GetComponent<AudioSource>().clip = AudioBtnHover;
        GetComponent<AudioSource>().Play();
    }

    public void Btn_ClickSound() {
        GetComponent<AudioSource>().clip = AudioBtnClick;
        GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Starts or restarts the current level, leaving physics setup to Level_setting.
    /// </summary>
    public void Btn_LevelInit()
    {
        // Advancing only from "LEVEL UP" means a second call after GAME has become "START" cannot
        // skip a level.
        if (GAME == "LEVEL UP")
            LEVEL += 1;

        GAME = "START";
        CountdownTimer = 20;
        // The per-level score and tick count start again. TotalScore keeps its running sum, and
        // BonusScore is left for Level_setting to set.
        CurrentLevelScore = 0;
        TimeCounter = 0;

        PausePanel.SetActive(false);
        LevelUpPanel.SetActive(false);
        NextRoundPanelsDisabling();
        Btn_Pause.SetActive(true);

        Time.timeScale = 1;

        // Sets the seesaw top's world rotation directly, while the hidden weight is placed in
        // local coordinates.
        SeaSawTop.transform.rotation = Quaternion.Euler(270, 0, 0);
        UnknownWeightGO.transform.localPosition = new Vector3(1.431652f, 4, -5.28f);

        CountdownText.text = CountdownTimer.ToString();
        // Mode 2 refreshes only the lives and level texts. Update's mode-1 call covers the scores
        // on the next frame.
        UpdateOnScreenText(2);
    }

    /// <summary>
    /// Sets up the current LEVEL for levels 1 to 15: bottles, a random mass for the hidden weight,
    /// the seesaw top's mass and the starting bonus. Other levels (0, and 16 upward) change
    /// nothing, so the previous values stay in place.
    /// </summary>
    private void Level_setting() {
        switch (LEVEL) {
            case 1:
                BottlesReset();
                // The integer overload of Random.Range excludes its maximum, so this draws 10 to
                // 79.
                UnknownWeightGO.GetComponent<Rigidbody>().mass = UnityEngine.Random.Range(10, 80);
                SeaSawTop.GetComponent<Rigidbody>().mass = 5000;
                BonusScore = 0;
                break;
            case 2:
                BottlesReset();
                UnknownWeightGO.GetComponent<Rigidbody>().mass = UnityEngine.Random.Range(50, 150);
                SeaSawTop.GetComponent<Rigidbody>().mass = 5000;
                BonusScore = 0;
                break;
            case 3:
                BottlesReset();
                UnknownWeightGO.GetComponent<Rigidbody>().mass = UnityEngine.Random.Range(100, 200);
                SeaSawTop.GetComponent<Rigidbody>().mass = 5000;
                BonusScore = 0;
                break;
            case 4:
                BottlesReset();
                UnknownWeightGO.GetComponent<Rigidbody>().mass = UnityEngine.Random.Range(150, 250);
                // Levels 4 and 5 lighten the seesaw top to 4800 and 4000; every other level uses
                // 5000.
                SeaSawTop.GetComponent<Rigidbody>().mass = 4800;
                BonusScore = 0;
                break;
            case 5:
                BottlesReset();
                UnknownWeightGO.GetComponent<Rigidbody>().mass = UnityEngine.Random.Range(100, 300);
                SeaSawTop.GetComponent<Rigidbody>().mass = 4000;
                BonusScore = 0;
                break;
            case 6:
                BottlesReset();
                // Only level 6 moves the whole setup, the bottles and the camera. Levels 7–15 do
                // not, so they rely on that placement still being in effect.
                GameObject.Find("GameSetup").transform.localPosition = new Vector3(328.77f, 4.8f, 163.62f);
                GameObject.Find("GameSetup").transform.localRotation = Quaternion.Euler(0, 180, 0);
                GameObject.Find("Bottles").transform.localPosition = new Vector3(310.45f, 3.4f, 163.45f);
                GameObject.Find("Bottles").transform.localRotation = Quaternion.Euler(0, 180, 0);
                GameObject.Find("Main Camera").transform.localPosition = new Vector3(333.25f, 7.13f, 163.26f);
                GameObject.Find("Main Camera").transform.localRotation = Quaternion.Euler(18.5f, 270, 0);

                UnknownWeightGO.GetComponent<Rigidbody>().mass = UnityEngine.Random.Range(10, 80);
                SeaSawTop.GetComponent<Rigidbody>().mass = 5000f;

                Bottles[0].SetActive(true);
                BottlesStillFlags[0] = true;
                Bottles[0].transform.localPosition = new Vector3(-17.03f, 3.3f, 0.25f);
                Bottles[0].transform.localRotation = Quaternion.Euler(0, 0, 0);
                // The bonus is 10 per active bottle, and Update can take all of it away through
                // tips.
                BonusScore = 10;
                break;

            case 7:
                BottlesReset();
                UnknownWeightGO.GetComponent<Rigidbody>().mass = UnityEngine.Random.Range(50, 150);
                SeaSawTop.GetComponent<Rigidbody>().mass = 5000;

                Bottles[0].SetActive(true);
                BottlesStillFlags[0] = true;
                Bottles[0].transform.localPosition = new Vector3(-17.03f, 3.3f, 0.25f);
                Bottles[0].transform.localRotation = Quaternion.Euler(0, 0, 0);
                BonusScore = 10;
                break;
            case 8:
                BottlesReset();
                UnknownWeightGO.GetComponent<Rigidbody>().mass = UnityEngine.Random.Range(100, 200);
                SeaSawTop.GetComponent<Rigidbody>().mass = 5000;

                // Levels 8 and 9 activate bottles 1 and 2, the same pair Update checks for those
                // levels.
                Bottles[1].SetActive(true);
                BottlesStillFlags[1] = true;
                Bottles[1].transform.localPosition = new Vector3(-17.03f, 3.3f, -0.5f);
                Bottles[1].transform.localRotation = Quaternion.Euler(0, 0, 0);

                Bottles[2].SetActive(true);
                BottlesStillFlags[2] = true;
                Bottles[2].transform.localPosition = new Vector3(-17.03f, 3.3f, 1);
                Bottles[2].transform.localRotation = Quaternion.Euler(0, 0, 0);
                BonusScore = 20;
                break;
            case 9:
                BottlesReset();
                UnknownWeightGO.GetComponent<Rigidbody>().mass = UnityEngine.Random.Range(150, 250);
                SeaSawTop.GetComponent<Rigidbody>().mass = 5000;

                Bottles[1].SetActive(true);
                BottlesStillFlags[1] = true;
                Bottles[1].transform.localPosition = new Vector3(-17.03f, 3.3f, -0.5f);
                Bottles[1].transform.localRotation = Quaternion.Euler(0, 0, 0);

                Bottles[2].SetActive(true);
                BottlesStillFlags[2] = true;
                Bottles[2].transform.localPosition = new Vector3(-17.03f, 3.3f, 1);
                Bottles[2].transform.localRotation = Quaternion.Euler(0, 0, 0);
                BonusScore = 20;
                break;
            case 10:
                BottlesReset();
                UnknownWeightGO.GetComponent<Rigidbody>().mass = UnityEngine.Random.Range(150, 300);
                SeaSawTop.GetComponent<Rigidbody>().mass = 5000;

                Bottles[0].SetActive(true);
                BottlesStillFlags[0] = true;
                Bottles[0].transform.localPosition = new Vector3(-17.03f, 3.3f, 0.25f);
                Bottles[0].transform.localRotation = Quaternion.Euler(0, 0, 0);

                Bottles[1].SetActive(true);
                BottlesStillFlags[1] = true;
                Bottles[1].transform.localPosition = new Vector3(-17.03f, 3.3f, -0.5f);
                Bottles[1].transform.localRotation = Quaternion.Euler(0, 0, 0);

                Bottles[2].SetActive(true);
                BottlesStillFlags[2] = true;
                Bottles[2].transform.localPosition = new Vector3(-17.03f, 3.3f, 1);
                Bottles[2].transform.localRotation = Quaternion.Euler(0, 0, 0);
                // Three bottles give a bonus of 30.
                BonusScore = 30;
                break;
            case 11:
                BottlesReset();
                UnknownWeightGO.GetComponent<Rigidbody>().mass = UnityEngine.Random.Range(100, 350);
                SeaSawTop.GetComponent<Rigidbody>().mass = 5000;

                Bottles[0].SetActive(true);
                BottlesStillFlags[0] = true;
                Bottles[0].transform.localPosition = new Vector3(-17.03f, 3.3f, 0.25f);
                Bottles[0].transform.localRotation = Quaternion.Euler(0, 0, 0);

                Bottles[1].SetActive(true);
                BottlesStillFlags[1] = true;
                Bottles[1].transform.localPosition = new Vector3(-17.03f, 3.3f, -0.5f);
                Bottles[1].transform.localRotation = Quaternion.Euler(0, 0, 0);

                Bottles[2].SetActive(true);
                BottlesStillFlags[2] = true;
                Bottles[2].transform.localPosition = new Vector3(-17.03f, 3.3f, 1);
                Bottles[2].transform.localRotation = Quaternion.Euler(0, 0, 0);
                BonusScore = 30;
                break;
            case 12:
                BottlesReset();
                UnknownWeightGO.GetComponent<Rigidbody>().mass = UnityEngine.Random.Range(50, 400);
                SeaSawTop.GetComponent<Rigidbody>().mass = 5000;

                // Levels 12 and 13 leave bottle 0 inactive and activate bottles 1–4 for a bonus of
                // 40.
                Bottles[1].SetActive(true);
                BottlesStillFlags[1] = true;
                Bottles[1].transform.localPosition = new Vector3(-17.03f, 3.3f, -0.5f);
                Bottles[1].transform.localRotation = Quaternion.Euler(0, 0, 0);

                Bottles[2].SetActive(true);
                BottlesStillFlags[2] = true;
                Bottles[2].transform.localPosition = new Vector3(-17.03f, 3.3f, 1);
                Bottles[2].transform.localRotation = Quaternion.Euler(0, 0, 0);

                Bottles[3].SetActive(true);
                BottlesStillFlags[3] = true;
                Bottles[3].transform.localPosition = new Vector3(-17.03f, 3.3f, -1.25f);
                Bottles[3].transform.localRotation = Quaternion.Euler(0, 0, 0);

                Bottles[4].SetActive(true);
                BottlesStillFlags[4] = true;
                Bottles[4].transform.localPosition = new Vector3(-17.03f, 3.3f, 1.75f);
                Bottles[4].transform.localRotation = Quaternion.Euler(0, 0, 0);
                BonusScore = 40;
                break;
            case 13:
                BottlesReset();
                UnknownWeightGO.GetComponent<Rigidbody>().mass = UnityEngine.Random.Range(50, 450);
                SeaSawTop.GetComponent<Rigidbody>().mass = 5000;

                Bottles[1].SetActive(true);
                BottlesStillFlags[1] = true;
                Bottles[1].transform.localPosition = new Vector3(-17.03f, 3.3f, -0.5f);
                Bottles[1].transform.localRotation = Quaternion.Euler(0, 0, 0);

                Bottles[2].SetActive(true);
                BottlesStillFlags[2] = true;
                Bottles[2].transform.localPosition = new Vector3(-17.03f, 3.3f, 1);
                Bottles[2].transform.localRotation = Quaternion.Euler(0, 0, 0);

                Bottles[3].SetActive(true);
                BottlesStillFlags[3] = true;
                Bottles[3].transform.localPosition = new Vector3(-17.03f, 3.3f, -1.25f);
                Bottles[3].transform.localRotation = Quaternion.Euler(0, 0, 0);

                Bottles[4].SetActive(true);
                BottlesStillFlags[4] = true;
                Bottles[4].transform.localPosition = new Vector3(-17.03f, 3.3f, 1.75f);
                Bottles[4].transform.localRotation = Quaternion.Euler(0, 0, 0);
                BonusScore = 40;
                break;
            case 14:
                BottlesReset();
                UnknownWeightGO.GetComponent<Rigidbody>().mass = UnityEngine.Random.Range(50, 450);
                SeaSawTop.GetComponent<Rigidbody>().mass = 5000;

                Bottles[0].SetActive(true);
                BottlesStillFlags[0] = true;
                Bottles[0].transform.localPosition = new Vector3(-17.03f, 3.3f, 0.25f);
                Bottles[0].transform.localRotation = Quaternion.Euler(0, 0, 0);

                Bottles[1].SetActive(true);
                BottlesStillFlags[1] = true;
                Bottles[1].transform.localPosition = new Vector3(-17.03f, 3.3f, -0.5f);
                Bottles[1].transform.localRotation = Quaternion.Euler(0, 0, 0);

                Bottles[2].SetActive(true);
                BottlesStillFlags[2] = true;
                Bottles[2].transform.localPosition = new Vector3(-17.03f, 3.3f, 1);
                Bottles[2].transform.localRotation = Quaternion.Euler(0, 0, 0);

                Bottles[3].SetActive(true);
                BottlesStillFlags[3] = true;
                Bottles[3].transform.localPosition = new Vector3(-17.03f, 3.3f, -1.25f);
                Bottles[3].transform.localRotation = Quaternion.Euler(0, 0, 0);

                Bottles[4].SetActive(true);
                BottlesStillFlags[4] = true;
                Bottles[4].transform.localPosition = new Vector3(-17.03f, 3.3f, 1.75f);
                Bottles[4].transform.localRotation = Quaternion.Euler(0, 0, 0);
                // All five bottles give a bonus of 50.
                BonusScore = 50;
                break;
            case 15:
                BottlesReset();
                UnknownWeightGO.GetComponent<Rigidbody>().mass = UnityEngine.Random.Range(350, 550);
                SeaSawTop.GetComponent<Rigidbody>().mass = 5000;

                Bottles[0].SetActive(true);
                BottlesStillFlags[0] = true;
                Bottles[0].transform.localPosition = new Vector3(-17.03f, 3.3f, 0.25f);
                Bottles[0].transform.localRotation = Quaternion.Euler(0, 0, 0);

                Bottles[1].SetActive(true);
                BottlesStillFlags[1] = true;
                Bottles[1].transform.localPosition = new Vector3(-17.03f, 3.3f, -0.5f);
                Bottles[1].transform.localRotation = Quaternion.Euler(0, 0, 0);

                Bottles[2].SetActive(true);
                BottlesStillFlags[2] = true;
                Bottles[2].transform.localPosition = new Vector3(-17.03f, 3.3f, 1);
                Bottles[2].transform.localRotation = Quaternion.Euler(0, 0, 0);

                Bottles[3].SetActive(true);
                BottlesStillFlags[3] = true;
                Bottles[3].transform.localPosition = new Vector3(-17.03f, 3.3f, -1.25f);
                Bottles[3].transform.localRotation = Quaternion.Euler(0, 0, 0);

                Bottles[4].SetActive(true);
                BottlesStillFlags[4] = true;
                Bottles[4].transform.localPosition = new Vector3(-17.03f, 3.3f, 1.75f);
                Bottles[4].transform.localRotation = Quaternion.Euler(0, 0, 0);
                BonusScore = 50;
                break;
        }
    }


    /// <summary>
    /// Mode 1 writes every lives, level, total-score and level-score text. Mode 2 writes only lives
    /// and level. Any other mode does nothing.
    /// </summary>
    private void UpdateOnScreenText(int mode) {
        switch (mode) {
            case 1:             //Update text on all panels
                LIVESText.text = LIVES.ToString();
                LIVESText2.text = LIVES.ToString();
                LIVESText3.text = LIVES.ToString();
                LIVESText4.text = LIVES.ToString();

                LEVELText.text = LEVEL.ToString();
                LEVELText2.text = LEVEL.ToString();
                LEVELText3.text = LEVEL.ToString();
                LEVELText4.text = LEVEL.ToString();

                TotalScoreText.text = TotalScore.ToString();
                TotalScoreText2.text = TotalScore.ToString();
                TotalScoreText3.text = TotalScore.ToString();

                CurrentLevelScoreText.text = CurrentLevelScore.ToString();
                CurrentLevelScoreText2.text = CurrentLevelScore.ToString();
                CurrentLevelScoreText3.text = CurrentLevelScore.ToString();
                CurrentLevelScoreText4.text = CurrentLevelScore.ToString();

                // The bonus number is blank below level 6, where no bottles are used.
                if (LEVEL < 6)
                    BonusScoreText.text = string.Empty;
                else
                    BonusScoreText.text = BonusScore.ToString();
                break;

            case 2:         //Update text on playscreen after level up
                LIVESText.text = LIVES.ToString();
                LIVESText2.text = LIVES.ToString();
                LIVESText3.text = LIVES.ToString();
                LIVESText4.text = LIVES.ToString();

                LEVELText.text = LEVEL.ToString();
                LEVELText2.text = LEVEL.ToString();
                LEVELText3.text = LEVEL.ToString();
                LEVELText4.text = LEVEL.ToString();
                break;
        }
    }

    /// <summary>
    /// Polls readiness once per frame, then shows an ad. A null yield resumes every frame even when
    /// timeScale is 0, so the wait still finishes while the game is frozen. Each call starts its
    /// own loop.
    /// </summary>
    IEnumerator ShowAdWhenReady()
    {
        while (!Advertisement.isReady())
            yield return null;

        Advertisement.Show();
    }
}

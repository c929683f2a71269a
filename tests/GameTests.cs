/*
 * Drives the game the way the host does, through Program.Run and EngineLoop.Frame, and checks the
 * resulting statics and objects. Every test begins with Load, which builds a scene, resets the
 * game statics and runs the Start frame. Do then runs host commands and fails on any printed text,
 * while Shown, Text, Source and Position read active objects by name. Parallel runs are turned off
 * for the whole assembly because scenes, game state, time and PlayerPrefs are process-wide
 * statics.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test loads a scene through the host's builders and acts as the host's commands do. The game's and
/// the engine's state live in statics, so each test sets what it relies on.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Registering again only overwrites the same entries, so the builders exist whichever test
    /// runs first.
    /// </summary>
    public GameTests() => Scenes.Register();

    /// <summary>Loads the scene, sets the statics, then runs the scene's first frame, where Start runs.</summary>
    static SeeSawControlls Load(string scene, string game, int level = 1, int lives = 5)
    {
        // The first frame only builds the scene; Start waits for the next frame.
        Application.LoadLevel(scene);
        EngineLoop.Frame(0.02f);
        // Set between the two frames so Start reads these values rather than what an earlier test
        // left.
        SeeSawControlls.GAME = game;
        SeeSawControlls.LEVEL = level;
        SeeSawControlls.LIVES = lives;
        SeeSawControlls.TotalScore = 0;
        SeeSawControlls.CurrentLevelScore = 0;
        // deltaTime is frame length times timeScale, so a leftover timeScale of 0 would freeze
        // every wait.
        Time.timeScale = 1;
        AudioListener.volume = 1;
        EngineLoop.Frame(0.02f);
        return GameObject.Find("Controller").GetComponent<SeeSawControlls>();
    }

    /// <summary>
    /// Run prints only for show and for errors, so empty output means the object or button was
    /// found.
    /// </summary>
    static void Do(string command) => Assert.Equal("", Program.Run(command));

    /// <summary>
    /// False for missing and for inactive objects; Text, Source and Position throw on those
    /// instead.
    /// </summary>
    static bool Shown(string name) => GameObject.Find(name) != null;

    static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;

    static AudioSource Source(string name) => GameObject.Find(name).GetComponent<AudioSource>();

    static Vector3 Position(string name) => GameObject.Find(name).transform.position;

    [Fact]
    public void StartGameLoadsTheGameSceneWithTheLevelKept()
    {
        Load("Scene_start", null, level: 3);
        // The press frame loads Scene_game and Run's Frame then runs its Start frame, so the level
        // and mass are checked in the new scene.
        Do("press Btn_StartGame");
        Assert.Equal("Scene_game", EngineLoop.SceneName);
        Assert.Equal("START", SeeSawControlls.GAME);
        Assert.Equal(3, SeeSawControlls.LEVEL);
        Assert.InRange(GameObject.Find("UnknownWeightGO").GetComponent<Rigidbody>().mass, 100, 199);
        // 55 frames of 0.02 s, just past one second of countdown.
        Do("wait 1.1");
        Assert.Equal("19", Text("CountdownText"));
    }

    [Fact]
    public void CountdownScoresEachSecondAndEndsTheRoundAtZero()
    {
        // Advertisement.Show writes to the console, so output is captured to look for the ad line.
        var ads = new StringWriter();
        Console.SetOut(ads);
        var game = Load("Scene_game", "START", level: 6);
        SeeSawControlls.TotalScore = 100;
        Do("click 10kg");
        Do("wait 11.5");
        Assert.Equal("9", Text("CountdownText"));
        Assert.Equal(115, SeeSawControlls.CurrentLevelScore);
        // Nine more seconds end the round; the total adds 210 and 10 to the 100 set above, and the
        // clicked weight is back at a fixed point.
        Do("wait 9");
        Assert.Equal("LEVEL UP", SeeSawControlls.GAME);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(100 + 210 + 10, SeeSawControlls.TotalScore);
        Assert.Equal(new Vector3(0.01f, 1.1f, -5.73f), Position("10kg"));
        Assert.False(Shown("Btn_Pause"));
        Assert.Contains("an ad was shown", ads.ToString());
        Assert.True(Shown("LevelUpPanel"));
        // With timeScale 0 each frame's deltaTime is 0, so these two seconds leave the countdown
        // at 0.
        Do("wait 2");
        Assert.Equal("0", Text("CountdownText"));

        // Load resets the statics, so this level 5 round starts clean; its end shows
        // NextRoundPanel1 and not LevelUpPanel.
        Load("Scene_game", "START", level: 5);
        Do("wait 20.5");
        Assert.True(Shown("NextRoundPanel1"));
        Assert.False(Shown("LevelUpPanel"));
    }

    [Fact]
    public void ClickLiftsAWeightAndASecondClickPutsItBackInItsSlot()
    {
        Load("Scene_game", "START");
        foreach (var weight in new[] { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100 }.Select(kg => kg + "kg"))
        {
            var slot = Position(weight);
            // Zeroing the rotation lets the second click be seen restoring the 270 degree turn
            // about x.
            Do($"tilt {weight} 0 0 0");
            Do($"click {weight}");
            // Every weight is lifted to the same point.
            Assert.Equal(new Vector3(1.435f, 8, -15), Position(weight));
            Assert.Equal("grab", Source(weight).clip.name);
            Do($"click {weight}");
            Assert.Equal(slot, Position(weight));
            Assert.Equal(Quaternion.Euler(270, 0, 0), GameObject.Find(weight).transform.rotation);
            Assert.Equal("letGo", Source(weight).clip.name);
        }
        // While GAME is STOPPED or OVER, a click leaves 50kg in its slot.
        foreach (var state in new[] { "STOPPED", "OVER" })
        {
            SeeSawControlls.GAME = state;
            Do("click 50kg");
            Assert.Equal(new Vector3(0.01f, 1.22f, -9.15f), Position("50kg"));
        }
    }

    [Fact]
    public void PauseStopsTheCountdownAndResumeStartsIt()
    {
        Load("Scene_game", "START");
        // While paused, timeScale is 0, so the three seconds of wait pass no game time and the
        // countdown stays at 18.
        Do("wait 2.5");
        Do("press Btn_PauseGame");
        Assert.Equal("STOPPED", SeeSawControlls.GAME);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("PausePanel"));
        Assert.False(Shown("Btn_Pause"));
        Do("wait 3");
        Assert.Equal("18", Text("CountdownText"));
        Do("press Btn_PauseGame");
        Assert.Equal("START", SeeSawControlls.GAME);
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("PausePanel"));
        Assert.True(Shown("Btn_Pause"));
        // Once resumed, one second takes it to 17.
        Do("wait 1");
        Assert.Equal("17", Text("CountdownText"));

        // The same button does nothing after a level up or a game over.
        foreach (var state in new[] { "LEVEL UP", "OVER" })
        {
            SeeSawControlls.GAME = state;
            Do("press Btn_PauseGame");
            Assert.Equal(state, SeeSawControlls.GAME);
            Assert.False(Shown("PausePanel"));
        }
    }

    [Fact]
    public void TheSeesawOnTheGroundCostsALifeAndTheLastOneEndsTheGame()
    {
        Load("Scene_game", "START", level: 4, lives: 2);
        SeeSawControlls.TotalScore = 70;
        // GameSetup is not the terrain, so this hit costs nothing.
        Do("hit SeaSawTop GameSetup");
        Assert.Equal(2, SeeSawControlls.LIVES);
        Assert.Equal("START", SeeSawControlls.GAME);

        Do("hit SeaSawTop Environment_terrain");
        Assert.Equal(1, SeeSawControlls.LIVES);
        Assert.Equal("STOPPED", SeeSawControlls.GAME);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("LifeLostPanel"));
        Assert.False(Shown("GameOverPanel"));

        // The last life ends the game and resets LEVEL, LIVES and TotalScore.
        Do("hit SeaSawTop Environment_terrain");
        Assert.Equal("OVER", SeeSawControlls.GAME);
        Assert.True(Shown("GameOverPanel"));
        Assert.Equal((1, 5, 0), (SeeSawControlls.LEVEL, SeeSawControlls.LIVES, SeeSawControlls.TotalScore));
        var gameover = Source("GameoverSound");
        Assert.Equal("gameoverMusic", gameover.clip.name);
        Assert.True(gameover.isPlaying);
        // Paused by hand, the sound stays paused over 50 frames, so nothing restarts it each
        // frame.
        gameover.Pause();
        Do("wait 1");
        Assert.False(gameover.isPlaying);
    }

    [Fact]
    public void NextLevelRetryAndRestartStartTheRightRound()
    {
        var game = Load("Scene_game", "START", level: 5);
        // The end of a level 5 round is set by hand rather than played out.
        SeeSawControlls.GAME = "LEVEL UP";
        Time.timeScale = 0;
        game.NextRoundPanels[1].SetActive(true);
        Do("press Btn_NextRoundPanelDisable");
        Assert.False(Shown("NextRoundPanel1"));
        Assert.True(Shown("LevelUpPanel"));

        Do("press Btn_NextLevel");
        Assert.Equal(6, SeeSawControlls.LEVEL);
        Assert.Equal("START", SeeSawControlls.GAME);
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("LevelUpPanel"));
        Assert.True(Shown("Btn_Pause"));
        Assert.True(Shown("Bottle0"));
        // The bonus is ten per standing bottle, as the bottle test checks, so level 6 stands one.
        Assert.Equal(10, game.BonusScore);

        Do("wait 2.5");
        // Hitting the terrain after 2.5 s costs a life; Btn_ResetLevel then retries level 6 from a
        // full countdown.
        Do("hit SeaSawTop Environment_terrain");
        Do("press Btn_ResetLevel");
        Assert.Equal(6, SeeSawControlls.LEVEL);
        Assert.Equal("START", SeeSawControlls.GAME);
        Assert.False(Shown("LifeLostPanel"));
        Assert.Equal("20", Text("CountdownText"));

        Do("wait 2.5");
        // Lifting 20kg and tipping Bottle0 change the round; restarting must put both back, zero
        // the level score and keep the round's UnknownWeightGO mass.
        Do("click 20kg");
        Do("tilt Bottle0 80 0 0");
        var mass = GameObject.Find("UnknownWeightGO").GetComponent<Rigidbody>().mass;
        Do("press Btn_RestartLevelFromStart");
        Assert.Equal(new Vector3(0.01f, 1.11f, -6.57f), Position("20kg"));
        Assert.Equal("20", Text("CountdownText"));
        Assert.Equal(0, SeeSawControlls.CurrentLevelScore);
        Assert.True(Shown("Bottle0"));
        Assert.Equal(10, game.BonusScore);
        Assert.Equal(mass, GameObject.Find("UnknownWeightGO").GetComponent<Rigidbody>().mass);
    }

    [Fact]
    public void LevelSixMovesTheSetupAndChargesATippedBottleOnce()
    {
        var game = Load("Scene_game", "START", level: 6);
        Assert.Equal(new Vector3(328.77f, 4.8f, 163.62f), Position("GameSetup"));
        Assert.Equal(new Vector3(310.45f, 3.4f, 163.45f), Position("Bottles"));
        Assert.Equal(new Vector3(333.25f, 7.13f, 163.26f), Position("Main Camera"));
        Assert.True(Shown("Bottle0"));
        Assert.Equal(10, game.BonusScore);

        // At 60 degrees the bottle still stands; 80 counts as tipped and takes the 10; 100 takes
        // nothing more, so each bottle is charged once.
        Do("tilt Bottle0 60 0 0");
        Assert.Equal(10, game.BonusScore);
        Do("tilt Bottle0 80 0 0");
        Assert.Equal(0, game.BonusScore);
        Do("tilt Bottle0 100 0 0");
        Assert.Equal(0, game.BonusScore);

        Do("press Btn_ResetLevel");
        Assert.Equal(10, game.BonusScore);
        // A backward tip counts too; Transform.eulerAngles reports it as 280 about x.
        Do("tilt Bottle0 -80 0 0");
        Assert.Equal(0, game.BonusScore);
    }

    [Fact]
    public void EachBottleLevelChargesTheBottlesItStandsAndNoneBelowZero()
    {
        // For each of levels 6 to 15, the bonus starts at 10 for each active bottle out of the
        // five.
        for (int level = 6; level <= 15; level++)
        {
            var game = Load("Scene_game", "START", level);
            var standing = game.Bottles.Count(bottle => bottle.activeSelf);
            Assert.Equal(10 * standing, game.BonusScore);
            // All five are tipped, the inactive ones too, and the bonus must land on 0, never
            // below.
            foreach (var bottle in game.Bottles)
                bottle.transform.localRotation = Quaternion.Euler(90, 0, 0);
            Do("wait 0.1");
            Assert.Equal(0, game.BonusScore);
        }
    }

    [Fact]
    public void MainMenuLoadsTheMenuAndQuitAsksTheEngineToQuit()
    {
        Load("Scene_game", "STOPPED");
        Do("press Btn_Quit_PanelDisplayYes");
        Assert.True(Shown("QuitPanel"));
        Do("press Btn_Quit_PanelDisplayNo");
        Assert.False(Shown("QuitPanel"));
        // Loading never clears QuitCalled, so it is reset before the check.
        EngineLoop.QuitCalled = false;
        Do("press Btn_Quit");
        Assert.True(EngineLoop.QuitCalled);
        // Run's Frame performs the load, so SceneName has already changed.
        Do("press Btn_MainMenu");
        Assert.Equal("Scene_start", EngineLoop.SceneName);
    }

    [Fact]
    public void SoundAndMusicSettingsAreSavedAndRestored()
    {
        // PlayerPrefs outlive each test, so both settings are blanked first; a menu load then
        // saves both as True.
        PlayerPrefs.SetString("SoundOn", "");
        PlayerPrefs.SetString("MusicOn", "");
        Load("Scene_start", null);
        Assert.Equal(("True", "True"), (PlayerPrefs.GetString("SoundOn"), PlayerPrefs.GetString("MusicOn")));
        Assert.True(Shown("sy") && !Shown("sn") && Shown("my") && !Shown("mn"));
        Assert.True(Source("Music").isPlaying);

        Do("press SoundOff");
        Do("press MusicOff");
        Assert.Equal(0, AudioListener.volume);
        Assert.False(Source("Music").isPlaying);
        Assert.Equal(("False", "False"), (PlayerPrefs.GetString("SoundOn"), PlayerPrefs.GetString("MusicOn")));

        // A reload applies the saved False values: volume 0, music stopped and the off objects
        // shown.
        Load("Scene_start", null);
        Assert.Equal(0, AudioListener.volume);
        Assert.False(Source("Music").isPlaying);
        Assert.True(!Shown("sy") && Shown("sn") && !Shown("my") && Shown("mn"));

        Do("press SoundOn");
        Do("press MusicOn");
        Assert.Equal(1, AudioListener.volume);
        Assert.True(Source("Music").isPlaying);
        Assert.True(Shown("sy") && !Shown("sn") && Shown("my") && !Shown("mn"));
        Assert.Equal(("True", "True"), (PlayerPrefs.GetString("SoundOn"), PlayerPrefs.GetString("MusicOn")));
    }

    [Fact]
    public void BackgroundMusicPausesWhileTheGameIsStoppedOrOver()
    {
        Load("Scene_game", "START");
        var music = Source("BackgroundMusic");
        Assert.Equal("backgroundMusic", music.clip.name);
        Assert.True(music.isPlaying);
        Do("press Btn_PauseGame");
        Assert.False(music.isPlaying);
        Do("press Btn_PauseGame");
        Assert.True(music.isPlaying);
        // Setting OVER directly and running one frame is enough to pause the music.
        SeeSawControlls.GAME = "OVER";
        Do("wait 0.02");
        Assert.False(music.isPlaying);
    }

    [Fact]
    public void CameraTourGoesRoundItsThreeLegsAndStartsAgain()
    {
        Load("Scene_start", null);
        var camera = GameObject.Find("Main Camera").transform;
        // After 5000 frames the camera has reached x 276.5 and faces 180 about y, with z falling.
        Do("wait 100");
        Assert.Equal(276.5f, camera.position.x);
        Assert.True(camera.position.z < 110);
        Assert.Equal(Quaternion.Euler(0, 180, 0), camera.rotation);
        Do("wait 95");
        Assert.Equal(-161.25f, camera.position.z);
        Assert.True(camera.position.x < 270);
        Assert.Equal(Quaternion.Euler(0, 270, 0), camera.rotation);
        Do("wait 105");
        Assert.Equal((-7.23f, 114.51f), (camera.position.y, camera.position.z));
        Assert.InRange(camera.position.x, -17f, 276f);
        Assert.Equal(Quaternion.Euler(0, 90, 0), camera.rotation);

        // A fresh load rebuilds the camera; the 10 degree tilt about x checks that the tour keeps
        // it and changes only the y angle.
        Application.LoadLevel("Scene_start");
        EngineLoop.Frame(0.02f);
        camera = GameObject.Find("Main Camera").transform;
        camera.rotation = Quaternion.Euler(10, 90, 0);
        Do("wait 100");
        Assert.Equal(Quaternion.Euler(10, 180, 0), camera.rotation);
        Do("wait 150");
        var partWay = camera.position;
        // A reset partway through the tour: a second later, x and z have both grown.
        Do("press Btn_ResetCamera");
        Do("wait 1");
        Assert.True(camera.position.x > partWay.x && camera.position.z > partWay.z);
    }

    [Fact]
    public void MerryGoRoundTurnsTwoDegreesAFrame()
    {
        Load("Scene_game", "START");
        Do("wait 0.1");
        // Load's Start frame runs one Update and wait 0.1 runs five more, so six Updates make 12
        // degrees.
        Assert.Equal(Quaternion.Euler(12, 0, 0), GameObject.Find("MGR_Circle").transform.rotation);
    }

    [Fact]
    public void ButtonSoundsPlayOnTheControllersSource()
    {
        Load("Scene_game", "STOPPED");
        // Both button sounds use the Controller's own AudioSource, the one BuildBoth adds beside
        // SeeSawControlls.
        var source = Source("Controller");
        Do("press Btn_HoverSound");
        Assert.Equal("hover", source.clip.name);
        Assert.True(source.isPlaying);
        Do("press Btn_ClickSound");
        Assert.Equal("click", source.clip.name);
    }
}

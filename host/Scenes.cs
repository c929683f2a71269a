/*
 * Registers one builder per scene with EngineLoop; a builder runs at the end of the frame that
 * asked for its scene, after the old objects are cleared, and each GameObject it constructs joins
 * the new scene. BuildBoth makes what both scenes share, the weights, the setup and bottle
 * anchors, the Controller with all its fields, and the merry-go-round; BuildMenu and BuildGame add
 * each scene's camera and music. No Start runs until the next frame, so every field is set before
 * a script reads it.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's two scenes in code, in the place of the scene files: the objects that the scripts look
/// up by name, and every public field that they declare, wired as the editor would. Art and sounds are blank
/// placeholders: a clip is only a name.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        EngineLoop.Scenes["Scene_start"] = () => { BuildBoth(); BuildMenu(); };
        EngineLoop.Scenes["Scene_game"] = () => { BuildBoth(); BuildGame(); };
    }

    static GameObject Place(string name, Vector3 position, Quaternion rotation)
    {
        var placed = new GameObject(name);
        placed.transform.position = position;
        placed.transform.rotation = rotation;
        return placed;
    }

    /// <summary>
    /// Show and the tests tell sounds apart by this name alone.
    /// </summary>
    static AudioClip Clip(string name) => new AudioClip { name = name };

    static void BuildBoth()
    {
        // Built 10kg to 100kg in that order, which becomes WeightOnSeasawObjArr; each starts at
        // the origin turned 270 degrees about x, the turn the tests expect back after a weight is
        // put down.
        var weights = new[] { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100 }.Select(kg =>
        {
            var weight = Place(kg + "kg", Vector3.zero, Quaternion.Euler(270, 0, 0));
            weight.AddComponent<AudioSource>();
            var script = weight.AddComponent<WeightOnSeasaw>();
            script.AudioClipArr_Weights = new[] { Clip("grab"), Clip("letGo") };
            return script;
        }).ToArray();
        // WeightsPositionReset puts each weight in its slot.
        weights[0].Init();
        // Where Btn_MainMenu puts them.
        Place("GameSetup", new Vector3(12.9f, 3.79f, 1.17f), Quaternion.Euler(0, 0, 0));
        Place("Bottles", new Vector3(31.35331f, 2.45f, 1.354627f), Quaternion.Euler(0, 0, 0));
        new GameObject("Environment_terrain");

        var controller = new GameObject("Controller");
        controller.AddComponent<AudioSource>();
        var game = controller.AddComponent<SeeSawControlls>();
        // Each public GameObject or Text field that SeeSawControlls itself declares gets a new
        // object named after the field, so the host can reach panels and buttons by field name;
        // fields of other types, such as the arrays and clips, are set below.
        foreach (var field in typeof(SeeSawControlls).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            if (field.FieldType == typeof(GameObject))
                field.SetValue(game, new GameObject(field.Name));
            else if (field.FieldType == typeof(Text))
                field.SetValue(game, new GameObject(field.Name).AddComponent<Text>());
        // As the scene shows them before any script runs: the quit panel hidden, the countdown at its start.
        game.QuitPanel.SetActive(false);
        game.CountdownText.text = "20";
        // The tests read this body's mass and expect 100 to 199 once a round has started.
        game.UnknownWeightGO.AddComponent<Rigidbody>();
        game.SeaSawTop.AddComponent<Rigidbody>();
        // The host's hit SeaSawTop command sends OnCollisionEnter to this Collision1, which holds
        // the Controller as GO.
        game.SeaSawTop.AddComponent<Collision1>().GO = controller;
        // Named by index, so NextRoundPanel1 and Bottle0 can be found by the host and the tests.
        game.NextRoundPanels = Enumerable.Range(0, 3).Select(i => new GameObject("NextRoundPanel" + i)).ToArray();
        game.Bottles = Enumerable.Range(0, 5).Select(i => new GameObject("Bottle" + i).AddComponent<Rigidbody>().gameObject).ToArray();
        game.AudioClipArr = new[] { Clip("tick"), Clip("lastTicks"), Clip("levelUp"), Clip("gameOver"), Clip("nextRound") };
        game.AudioBtnHover = Clip("hover");
        game.AudioBtnClick = Clip("click");
        game.WeightOnSeasawObjArr = weights;

        new GameObject("MerryGoRound").AddComponent<MerryGoRound>().MGR_Circle = new GameObject("MGR_Circle");
    }

    static void BuildMenu()
    {
        var camera = Place("Main Camera", new Vector3(-17.27f, -7.23f, 114.51f), Quaternion.Euler(0, 90, 0));
        // cam is the camera object itself; the tour test expects it back at this y, z and rotation
        // after its three legs.
        camera.AddComponent<CameraMovement>().cam = camera;

        var music = new GameObject("Music");
        var source = music.AddComponent<AudioSource>();
        source.clip = Clip("menuMusic");
        // Playing once built; the saved music setting decides whether it still plays after Start,
        // as the settings test checks.
        source.Play();
        var settings = music.AddComponent<SoundAndMusic>();
        settings.GO = music;
        settings.sy = new GameObject("sy");
        settings.sn = new GameObject("sn");
        settings.my = new GameObject("my");
        settings.mn = new GameObject("mn");
    }

    static void BuildGame()
    {
        Place("Main Camera", new Vector3(7.5f, 5.76f, 1.53f), Quaternion.Euler(8, 90, 0));
        var music = new GameObject("BackgroundMusic");
        music.AddComponent<AudioSource>();
        music.AddComponent<BackgroundMusic>().BGAudio = Clip("backgroundMusic");
        var gameover = new GameObject("GameoverSound");
        gameover.AddComponent<AudioSource>();
        gameover.AddComponent<GameoverSound>().GameoverAudio = Clip("gameoverMusic");
    }
}

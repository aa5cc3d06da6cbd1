// The start: does Unity's part for one script and no more. It builds the script's scene objects,
// calls Start, then runs one frame per further argument (Escape presses the back key, any other word
// taps the object of that name, or empty screen), and prints after each what the player would see.
// dotnet run --project example -- <replay|replayNewRecord|ToggleLight|share_code> [score levelEat highScore] [frame ...]
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Main first clears the scene, GUI.skin and scaler, so it can run several times in one process, as
/// the tests do. Only the game-over scripts set the highScore pref, so it carries over between
/// runs.
/// </summary>
public static class Program
{
    static GameObject scaler;
    static bool gameOver;

    public static void Main(string[] args)
    {
        // FindObjectsOfType returns an array, so this loop is not disturbed as each Destroy takes
        // its object out of the scene list at once.
        foreach (var old in Object.FindObjectsOfType<GameObject>()) Object.Destroy(old);
        GUI.skin = null;
        scaler = null;
        var script = args[0];
        var frames = args.Skip(1);
        var carried = new List<GameObject>();
        var camera = new GameObject("Main Camera").AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 0, -10);
        gameOver = script == "replay" || script == "replayNewRecord";
        if (gameOver)
        {
            // Game-over runs read score, levelEat and highScore from args[1..3], so frames begin
            // at args[4]. "replay 5 3 5 tryAgain" gives one frame, tryAgain. int.Parse throws on a
            // non-number.
            frames = args.Skip(4);
            PlayerPrefs.SetInt("highScore", int.Parse(args[3]));
            // the game's last frame: "Score" takes the spawner's score and outlives the game scene
            var spawner = new GameObject("Cube Spawner").AddComponent<Spawn_Cube>();
            spawner.score = int.Parse(args[1]);
            spawner.levelEat = int.Parse(args[2]);
            var keeper = new GameObject("Score").AddComponent<scoreKeep>();
            keeper.cubeSpawnerData = spawner.gameObject;
            // Start and Update reach the keeper while its spawner still exists, so anything it
            // reads through cubeSpawnerData is read before the spawner is destroyed below.
            keeper.gameObject.SendMessage("Start");
            keeper.gameObject.SendMessage("Update");
            // Marked as carried so the general Start pass skips it and its Start runs just once.
            carried.Add(keeper.gameObject);
            Object.Destroy(spawner.gameObject);
            // the game-over scene
            new GameObject("Game Music").AddComponent<AudioSource>().loop = true;
            new GameObject("Top Score").AddComponent<topScoreSkin>().customSkin = new GUISkin { name = "customSkin" };
            var screen = new GameObject(script);
            // dynamic because replay and replayNewRecord are separate types with like-named
            // fields, so each assignment binds at run time.
            dynamic screenScript = script == "replay" ? screen.AddComponent<replay>() : (MonoBehaviour)screen.AddComponent<replayNewRecord>();
            screenScript.tryAgain = Button("tryAgain", 100, 100);
            screenScript.twitter = Button("twitter", 250, 100);
            screenScript.facebook = Button("facebook", 400, 100);
            screenScript.animator = new GameObject("Bird").AddComponent<Animator>();
            screenScript.hiScore = new GameObject("hiScore").AddComponent<GUIText>();
            if (script == "replayNewRecord")
            {
                var input = Button("inputName", 250, 300).AddComponent<InputText>();
                input.submitButton = Button("submitButton", 250, 200);
                // Both renderers start hidden, and the screen script's own Start decides whether
                // they show.
                input.gameObject.renderer.enabled = input.submitButton.renderer.enabled = false;
                screenScript.inputName = input.gameObject;
                screenScript.submitButton = input.submitButton;
            }
        }
        else if (script == "ToggleLight")
        {
            scaler = new GameObject("scaler");
            Button("ToggleLight", 100, 100).AddComponent<ToggleLight>().scaler = scaler;
        }
        else if (script == "share_code")
            new GameObject(script).AddComponent<share_code>();
        else
            throw new ArgumentException("unknown script " + script);
        foreach (var go in Object.FindObjectsOfType<GameObject>().Except(carried)) go.SendMessage("Start");
        Show("Start");
        foreach (var frame in frames)
        {
            Frame(frame);
            Show(frame);
        }
    }

    /// <summary>
    /// A tappable box, 100 wide and 40 high about (x, y). The renderer feeds Show and the collider
    /// feeds Frame's raycast. None of the boxes built here overlap.
    /// </summary>
    static GameObject Button(string name, float x, float y)
    {
        var button = new GameObject(name);
        button.AddComponent<Renderer>();
        button.AddComponent<Collider>();
        button.transform.position = new Vector3(x, y, 0);
        button.transform.localScale = new Vector3(100, 40, 1);
        return button;
    }

    /// <summary>
    /// Each frame sets the input first, then sends OnMouseDown to the tapped collider, then Update
    /// to every object, then OnGUI to every object.
    /// </summary>
    static void Frame(string word)
    {
        var target = GameObject.Find(word);
        Input.keyDown = word == "Escape" ? KeyCode.Escape : KeyCode.None;
        Input.mouseButtonDown = word != "Escape";
        // A word that names no object clicks at (0, 0, 0). The ray from there misses every button,
        // because the nearest box edge is at 50.
        Input.mousePosition = target == null ? new Vector3() : target.transform.position;
        // The snapshot is taken before the click, so objects created by OnMouseDown get no Update
        // or OnGUI this frame. An object it destroys has no components left and receives nothing.
        var objects = Object.FindObjectsOfType<GameObject>();
        if (Input.mouseButtonDown)
        {
            var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            // OnMouseDown goes to the first hit collider in scene order, not the nearest one.
            Object.FindObjectsOfType<Collider>().FirstOrDefault(c => c.Raycast(ray, out _, 1000))?.gameObject.SendMessage("OnMouseDown");
        }
        foreach (var go in objects) go.SendMessage("Update");
        foreach (var go in objects) go.SendMessage("OnGUI");
    }

    static void Show(string after)
    {
        var seen = Object.FindObjectsOfType<Renderer>().Select(r => r.gameObject.name + (r.enabled ? " shown" : " hidden")).ToList();
        foreach (var music in Object.FindObjectsOfType<AudioSource>()) seen.Add("music loop " + music.loop);
        foreach (var text in Object.FindObjectsOfType<GUIText>()) seen.Add("hiScore scale " + text.transform.localScale);
        if (gameOver)
        {
            // Find gives null once Score has been destroyed, because Destroy removes it from the
            // scene.
            var keeper = GameObject.Find("Score")?.GetComponent<scoreKeep>();
            seen.Add(keeper == null ? "Score destroyed" : "Score " + keeper.score + " levelEat " + keeper.levelEat);
        }
        if (scaler != null) seen.Add("scaler scale " + scaler.transform.localScale);
        seen.Add("skin " + (GUI.skin == null ? "default" : GUI.skin.name));
        Console.WriteLine("after " + after + ": " + string.Join(", ", seen));
    }
}

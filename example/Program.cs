// The start: it does the host's part that Unity's editor and player do for the game's scripts, on the stand-in of the Unity
// engine in stubs/UnityEngine: the build list, each scene's objects made in code, and the keyboard and mouse as typed commands.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    static readonly string[] axes = { "Horizontal", "Vertical", "Mouse X", "Mouse Y" };
    static bool quit;

    /// <summary>
    /// Subscribed once here, since Start runs many times and PlayerLoop.Reset leaves this event
    /// alone.
    /// </summary>
    static Program()
    {
        Application.quitting += () =>
        {
            quit = true;
            Console.WriteLine("The game quit.");
        };
    }

    // Plays the commands typed on standard input until its end or until the game quits
    public static void Main()
    {
        Start();
        string line;
        // quit is tested before reading, so no line is taken from input after the game quits.
        while (!quit && (line = Console.ReadLine()) != null)
        {
            Execute(line);
        }
        if (!quit)
        {
            Console.WriteLine("End of input.");
        }
    }

    // Starts a fresh game: registers the build list and opens the main menu
    public static void Start()
    {
        // Register appends, so Reset keeps a second Start from doubling the build list.
        PlayerLoop.Reset();
        quit = false;
        // The order fixes the build indices: MainMenu 0, Level1 1, Level2 2, Credits 3,
        // Instructions 4, PracticeMap 5.
        SceneManager.Register("MainMenu", MainMenu);
        SceneManager.Register("Level1", Course);
        SceneManager.Register("Level2", Course);
        SceneManager.Register("Credits", () => new GameObject("Credits").AddComponent<Credits>());
        SceneManager.Register("Instructions", () => new GameObject("Menu").AddComponent<Menu>());
        SceneManager.Register("PracticeMap", Course);
        SceneManager.LoadScene("MainMenu");
        // LoadScene only marks the scene; this frame end creates the menu's objects before the
        // first command.
        PlayerLoop.EndFrame();
    }

    // Runs one typed command: hold NAME VALUE, run N [SECONDS] or click TYPE.METHOD
    public static void Execute(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words.FirstOrDefault())
            {
                case "hold" when words.Length > 2:
                    // A name may hold spaces: "hold Mouse X 1" sets the axis "Mouse X" to 1.
                    Hold(string.Join(" ", words[1..^1]), float.Parse(words[^1]));
                    break;
                case "run" when words.Length is 2 or 3:
                    // "run 5 0.04" plays five frames of 0.04 s each; the default is one fixed
                    // step.
                    float seconds = words.Length == 3 ? float.Parse(words[2]) : Time.fixedDeltaTime;
                    for (int frame = int.Parse(words[1]); frame > 0 && !quit; frame--)
                    {
                        PlayerLoop.Frame(seconds);
                    }
                    Console.WriteLine(Report());
                    break;
                case "click" when words.Length == 2:
                    Click(words[1]);
                    break;
                default:
                    Console.WriteLine("Unknown command: " + line);
                    break;
            }
        }
        catch (Exception e)
        {
            // Parse errors, lookup errors and exceptions from the scripts are printed, and the
            // next command still runs.
            Console.WriteLine(e.Message);
        }
    }

    // Sets an axis to the value, or presses (1) or releases (0) a key
    static void Hold(string name, float value)
    {
        if (Enum.TryParse(name, out KeyCode key) && Enum.IsDefined(key))
        {
            Input.SetKey(key, value != 0);
        }
        else if (axes.Contains(name))
        {
            Input.SetAxis(name, value);
        }
        else
        {
            Console.WriteLine("Unknown axis or key: " + name);
        }
    }

    // Calls a public method on the active component of that type, as a Unity button does
    static void Click(string target)
    {
        var names = target.Split('.');
        var type = typeof(Menu).Assembly.GetType(names[0]) ?? throw new ArgumentException("Unknown type: " + names[0]);
        var method = type.GetMethod(names[^1], Type.EmptyTypes) ?? throw new ArgumentException("Unknown method: " + target);
        // Objects that are switched off are not searched, so a component on an inactive object
        // cannot be clicked.
        var component = MonoBehaviour.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(type.IsInstanceOfType) ?? throw new ArgumentException("No active " + names[0]);
        method.Invoke(component, null);
    }

    // The active scene, the text of every active Text, and the player and the camera where the scene has them
    static string Report()
    {
        var parts = new List<string> { SceneManager.GetActiveScene().name };
        parts.AddRange(MonoBehaviour.FindObjectsOfType<Text>().Select(t => t.text));
        var player = MonoBehaviour.FindObjectOfType<PlayerController>();
        if (player != null)
        {
            parts.Add("player " + player.transform.position);
        }
        var camera = MonoBehaviour.FindObjectOfType<CameraController>();
        if (camera != null)
        {
            parts.Add("camera " + camera.transform.position + " forward " + camera.transform.forward);
        }
        return string.Join(" | ", parts);
    }

    // Lays out the main menu: the kept scores, the menu and the total score's text
    static void MainMenu()
    {
        new GameObject("GlobalControl").AddComponent<GlobalControl>();
        new GameObject("Menu").AddComponent<Menu>();
        var display = new GameObject("ScoreDisplay");
        display.AddComponent<TotalScoreDisplay>().scoreText = display.AddComponent<Text>();
    }

    // Lays out one course: the ground, the player, an obstacle beside the way, the HUD, the level's end and the camera rig
    static void Course()
    {
        // Centre z 495 and length 1010 put the ground from z -10 to 1000 and x -10 to 10, with its
        // top at y 0.
        Box("Ground", new Vector3(0, -0.5f, 495), new Vector3(20, 1, 1010));
        var player = Box("Player", new Vector3(0, 1, 0), new Vector3(1, 2, 1));
        player.tag = "Player";
        player.AddComponent<Rigidbody>();
        player.AddComponent<PlayerMotor>();
        player.AddComponent<PlayerController>();
        player.AddComponent<PlayerCollision>();
        // The obstacle spans x 3 to 5, so a player driving right stops at x 2.5, its half width
        // short of it.
        Box("Obstacle", new Vector3(4, 1, 0), new Vector3(2, 2, 2)).AddComponent<ObstacleCollision>();
        var hud = new GameObject("Score");
        hud.AddComponent<Score>().scoreText = hud.AddComponent<Text>();
        var levelScore = new GameObject("LevelScore");
        levelScore.AddComponent<LevelScoreDisplay>().scoreText = levelScore.AddComponent<Text>();
        var completeLevelUI = new GameObject("LevelComplete");
        completeLevelUI.AddComponent<LevelComplete>();
        completeLevelUI.AddComponent<Text>().text = "Level Complete";
        // Switched off, its Text stays out of the report and out of Click's reach until it is
        // switched on.
        completeLevelUI.SetActive(false);
        var gameManager = new GameObject("GameManager").AddComponent<GameManager>();
        gameManager.completeLevelUI = completeLevelUI;
        // A trigger 2 deep at z 200: it is met from z 199 and driven through.
        var end = Box("End", new Vector3(0, 5, 200), new Vector3(20, 10, 2));
        end.GetComponent<Collider>().isTrigger = true;
        end.AddComponent<EndTrigger>().gameManager = gameManager;
        var cameraPlace = new GameObject("CameraPlace").AddComponent<FollowPlayer>();
        cameraPlace.target = player.transform;
        cameraPlace.offset = new Vector3(0, 3, -8);
        var cameraTarget = new GameObject("CameraTarget").AddComponent<FollowPlayerRotation>();
        cameraTarget.player = player.transform;
        cameraTarget.offset = new Vector3(0, 1, 4);
        var camera = new GameObject("Camera").AddComponent<CameraController>();
        camera.offset = new Vector3(0, 1, 0);
        // A renamed field makes GetField give null, so this throws.
        Serialize(camera, "putCameraHere", cameraPlace.transform);
        Serialize(camera, "lookHere", cameraTarget.transform);
    }

    // Makes an object with a box collider of that size at that position
    static GameObject Box(string name, Vector3 position, Vector3 size)
    {
        var box = new GameObject(name);
        box.transform.position = position;
        box.AddComponent<Collider>().size = size;
        return box;
    }

    // Sets a private [SerializeField] field, as Unity's serializer does
    static void Serialize(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }
}

/*
 * Drives the game's scripts from typed commands: Main boots the three scenes through EngineHost,
 * then hands each input line to Run until ReadLine gives null at the end of the input. Run splits
 * a line into a command word and the rest, acts on the running scene (holding a key, flipping the
 * zoom, zeroing an NPC's health or sending a message to a named object), then advances the engine
 * by one 0.1 s frame so the scripts can react. show and wait differ: show only prints, through
 * Show, and wait runs as many frames as its seconds ask for. Show reads the engine's object list
 * and the static state the scripts change.
 */
using System;
using System.Globalization;
using System.Linq;
using AIBehavior;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: does the engine's part for the game's scripts on the stand-in engine, and reads
/// typed commands, one a line, until the input ends.
/// </summary>
public static class Program
{
    /// <summary>
    /// The length of one frame, in seconds.
    /// </summary>
    public const float Frame = 0.1f;

    /// <summary>
    /// The PlayerPrefs keys that show prints, in this order and only when they are set; the level
    /// keys are "Level 0" plus the number, so level 2 gives "Level 02".
    /// </summary>
    private static readonly string[] _prefKeys = new[] { "GameMode", "EnableMusic", "EnableSounds", "StartLevel" }
        .Concat(Enumerable.Range(1, 10).Select(level => "Level 0" + level)).ToArray();

    public static void Main()
    {
        Boot();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    /// <summary>
    /// Registers the scenes in build order and loads the main menu.
    /// </summary>
    public static void Boot()
    {
        EngineHost.Boot(Scenes.MainMenu, Scenes.ModeSelect, Scenes.Mission);
    }

    /// <summary>
    /// Runs one command; each but show and wait runs one frame after it.
    /// </summary>
    public static void Run(string line)
    {
        // Splitting into at most two parts keeps the rest of the line whole: "Menu QuitNo" gives
        // the word "Menu" and the argument "QuitNo".
        string[] words = line.Trim().Split(' ', 2);
        string argument = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            case "":
                return;
            case "show":
                Show();
                return;
            case "wait":
                // The half-frame margin absorbs the float error of adding 0.1 again and again;
                // "wait 0.3" loops while waited < 0.25, so it runs frames at 0, 0.1 and 0.2, three
                // in all, and "wait 0" runs none; an argument that is not a number makes
                // float.Parse throw.
                for (float waited = 0; waited < float.Parse(argument, CultureInfo.InvariantCulture) - Frame / 2; waited += Frame)
                {
                    EngineHost.RunFrame(Frame);
                }
                return;
            case "key":
                // The key is held only for the frame run at the end of Run, because EngineHost
                // clears the held keys at the end of every frame.
                EngineHost.HoldKey(Enum.Parse<KeyCode>(argument));
                break;
            case "zoom":
                vp_FPPlayerEventHandler player = Find<vp_FPPlayerEventHandler>();
                player.Zoom.Active = !player.Zoom.Active;
                break;
            case "kill":
                // Takes the first active object with that tag whose AIBehaviors still has health
                // left, so repeating "kill enemyNormal" works through the enemies one by one.
                AIBehaviors target = EngineHost.Objects.Where(o => o.tag == argument && o.activeInHierarchy)
                    .Select(o => o.GetComponent<AIBehaviors>()).FirstOrDefault(ai => ai != null && ai.health > 0);
                if (target == null)
                {
                    Console.WriteLine("No " + argument + " left to shoot");
                    return;
                }
                // Only the health changes here; the scripts see the death in the frame run below.
                target.health = 0;
                break;
            default:
                // A button press: the message goes to the object of that name; an optional whole
                // number is passed on, and what the method returns is printed.
                GameObject receiver = EngineHost.Objects.FirstOrDefault(o => o.name == words[0]);
                if (receiver == null)
                {
                    Console.WriteLine("No object named " + words[0]);
                    return;
                }
                string[] call = argument.Split(' ');
                // The number, if there is one, is parsed as an int and passed as the message's one
                // argument; otherwise null is passed.
                object result = receiver.SendMessage(call[0], call.Length > 1 ? int.Parse(call[1]) : null);
                if (result != null)
                {
                    Console.WriteLine(words[0] + " " + call[0] + " returned " + result);
                }
                break;
        }
        // One frame lets Update-driven responses, deferred destroys and a pending scene load take
        // effect before the next command.
        EngineHost.RunFrame(Frame);
    }

    /// <summary>
    /// Prints the loaded scene's objects, then the state the jobs change.
    /// </summary>
    public static void Show()
    {
        foreach (GameObject gameObject in EngineHost.Objects)
        {
            string line = Path(gameObject.transform) + " [" + gameObject.tag + "] " + (gameObject.activeSelf ? "on" : "off");
            Vector3 position = gameObject.transform.position;
            // Objects at the origin leave out their position, which keeps most lines short.
            if (position.x != 0 || position.y != 0 || position.z != 0)
            {
                line += " at " + position;
            }
            // A UI Text is tried first, then a TextMesh.
            string text = gameObject.GetComponent<Text>()?.text ?? gameObject.GetComponent<TextMesh>()?.text;
            if (text != null)
            {
                line += " \"" + text + "\"";
            }
            AIBehaviors npc = gameObject.GetComponent<AIBehaviors>();
            if (npc != null)
            {
                line += " health " + npc.health;
            }
            Transform patrol = gameObject.GetComponent<PatrolState>()?.PatrolPoints;
            if (patrol != null)
            {
                line += " patrols " + Path(patrol);
            }
            Console.WriteLine(line);
        }
        Console.WriteLine("timeScale " + Time.timeScale + ", audio paused " + AudioListener.pause + ", skybox " + RenderSettings.skybox?.name
            + ", level " + LevelModel.LevelNumber);
        // Only the mission scene has an EnemySpawner, so the player, crosshair and weapon line is
        // printed there and nowhere else.
        GameObject spawner = EngineHost.Objects.FirstOrDefault(o => o.GetComponent<EnemySpawner>() != null);
        if (spawner != null)
        {
            SniperScript sniper = Find<SniperScript>();
            Console.WriteLine("player at " + Find<vp_FPPlayerEventHandler>().transform.position
                + ", field of view " + Find<vp_FPCamera>().RenderingFieldOfView
                + ", crosshair " + sniper.UiCrossHairGameObject.renderer.material.mainTexture?.name
                + " scale " + sniper.UiCrossHairGameObject.transform.localScale
                + " recoil stopped with " + Find<vp_UICrosshair>().RecoilStoppedWith
                + ", spread " + sniper.GetComponent<vp_FPWeaponShooter>().ProjectileSpread
                + ", waves " + spawner.GetComponent<EnemySpawner>().totalWaves);
        }
        Console.WriteLine("prefs:" + string.Concat(_prefKeys.Where(PlayerPrefs.HasKey).Select(key => " " + key + "=" + PlayerPrefs.GetInt(key))));
    }

    private static T Find<T>() where T : UnityEngine.Object
    {
        // Gives null when no object has a component of that type.
        return (T)UnityEngine.Object.FindObjectOfType(typeof(T));
    }

    private static string Path(Transform transform)
    {
        // Builds the path from the root down by recursing to the parent first, so a weapon under
        // the player prints as "Player/SniperRifle".
        return transform.parent == null ? transform.name : Path(transform.parent) + "/" + transform.name;
    }
}

/*
 * Builds each of the game's three scenes in code: Program passes MainMenu, ModeSelect and Mission
 * to EngineHost.Boot, which runs the builder of whichever scene is loaded. Each builder makes its
 * objects through Make and fills in the scripts' fields with them, so the scripts find the objects
 * they need when they wake. Mission also lays out the four bases through Base, which places spawn
 * points by kind and returns the mission that goes with each base, and it makes NPC prefabs
 * through Npc so that only their copies take part in the scene.
 */
using System.Collections.Generic;
using AIBehavior;
using FacebookSharingScriptExample;
using UnityEngine;
using UnityEngine.UI;
using Missions = LevelController.MissionsClass.Missions;

/// <summary>
/// What the game's scene files would hold, built in code, in build order: 0 main menu, 1 mode
/// select, 2 mission. Art is blank placeholders.
/// </summary>
public static class Scenes
{
    public static void MainMenu()
    {
        // The main menu opens with the quit menu and the instructions hidden, and with the "on"
        // buttons for sound and music showing, which is the state for audio switched on.
        MenuClicksHandler menu = Make("Menu").AddComponent<MenuClicksHandler>();
        menu.MainMenu = Make("MainMenu");
        menu.QuitMenu = Make("QuitMenu", active: false);
        menu.Instructions = Make("Instructions", active: false);
        menu.SoundOnGameObject = Make("SoundOn", parent: menu.MainMenu);
        menu.SoundOffGameObject = Make("SoundOff", parent: menu.MainMenu, active: false);
        menu.MusicOnGameObject = Make("MusicOn", parent: menu.MainMenu);
        menu.MusicOffGameObject = Make("MusicOff", parent: menu.MainMenu, active: false);
        menu.BackgroundSound = Make("BackgroundSound");
        // The click sounds on the Play and Share buttons are what the sound toggle enables and
        // disables.
        menu._uiPlaySounds = new[]
        {
            Make("PlayButton", parent: menu.MainMenu).AddComponent<UIPlaySound>(),
            Make("ShareButton", parent: menu.MainMenu).AddComponent<UIPlaySound>()
        };
        menu.FacebookShare = Make("FacebookSharing").AddComponent<FacebookSharing>();
        menu.RateUsGameLink = "https://example.com/rate-sniper";
        Make("GoogleAnalytics").AddComponent<GoogleAnalytics>();
    }

    public static void ModeSelect()
    {
        // The spinner stays hidden until a mode is chosen.
        Make("Mode").AddComponent<ModeClicksHandler>().LoadingSpinner = Make("LoadingSpinner", active: false);
    }

    public static void Mission()
    {
        GameObject mainPanel = Make("MainPanel");
        GUIController gui = Make("GUIController", "GUIController").AddComponent<GUIController>();
        gui.ModeLabel = Label("ModeLabel", mainPanel);
        gui.KillLabel = Label("KillLabel", mainPanel);
        gui.MissionDescriptionLabel = Label("MissionDescription", mainPanel);
        gui.MessageLabel = Label("Message", mainPanel);

        GameObject player = Make("Player");
        player.AddComponent<vp_FPPlayerEventHandler>();
        // 60 is the camera's starting field of view; Program's show prints it, so any change a
        // script makes shows up there.
        player.AddComponent<vp_FPCamera>().RenderingFieldOfView = 60;
        GameObject crosshair = Make("Crosshair");
        crosshair.AddComponent<Renderer>().material = new Material("Crosshair");
        crosshair.AddComponent<vp_UICrosshair>();
        // The rifle and its child are parented under the player, so they show as
        // "Player/SniperRifle" and "Player/SniperRifle/Dummy02".
        GameObject weapon = Make("SniperRifle", parent: player);
        weapon.AddComponent<vp_FPWeaponShooter>().ProjectileSpread = 1;
        Make("Dummy02", parent: weapon);
        SniperScript sniper = weapon.AddComponent<SniperScript>();
        sniper.DefaultCrossHair = new Texture("DefaultCrossHair");
        sniper.SniperCrossHair = new Texture("SniperCrossHair");
        sniper.DefaultMaterial = new Material("Default");
        sniper.SniperScopeMaterial = new Material("SniperScope");
        sniper.FieldOfViewSetting = 15;
        sniper.CameraShake = 0.2f;
        sniper.BulletSpreadFactor = 0;
        sniper.CrossHairScale = new Vector3(0.5f, 0.5f, 1);
        // The crosshair is made as a top-level object, not under the player, and the sniper script
        // gets a direct reference to it.
        sniper.UiCrossHairGameObject = crosshair;

        GameObject controller = Make("GameController", "GameController");
        GameController game = controller.AddComponent<GameController>();
        controller.AddComponent<InGameClicksHandler>();
        game.Player = player;
        game.MainPanel = mainPanel;
        game.KillStats = Make("KillStats", parent: mainPanel);
        game.LevelClearWindow = Make("LevelClearWindow", active: false);
        game.LevelFailWindow = Make("LevelFailWindow", active: false);
        game.PauseWindow = Make("PauseWindow", active: false);

        LevelController levels = Make("LevelController", "LevelController").AddComponent<LevelController>();
        levels.Player = player;
        // The spawner starts inactive, so its scripts neither wake nor run until something
        // activates it.
        levels.EnemySpawner = Make("EnemySpawner", active: false);
        levels.EnemySpawner.AddComponent<EnemySpawner>();
        levels.Base01Material = new Material("Skybox 01");
        levels.Base02Material = new Material("Skybox 02");
        levels.Base03Material = new Material("Skybox 03");
        levels.Base04Material = new Material("Skybox 04");
        // Each entry builds its base and returns its mission; the counts after the description are
        // normal enemies, officers, hostages, captives and guards, so base 2 asks for two normal
        // enemies, one officer and one guard.
        levels.GameMissions = new List<LevelController.MissionsClass>
        {
            Base(1, Missions.NormalEnemiesToKill, "Kill the 3 enemy soldiers", 3, 0, 0, 0, 0),
            Base(2, Missions.OfficerToKill, "Kill the enemy officer", 2, 1, 0, 0, 1),
            Base(3, Missions.RescueHostages, "Rescue the hostage", 2, 0, 1, 0, 1),
            Base(4, Missions.KillCaptives, "Kill the 2 captives", 2, 0, 0, 2, 0)
        };

        NPCController npcs = Make("NPCController", "NPCController").AddComponent<NPCController>();
        npcs.EnemyOfficerPrefab = Npc(Tags.enemyOfficer);
        npcs.EnemyNormalPrefab = Npc(Tags.enemyNormal);
        npcs.CaptivePrefab = Npc(Tags.captive);
        npcs.HostagePrefab = Npc(Tags.hostage);
        npcs.BuildingGaurdPrefab = Npc(Tags.buildingGaurds);
        // A kill target of 12 is what the spawner's waves are sized from.
        Make("EnemyController", "EnemyController").AddComponent<EnemyDeathController>().NoOfEnemiesToKill = 12;
    }

    /// <summary>
    /// Base "Base 0N" at x = 100 N, with one more point of each kind than its mission asks for
    /// (captive points only where captives are asked for), the player's spawn point and the
    /// waypoint group; and its mission.
    /// </summary>
    private static LevelController.MissionsClass Base(int number, Missions type, string description, int normal, int officers, int hostages, int captives, int guards)
    {
        // Base N is placed at x = 100 N; the name is "Base 0" followed by N, so base 3 is "Base
        // 03" at x = 300.
        GameObject baseObject = Make("Base 0" + number, "Base", position: new Vector3(100 * number, 0, 0));
        // Every kind but captives gets one point more than the mission asks for; captive points
        // number exactly the captives asked for, so a mission without captives has none.
        var points = new Dictionary<string, int>
        {
            { Tags.enemyNormalPositions, normal + 1 },
            { Tags.enemyOfficersPositions, officers + 1 },
            { Tags.hostagePositions, hostages + 1 },
            { Tags.buildingGaurdsPositions, guards + 1 },
            { Tags.captivePositions, captives }
        };
        int row = 0;
        foreach (KeyValuePair<string, int> kind in points)
        {
            // Each kind gets its own row, at z = 10 times the row number.
            row++;
            for (int i = 1; i <= kind.Value; i++)
            {
                // Points are numbered from 1 and spaced 10 apart along x; in base 2, point 3 of a
                // kind sits at x = 230, and each point's tag is its kind.
                Make(kind.Key + " " + i, kind.Key, baseObject, position: new Vector3(100 * number + 10 * i, 0, 10 * row));
            }
        }
        return new LevelController.MissionsClass
        {
            MissionName = type,
            MissionDescription = description,
            Base = baseObject,
            PlayerSpawnPoint = Make("PlayerSpawnPoint", parent: baseObject, position: new Vector3(100 * number, 0, -50)),
            Waypoints = Make("Waypoints", parent: baseObject),
            NoOfNormalEnemiesToKill = normal,
            NoOfOfficersToKill = officers,
            NoOfHostagesToRescue = hostages,
            NoOfCaptivesToKill = captives,
            NoOfBuildingGaurds = guards
        };
    }

    private static GameObject Npc(string tag)
    {
        // The template is made in the scene and then removed from it, so its own scripts never run
        // and only its copies take part; each template is named and tagged by its kind.
        GameObject npc = EngineHost.MakePrefab(Make(tag, tag));
        // Each NPC starts at 100 health, which "kill" sets to 0.
        npc.AddComponent<AIBehaviors>().health = 100;
        npc.AddComponent<PatrolState>();
        npc.AddComponent<NPCDeathNotifier>();
        return npc;
    }

    private static Text Label(string name, GameObject parent)
    {
        return Make(name, parent: parent).AddComponent<Text>();
    }

    /// <summary>
    /// With only a name given, the result is an untagged, active, top-level object at the origin.
    /// </summary>
    private static GameObject Make(string name, string tag = "Untagged", GameObject parent = null, bool active = true, Vector3 position = default(Vector3))
    {
        GameObject gameObject = new GameObject(name);
        gameObject.tag = tag;
        // Activation is set before the object is parented, so an object made with active false
        // stays inactive whatever its parent is.
        gameObject.SetActive(active);
        gameObject.transform.parent = parent == null ? null : parent.transform;
        // The position is applied after parenting, and Program's show prints it only when it is
        // not the origin.
        gameObject.transform.position = position;
        return gameObject;
    }
}

/*
 * Holds string constants that are passed as Unity tag names, so other scripts can find objects by
 * tag without repeating literals.
 */
using UnityEngine;

public class Tags
{
    /// <summary>
    /// Tag lookups compare strings exactly, so each value must match a tag defined in the Unity
    /// project character for character.
    /// </summary>
    public const string enemyOfficersPositions = "EnemyOfficersPosition";
    public const string enemyNormalPositions = "EnemyNormalPostion";
    public const string captivePositions = "CaptivePosition";
    public const string hostagePositions = "HostagePosition";
    public const string buildingGaurdsPositions = "BuildingGaurdsPosition";

    public const string enemyOfficer = "EnemyOfficer";
    public const string enemyNormal = "EnemyNormal";
    public const string captive = "Captive";
    public const string hostage = "Hostage";
    public const string buildingGaurds = "BuildingGaurd";

    /// <summary>
    /// NPCDeathNotifier.Start passes this to FindGameObjectWithTag to reach the GameController
    /// component.
    /// </summary>
    public const string gameController = "GameController";
    public const string guiController = "GuiController";
    public const string levelController = "LevelController";
    public const string enemyController = "EnemyController";
    public const string npcController = "NPCController";
}

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Writes the mission's labels: the mode, the kill count, the mission description and the message
/// shown when a mission's goal is met.
/// </summary>
public class GUIController : MonoBehaviour
{
    public Text ModeLabel;
    public Text KillLabel;
    public Text MissionDescriptionLabel;
    public Text MessageLabel;

    public void SetModeLabel(string value)
    {
        ModeLabel.text = value;
    }

    public void SetKillLable(string value)
    {
        KillLabel.text = value;
    }

    public void UpdateKillLabel(string value)
    {
        SetKillLable(value);
    }

    public void SetMissionDescription(string value)
    {
        MissionDescriptionLabel.text = value;
    }

    public void ShowHostageRescueMessage()
    {
        MessageLabel.text = "Hostage Rescued";
    }

    public void ShowOfficerKilledMessage()
    {
        MessageLabel.text = "Officer Killed";
    }

    public void ShowBaseClearedMessage()
    {
        MessageLabel.text = "Base Cleared";
    }
}

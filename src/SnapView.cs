using UnityEngine;

/// <summary>
/// Set by the platform's window shell while the game window is snapped to a narrow side view.
/// GameGUI freezes the countdown while it is set.
/// </summary>
public class SnapView
{
    public static bool isSnapView = false;
}

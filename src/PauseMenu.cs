using UnityEngine;

/// <summary>
/// Parameterless callback type invoked from the pause menu.
/// </summary>
public delegate void PauseMenuDelegate();

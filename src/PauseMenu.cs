using UnityEngine;

/// <summary>
/// Parameterless callback type invoked from the pause menu.
/// </summary>
public delegate void PauseMenuDelegate();

/// <summary>
/// The pause menu. GameGUI asks for a pause by setting escPaused; this menu makes it take hold by
/// setting gamePaused, and while paused shows a Resume button that plays on.
/// </summary>
public class PauseMenu : MonoBehaviour
{
    public void Update()
    {
        if (GameGUI.escPaused && !GameGUI.gamePaused)
        {
            GameGUI.gamePaused = true;
        }
    }

    public void OnGUI()
    {
        if (GameGUI.gamePaused)
        {
            GUI.Label(new Rect(Screen.width / 3f, Screen.height / 3f, Screen.width / 3f, Screen.height / 12f), "Paused");
            if (GUI.Button(new Rect(Screen.width / 3f, Screen.height / 2f, Screen.width / 3f, Screen.height / 12f), "Resume"))
            {
                GameGUI.gamePaused = false;
                GameGUI.escPaused = false;
            }
        }
    }
}

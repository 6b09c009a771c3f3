using UnityEngine;

/// <summary>
/// The on-screen joystick. Only its double-click timer is kept here: it counts the seconds since
/// the last press, and GameGUI restarts it whenever a letter tile is pressed.
/// </summary>
public class JoystickCircle : MonoBehaviour
{
    public float doubleClickTimer = 0;

    public void Start()
    {
        InvokeRepeating("countDoubleClickTimer", 0.01f, 0.01f);
    }

    public void countDoubleClickTimer()
    {
        doubleClickTimer += 0.01f;
    }

    public void resetDoubleClickTimer()
    {
        doubleClickTimer = 0;
    }
}

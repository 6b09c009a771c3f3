using UnityEngine;

/// <summary>
/// Loads scenes for the other scripts, which reach it through instance.
/// </summary>
public class TransitionManager : MonoBehaviour
{
    public static TransitionManager instance;

    public void Awake()
    {
        instance = this;
    }

    public void LoadScene(string sceneName, bool async)
    {
        if (async)
        {
            Application.LoadLevelAsync(sceneName);
        }
        else
        {
            Application.LoadLevel(sceneName);
        }
    }
}

// Stand-in for the sprite-font text label of the game's UI package: not that package, only the
// members GameGUI calls. It keeps the text and where it is shown; drawing is the host's part.
using UnityEngine;

public class SpriteText : MonoBehaviour
{
    public string text = string.Empty;
    public Vector3 position;
    public float customScale = 1;
}

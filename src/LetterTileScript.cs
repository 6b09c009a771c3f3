using UnityEngine;

/// <summary>
/// Added by GameGUI to every tile copy, whose name is its flat index. The first press selects the
/// tile; the second puts the first back and, when the two are the ends of a word, marks the word
/// found, scores it and checks for the win.
/// </summary>
public class LetterTileScript : MonoBehaviour
{
    public void OnMouseDown()
    {
        int index = int.Parse(gameObject.name);
        GameGUI gameGui = GameGUI.gameGui;
        gameGui.resetDoubleClickTimer();

        if (GameGUI.selectedtile == null)
        {
            GameGUI.currentChoose = index;
            gameGui.selectLetter(index);
        }
        else
        {
            gameGui.unselectLetter(GameGUI.currentChoose);
            if (gameGui.foundWord(GameGUI.currentChoose, index))
            {
                gameGui.markFoundWord(GameGUI.currentChoose, index);
                gameGui.updateScore();
                gameGui.checkPuzzleTilesWon();
            }
        }
    }
}

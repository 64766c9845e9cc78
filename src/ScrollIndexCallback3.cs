/*
 * Fills one row's text from ChatPanel's SystemMessageList entry at the given index, showing an
 * empty string for null.
 */
using DefendStar.Shared;
using UnityEngine;
using UnityEngine.UI;

public class ScrollIndexCallback3 : MonoBehaviour
{
    public Text msgText;

    private void ScrollCellIndex(int index)
    {
        var temp = ChatPanel.Instance.SystemMessageList.ToArray()[index];
        if (msgText == null)
        {
            return;
        }

        msgText.text = temp ?? "";
    }
}

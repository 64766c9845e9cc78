/*
 * Fills one chat row from ChatPanel's InterMessageList when ScrollCellIndex receives the row's
 * index. A click on the row's BG button shows tower info or opens the admin mute prompt. The
 * player's own messages align right and others align left, and the name color follows VipLevel
 * bands. A message whose Type is not 1 is replaced by a fixed boast line for the tower name it
 * contains and keeps its TowerCase, which a later click opens.
 */
using System;
using DefendStar.Shared;
using UnityEngine;
using UnityEngine.UI;

public class ScrollIndexCallback : MonoBehaviour
{
    private void Start()
    {
        transform.Find("BG").GetComponent<Button>().onClick.AddListener(ForbiddenChat);
    }

    public Text msgText;
    public Text nameText;
    public string username;
    public TowerCase towerCase;

    private void ScrollCellIndex(int index)
    {
        // Cleared first so that a TowerCase from the message this row showed before does not carry
        // over to a plain text message.
        towerCase = null;
        // The index must be below the list's count, or the array access throws.
        var temp = ChatPanel.Instance.InterMessageList.ToArray()[index];
        username = temp.Username;
        if (username == DF.playerData.UserID)
        {
            GetComponent<VerticalLayoutGroup>().childAlignment = TextAnchor.UpperRight;
        }
        else
        {
            GetComponent<VerticalLayoutGroup>().childAlignment = TextAnchor.UpperLeft;
        }

        if (nameText != null)
        {
            nameText.text = " <color=#00FF00ff>" + temp.Nickname + "</color> ";
        }

        // Bands are 0–3 white, 4–6 green, 7–9 blue, 10–12 yellow and 13 or more red; a negative
        // level keeps the previous color.
        if (0 <= temp.VipLevel && temp.VipLevel <= 3)
        {
            nameText.color = Color.white;
        }

        if (4 <= temp.VipLevel && temp.VipLevel <= 6)
        {
            nameText.color = Color.green;
        }

        if (7 <= temp.VipLevel && temp.VipLevel <= 9)
        {
            nameText.color = Color.blue;
        }

        if (10 <= temp.VipLevel && temp.VipLevel <= 12)
        {
            nameText.color = Color.yellow;
        }

        if (temp.VipLevel >= 13)
        {
            nameText.color = Color.red;
        }

        if (msgText == null)
        {
            return;
        }

        if (temp.Type == 1)
        {
            msgText.text = temp.Message ?? "";
        }
        else
        {
            // If several tower names appear, the last matching check decides the text; if none
            // match, msgText keeps whatever it showed before.
            if (temp.Message.Contains("爆射塔"))
            {
                msgText.text = "事到如今, 我不得不展示一下我的<color=#2BE276>爆射塔</color>威慑一下大家了。";
            }

            if (temp.Message.Contains("魔法塔"))
            {
                msgText.text = "我不装了, 摊牌了, 这是我祖传的<color=#6167FC>魔法塔</color>";
            }

            if (temp.Message.Contains("半藏塔"))
            {
                msgText.text = "事到如今, 我不得不展示一下我的<color=#F94F00>半藏塔</color>威慑一下大家了。";
            }

            if (temp.Message.Contains("排炮塔"))
            {
                msgText.text = "我不装了, 摊牌了, 这是我祖传的<color=#00CCCC>排炮塔</color>";
            }

            towerCase = temp.TowerCase;
        }
    }

    private void ForbiddenChat()
    {
        // A row with a TowerCase and an existing ChatPanel shows the tower and stops; otherwise
        // the click falls through to the admin-only mute prompt.
        if (towerCase != null)
        {
            //展示塔信息
            if (ChatPanel.Instance)
            {
                ChatPanel.Instance.SetTowerInfo(towerCase);
                return;
            }
        }

        //禁言相关
        if (!DF.IsAdmin)
        {
            // Non-admins get no response for plain messages.
            return;
        }

        Debug.Log("禁言操作");
        // Builds the prompt from localized text 356 followed by the username.
        GameManager.Instance.OpenMessageBox(
            Singleton<TextDataManger>.Instance.LocalLanguageDesc(356) + username + " ? ", 80, 1, "禁言面板", username, false);
    }
}

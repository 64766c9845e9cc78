/*
 * Collects a nickname and runs it through an empty check, a pattern check and two sensitive-word
 * checks, each of which stops with a HUD message. Only then does it ask the server to change the
 * name. On success the name is stored in DF.playerData, all UI is closed, createRole and then
 * enterServer are reported, and the game scene is re-entered. The close button refuses to close
 * while the player has no name.
 */
using System;
using DefendStar.Shared;
using UnityEngine;
using UnityEngine.UI;

public class NickNamePanel : MonoBehaviour
{
    public InputField field;
    public Button ok;
    public Text title;
    public Text tip;
    public Button closeBtn;
    private void Start()
    {
        ok.onClick.AddListener(() => { SureNickName(field.text); });
        closeBtn.onClick.AddListener(() =>
        {
            if (DF.playerData.Name == null || DF.playerData.Name == string.Empty)
            {
                GameManager.Instance.ShowHUD(TextDataManger.Instance.LocalLanguageDesc(157));

            }
            else
            {
                UIManager.Instance.CloseUIAll();

            }
        
        });
        title.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(157);
        this.tip.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(100);

        
    }

    /// <summary>
    /// This is async void and the button handler does not await it, so a second click can start
    /// another request while one is still pending.
    /// </summary>
    private async void SureNickName(string name)
    {
        // Only an exactly empty string is caught here; whitespace-only names go on to the later
        // checks.
        if (name==string.Empty)
        {
            GameManager.Instance.ShowHUD(TextDataManger.Instance.LocalLanguageDesc(890));

            return;
        }
        if (!ZendaNix.Utils.IsMatchName(name))
        {
            GameManager.Instance.ShowHUD(" <color=#EE2C2Cff> <size=60>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(95) + "!</size></color> " + "\n\r" + "\n\r" + " <color=#C0FF3Eff>  " +  Singleton<TextDataManger>.Instance.LocalLanguageDesc(99) + " </color>" + "\n\r" + "\n\r" + "  " +  Singleton<TextDataManger>.Instance.LocalLanguageDesc(100));

            return;
        }
        // Filter masks flagged words with *, so a name that already contains * is also refused.
        if (WordDetection.Filter(name, "*").Contains("*"))
        {
            GameManager.Instance.ShowHUD("昵称中含有敏感词汇，请重新输入！");

            return;
        }
        if (WordDetection.DetectIllegalWords(name.Trim()).Count>0)
        {
            GameManager.Instance.ShowHUD("昵称中含有敏感词汇，请重新输入！");

            return;
        }

        
        if (await NetManager.Instance.GameService.ChangeNickname(name))
        {
            DF.playerData.Name = name;
            GameManager.Instance.ShowHUD(TextDataManger.Instance.LocalLanguageDesc(892));

            UIManager.Instance.CloseUIAll();
            TalletiaSDKManger.instance.LoadInfo(LoadType.createRole);
            TalletiaSDKManger.instance.LoadInfo(LoadType.enterServer);
            GameManager.Instance.BackGameScence(false);
        }
        else
        {
            GameManager.Instance.ShowHUD("昵称已被占用");

        }

    }
}

/*
 * Redeem-code dialog. OK requires at least six characters, sends the trimmed code to the server's
 * CdKey call and shows a localized message for each known result. Results 1 and 2 also run OnCode,
 * which adds the returned gold and diamonds to DF.playerData, applies any layer change, hands
 * items to the backpack, then rebuilds DF.pDt and refreshes the right panel.
 */
using UnityEngine;
using LORRADEX;
using UnityEngine.UI;

using DefendStar.Shared;

public class InputMessageBox : MonoBehaviour
{
    public Text exchangeTitle;
    public Text inputTip;
    public Button quteBtn;
    public Button okBtn;
    public Button gotoWebBtn;
    public InputField InputField;

    /// <summary>
    /// Assigned in Awake, so it refers to the dialog that woke most recently.
    /// </summary>
    public static InputMessageBox instance;

    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        exchangeTitle.text = TextDataManger.Instance.LocalLanguageDesc(190);
        inputTip.text = TextDataManger.Instance.LocalLanguageDesc(191);
        gotoWebBtn.onClick.AddListener(() => {
            Application.OpenURL("https://www.gamesite.example/yafd");
           });

        quteBtn.onClick.AddListener(() =>
        {
            UIManager.Instance.CloseUI(EnumUIType.InputMessageBox);
        });

        okBtn.onClick.AddListener(()=>
        {
            // The length check uses the untrimmed text, and trimming happens only when the code is
            // sent.
            if (string.IsNullOrEmpty(InputField.text) || InputField.text.Length < 6)
            {
                GameManager.Instance.ShowHUD(TextDataManger.Instance.LocalLanguageDesc(2));
                return;
            }
            SendCodeMessage(InputField.text.Trim());
        });
    }

    public async void SendCodeMessage(string code)
    {
        var result = await NetManager.Instance.GameService.CdKey(code);
        // Results other than -3, -2, -1, 1 and 2 show nothing. The input is cleared after the
        // await whatever the result.
        switch (result.Result)
        {
            case  -3:
                GameManager.Instance.ShowHUD(TextDataManger.Instance.LocalLanguageDesc(4));
                break;
            case -2:
                GameManager.Instance.ShowHUD(TextDataManger.Instance.LocalLanguageDesc(3));
                break;
            case -1:
                GameManager.Instance.ShowHUD(TextDataManger.Instance.LocalLanguageDesc(388));
                // Only the -1 result also increments DF.NetBugNum.
                DF.NetBugNum++;
                break;
            case 1:
                GameManager.Instance.ShowHUD(TextDataManger.Instance.LocalLanguageDesc(389));
                OnCode(result);
                break;
            case 2:
                GameManager.Instance.ShowHUD(TextDataManger.Instance.LocalLanguageDesc(390));
                OnCode(result);
                break;
        }
        InputField.text = string.Empty;
    }

    public void OnCode(CodeResponse _result)
    {
        InputField.text = string.Empty;
        DF.playerData.DataGold += _result.Gold;
        DF.playerData.Diamond += _result.Diamond;
        string s = "恭喜您 ";
        // A positive Layers replaces the current layer and sets DataBoNum_yg to Layers + 999. For
        // example, 50 gives 1049.
        if (_result.Layers>0)
        {
            DF.playerData.layer = _result.Layers;
            DF.playerData.DataBoNum_yg = _result.Layers + 999;
            s += " 当前层数修改为 : " + _result.Layers;
        }

        // With no items, gold and diamond gains are listed in a message box. With items, the text
        // goes to a HUD and the items are added to the backpack and shown through AwardIteam.
        if (_result.ItemDic.Count==0)
        {
            if (_result.Gold>0)
            {
                s = s + " 获得金币 : " + _result.Gold;
            }

            if (_result.Diamond > 0)
            {
                s = s + " 获得魔石 : " + _result.Diamond;
            }
            GameManager.Instance.OpenMessageBox(s, 80, 1f, "普通弹窗");
        }
        else
        {
            GameManager.Instance.ShowHUD(s);
            GameManager.Instance.BackPackAddIteamList(_result.ItemDic);
            GameManager.Instance.AwardIteam(5,_result.Gold,_result.Diamond, _result.ItemDic,false);
            LORRADEX.LORRADEXTools.DisposeBackPackInfo();
        }
        ScrUIRightPanle.Instance.刷新UI金币();
        // DF.pDt is rebuilt from the updated player data between the gold refresh and the tower
        // attribute refresh.
        DF.pDt = GameData.LoadingPDtByTCP(DF.playerData, 10);
        ScrUIRightPanle.Instance.刷新塔的各项属性();
    }
}

/*
 * Arena panel. Start wires the buttons, shows the count from DF.jjcNum and requests opponents.
 * Each request disables the change button until a TimerManager timer of length 6 fires. When the
 * server returns a list, it is stored in DF.JJCEnemyInfo and up to four opponents are shown in
 * enemyGroup's children. OnBattle turns a chosen opponent into DF.enemyData and DF.eDt and then
 * loads the PVP scene.
 */
using UnityEngine;
using LORRADEX;
using DG.Tweening;
using System.Collections.Generic;
using System.Linq;

using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;
using DefendStar.Shared;
using UnityEngine.Events;

public class JJCPanel : MonoBehaviour
{
    public Sprite jjcPanelTitle_english;
    public Sprite jjcPanelTitle_chinese;
    public Button quiteBtn;
    public Button backHomeBtn;
    public Button changeBtn;
    public Button battleRank;
    public Transform enemyGroup;
    public Transform playerInfo;
    public Text NumText;
    public Text rankText;
    public Transform homePanelRedPotsNode;
    public TextMeshProUGUI homePanelRedPotsText;

    /// <summary>
    /// Assigned in Awake, so it refers to the panel that woke most recently.
    /// </summary>
    public static JJCPanel Instance;

    bool SendJJCInfoReq = false;

    float Reqtimes = 0;

    void Awake()
    {

        Instance = this;
    }

    private int nextSendTickCount = System.Environment.TickCount;
    private const int timeSpanMs = 500;

    public bool EDToggle = false;
    public int waiteTimes;
    // Use this for initialization
    void Start()
    {
        changeBtn.interactable = true;
        rankText.text = TextDataManger.Instance.LocalLanguageDesc(773);

        quiteBtn.onClick.AddListener(() =>
        {
            UIManager.Instance.CloseUI(EnumUIType.JJCPanel);
        });

        backHomeBtn.onClick.AddListener(() =>
        {
            {
                // Sets the arena red-dot value on the main panel and refreshes it before every UI
                // is closed.
                RedPotData.pvpBtnNum = 2;
                NewMainPanel.instance.UpdateRedPotsNode();
            }
            UIManager.Instance.CloseUIAll();

        });

        changeBtn.onClick.AddListener(() =>
        {
            SendJJCMessage();
        });
        // changeBtn needs a child named "Text" that has a Text component.
        changeBtn.transform.Find("Text").GetComponent<Text>().text = TextDataManger.Instance.LocalLanguageDesc(171);
        battleRank.onClick.AddListener(() => {
            UIManager.Instance.OpenUI(EnumUIType.RankingPanel);
            GameManager.Instance.SendRankListMessage();
        });

        NumText.text = TextDataManger.Instance.LocalLanguageDesc(583) + " : " + DF.jjcNum;
        SendJJCMessage();

        UpdateHomePanelRedPots();
    }


    /// <summary>
    /// The badge is visible only when the red-dot list has entries, and it shows how many there
    /// are.
    /// </summary>
    public void UpdateHomePanelRedPots() {
        NewMainPanel.instance.UpdateRedPotsNode();

        var redPotsList = RedPotManger.instance.RedPotInfoList;
        homePanelRedPotsNode.gameObject.SetActive(redPotsList.Count > 0);
        homePanelRedPotsText.text = redPotsList.Count.ToString();
    }


    public async void SendJJCMessage()
    {
        changeBtn.interactable = false;
        TimerManager.Instance.AddTimer("Change_JJC_CD", 6,()=>
        {
            // The Unity null test skips the button if the panel was destroyed before the timer
            // fired.
            if (changeBtn != null)
                changeBtn.interactable = true;
        });

        var result = await NetManager.Instance.GameService.ArenaOpponents();
        // On a null result only the cooldown timer re-enables the button. The opponent list and
        // count are left unchanged.
        if (result != null)
        {
            OnJJCList(result);
            UpdataJJCInfo(DF.JJCEnemyInfo);
            NumText.text = TextDataManger.Instance.LocalLanguageDesc(583) + " : " + DF.jjcNum;
        }
    }

    public void OnJJCList(List<OpponentsResponse> enemys)
    {
        if (enemys.Count >= 0)
        {
            DF.JJCEnemyInfo = enemys;
        }
    }

    public void DealWithNoJJCInfoList()
    {
        GameManager.Instance.CloseWaitingPanel();
        // An empty list makes UpdataJJCInfo hide every opponent slot and show HUD text 10.
        UpdataJJCInfo(new List<OpponentsResponse>());
        GameManager.Instance.OpenMessageBox(TextDataManger.Instance.LocalLanguageDesc(9),80,1,"重新加载游戏场景");
    }


    /// <summary>
    /// 更新JJC信息
    /// </summary>
    /// <param name="info"></param>
    public void UpdataJJCInfo(List<OpponentsResponse> info)
    {
        playerInfo.GetComponent<JJCPanel_userfulInfo>().UpdateInfo(DF.playerData);
        // Every slot is hidden first, so opponents from an earlier list do not stay on screen.
        for (int i = 0; i < enemyGroup.childCount; i++)
        {
            enemyGroup.GetChild(i).gameObject.SetActive(false);
        }

        // A null first entry hides everything, even when later entries are valid.
        if (info == null || info.Count <= 0 || info[0] == null)  //jjc接口返回null，或者info[0]为null时，隐藏任何信息
        {
            GameManager.Instance.ShowHUD(TextDataManger.Instance.LocalLanguageDesc(10));
            return;
        }

        // With four or fewer entries, null entries are skipped and their slots stay hidden. With
        // more than four, only the first four are shown and they are not checked for null. For
        // example, six opponents fill children 0 to 3, and entries 4 and 5 are ignored. enemyGroup
        // needs enough children that have JJCPanel_enemyInfo.
        if (info.Count <= 4)
        {
            for (int i = 0; i < info.Count; i++)
            {
                if (info[i]!=null)
                {
                    enemyGroup.GetChild(i).GetComponent<JJCPanel_enemyInfo>().UpdateInfo(info[i]);
                    enemyGroup.GetChild(i).gameObject.SetActive(true);
                }
            }
        }
        else
        {
            for (int i = 0; i < 4; i++)
            {
                enemyGroup.GetChild(i).GetComponent<JJCPanel_enemyInfo>().UpdateInfo(info[i]);
                enemyGroup.GetChild(i).gameObject.SetActive(true);
            }
        }
    }

    public void IntJJCpanel()
    {
        NumText.text = TextDataManger.Instance.LocalLanguageDesc(583) + " : " + DF.jjcNum;
    }


    public void OnBattle(OpponentsResponse data)
    {
        if (data == null)
            return;
        //生成对手的playdata
        DF.enemyData = LORRADEX.LORRADEXTools.ChangeTDClientToPlayData(data);
        // Builds DF.eDt from the converted enemy data with the same 10 argument that
        // InputMessageBox uses for DF.pDt.
        DF.eDt = GameData.LoadingPDtByTCP(DF.enemyData, 10);

        EDToggle = false;
        // Both flags are set before LoadScene. The callback hides the chat panel and calls 白云开幕式
        // with 1.
        GameManager.Instance.加载场景中阀 = true;
        GameManager.Instance.LoadScene("PVP_Panel_cc",()=> {
            ChatPanel.Instance.HideInterChatPanel();
            GameManager.Instance.白云开幕式(1);
        });
    }
    
    

    public void CheckJJCPanelInfoAndShow()
    {
    }
}

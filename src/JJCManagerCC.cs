using System.Linq;
using UnityEngine;

/// <summary>
/// Arena (PVP) battle manager: the player's and the opponent's four towers, the end of the fight
/// and its result, and the floating texts shown over the towers.
/// </summary>
public class JJCManagerCC : MonoBehaviour
{
    public static JJCManagerCC Instance;

    /// <summary>
    /// The arrow prefab (ScrEffjianCC_2) the towers take from the pool.
    /// </summary>
    public const string 箭名 = "eff_jian_CC_2";

    public ScrTower2CC[] pTr_z = new ScrTower2CC[4]; // 我方四座塔
    public ScrTower2CC[] eTr_z = new ScrTower2CC[4]; // 对手四座塔
    public Transform 飙血节点;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        for (int i = 0; i < 4; i++)
        {
            pTr_z[i].SetTrdf(DF.pDt, i, 0);
            eTr_z[i].SetTrdf(DF.eDt, i, 1);
        }
    }

    bool 已结算;

    /// <summary>
    /// The fight ends once a side has no living tower; the player wins while one of theirs stands.
    /// DF.PVPOver stops the towers; the opening clouds clear it (also this scene's, if the fight
    /// ends within their second), so the result is sent once by 已结算.
    /// </summary>
    void Update()
    {
        if (已结算) return;
        bool isWin = pTr_z.Any(t => t.Trdf.HpCur > 0);
        if (isWin && eTr_z.Any(t => t.Trdf.HpCur > 0)) return;
        已结算 = DF.PVPOver = true;
        SendBattle(isWin);
    }

    /// <summary>
    /// GS.Battle: the new rank points, tries and gold; a win shows its gold and items in the award
    /// panel, a loss the challenge-failed box; both go back to the main scene on OK.
    /// </summary>
    async void SendBattle(bool isWin)
    {
        var rsp = await NetManager.Instance.GameService.Battle(DF.enemyData.UserID, isWin);
        // Result below 0: offline.
        if (rsp == null || rsp.Result < 0)
        {
            GameManager.Instance.OpenMessageBox(TextDataManger.Instance.LocalLanguageDesc(9), 80, 1, "重新加载游戏场景");
            return;
        }

        DF.jjcScore = rsp.RankPoints;
        DF.jjcNum = rsp.ArenaTimes;
        DF.playerData.DataGold = rsp.Gold;
        GameManager.Instance.BackPackAddIteamList(rsp.ItemDic);
        if (isWin)
        {
            GameManager.Instance.AwardIteam(4, rsp.GetGold, 0, rsp.ItemDic);
        }
        else
        {
            GameManager.Instance.OpenMessageBox("挑战失败", 80, 1, "挑战失败");
        }
    }

    public void JJC飙血ShowFloatingText(Vector3 cPosition, string cText, Color color, float cSize)
    {
        GameObject go = ScrPoolManger.instance.OutPool("FloatingText", false);
        if (go == null) return;
        go.transform.SetParent(飙血节点);
        go.transform.localScale = new Vector3(cSize, cSize, 0.3f);
        go.transform.position = Camera.main.WorldToScreenPoint(cPosition);
        go.GetComponent<FloatingText>().Set飙血(cText, color);
    }
}

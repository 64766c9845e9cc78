/*
 * Confirmation dialog for claiming one layer's season reward. UpdateInfo stores the track type,
 * layer and reward text and fills the title and info labels. getBtn then calls GetJJL with the
 * stored type and layer. On a non-null reply, GetJJL closes this dialog, hands the reply to
 * GameManager.JJLCheckResult and redraws SeasonCardPanel from it.
 */
using DefendStar.Shared;
using MagicOnion;
using MagicOnion.Client;
using UnityEngine;
using UnityEngine.UI;

public class SeasonCardPackPanel : MonoBehaviour
{
    public Button closeBtn;
    public Button getBtn;
    public Text title;
    public Text info;

    public int type; //1 免费  2 黄金
    public int layer;
    public string reward;


    public static SeasonCardPackPanel instance;

    private void Awake()
    {
        instance = this;
    }

    void Start()
    {
        closeBtn.onClick.AddListener(() =>
        {
            UIManager.Instance.CloseUI(EnumUIType.SeasonCardPackPanel);
        });

        getBtn.onClick.AddListener(() =>
        {
            GetJJL(type, layer.ToString());
        });
    }

    public void UpdateInfo(int _type, int _layer, string _reward)
    {
        type = _type;
        layer = _layer;
        reward = _reward;

        title.text = "第 " + layer + " 层奖励";
        info.text = (type == 2 ? "确认领取 [绑定物品]" : "确认领取 [非绑定物品]") + reward;
    }

    /// <summary>
    /// Blocks overlapping GetJJL requests while one is awaiting.
    /// </summary>
    bool isGetGeneralTokenRewardProcess;
    public async void GetJJL(int type, string layer)
    {
        if (isGetGeneralTokenRewardProcess) { return; }
        isGetGeneralTokenRewardProcess = true;
        GeneralTokenResponse data;
        // The layer arrives as a string and is parsed back to an int. The finally clears the guard
        // even if the call throws; the exception still propagates and skips the rest.
        try { data = await NetManager.Instance.GameService.GetGeneralTokenReward(type, int.Parse(layer)); }
        finally { isGetGeneralTokenRewardProcess = false; }
        if (data != null)
        {
            UIManager.Instance.CloseUI(EnumUIType.SeasonCardPackPanel);

            GameManager.Instance.JJLCheckResult(data);

            SeasonCardPanel.instance.UpdateJJLPanelInfo(data);
        }
    }
}

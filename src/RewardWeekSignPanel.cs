/*
 * Shows the numbered reward slots and claims one slot's reward from the game service. Start wires
 * the close button and calls UpdateWeekSignPanelInfo. That method runs CheckSample on each child
 * of oneToSixNode and then on seven, and each slot's state is read from DF._MoeSinIndex and
 * DF._MoeSinRewardedList. A click on a slot passes a 2-second "NPGift" timer gate and then calls
 * SendGetNPGift, which records the claimed type on success and redraws every slot.
 */
using DefendStar.Shared;
using MagicOnion;
using MagicOnion.Client;
using UnityEngine;
using UnityEngine.UI;

public class RewardWeekSignPanel : MonoBehaviour
{
    public Button closeBtn;

    public Transform oneToSixNode;
    public Transform seven;

    public static RewardWeekSignPanel instance;

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Set while a claim request is in flight, so a second SendGetNPGift call is refused until the
    /// reply or an exception clears it.
    /// </summary>
    private bool _isCuteNew;
    void Start()
    {
        closeBtn.onClick.AddListener(() =>
        {
            UIManager.Instance.CloseUI(EnumUIType.RewardWeekSignPanel);
        });
        UpdateWeekSignPanelInfo();
        NewMainPanel.instance.UpdateRedPotsNode();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void UpdateWeekSignPanelInfo()
    {
        for (int i = 0; i < oneToSixNode.childCount; i++)
        {
            // Child index i becomes reward type i + 1, so the child order under oneToSixNode must
            // match the slot numbering.
            CheckSample(oneToSixNode.GetChild(i), (i + 1));
        }
        CheckSample(seven, 7);
    }

    private async void SendGetNPGift(int type)
    {
        if (_isCuteNew)
        {
            Debug.Log("正处于萌新领取奖励状态。 无法多次申请");
            return;
        }
        _isCuteNew = true;
        try
        {
            var response = await NetManager.Instance.GameService.CuteNewRewards(type);
            // The guard is cleared as soon as the reply arrives, before the result is handled.
            _isCuteNew = false;
            if (response != null)
            {
                // -1 and -2 only show localized messages; only 1 counts as a successful claim.
                if (response.Result == -1)
                    GameManager.Instance.ShowHUD(TextDataManger.Instance.LocalLanguageDesc(426));
                else if (response.Result == -2)
                    GameManager.Instance.ShowHUD(TextDataManger.Instance.LocalLanguageDesc(428));
                else if (response.Result == 1)
                {
                    // Adding the type here makes the redraw below disable that slot's button and
                    // show its Clear mark.
                    DF._MoeSinRewardedList.Add(type);

                    GameManager.Instance.BackPackAddIteamList(response.ItemDic);

                    GameManager.Instance.AwardIteam(5, 0, 0, response.ItemDic);
                }
            }
        }
        catch (System.Exception e)
        {
            _isCuteNew = false;
            Debug.LogException(e);
        }

        // Runs after success, failure or exception, but not after the early return for a pending
        // request.
        UpdateWeekSignPanelInfo();
    }

    private void CheckSample(Transform node, int type)
    {
        Button btn = node.GetComponent<Button>();
        // Clickable once the sign-in index has reached the slot and it is not yet claimed. For
        // example, with index 3, slots 1 to 3 are clickable unless already claimed, and slots 4 to
        // 7 are not.
        btn.interactable = (DF._MoeSinIndex >= type && !DF._MoeSinRewardedList.Contains(type));
        // Clears old handlers first, because this runs on every redraw and listeners would
        // otherwise pile up.
        btn.onClick.RemoveAllListeners();
        btn.onClick.AddListener(() =>
        {
            // Clicks made while the 2-second "NPGift" timer is still running are ignored.
            if (TimerManager.Instance.GetTimerLeft("NPGift") <= 0)
            {
                TimerManager.Instance.AddTimer("NPGift", 2f, delegate
                {
                });
                SendGetNPGift(type);
            }
        });
        node.Find("lock").gameObject.SetActive((DF._MoeSinIndex < type));
        // Only the slot one past the index is focused; with index 3 that is slot 4.
        node.Find("Focus").gameObject.SetActive(((type - DF._MoeSinIndex) == 1));
        node.Find("Clear").gameObject.SetActive((DF._MoeSinIndex >= type && DF._MoeSinRewardedList.Contains(type)));
    }
}

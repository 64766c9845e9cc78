/*
 * Singleton that opens and closes full-screen panels as children of its own transform,
 * instantiating prefabs that ChoseUIObject picks from its inspector fields. A panel counts as open
 * when some child's name equals the prefab name plus the "(Clone)" suffix Unity gives instantiated
 * copies, so all bookkeeping goes through child names rather than stored references. Chat
 * visibility is adjusted as panels open and close. Other code, such as the network manager,
 * requests the disconnect panel through SetDisconnectedState, and Update acts on that request on
 * its next frame.
 */
using UnityEngine;

public class UIManager : MonoBehaviour {

    /// <summary>
    /// These are prefab references assigned in the inspector, each returned by ChoseUIObject for
    /// one EnumUIType value. A field left empty makes OpenUI, CloseUI and IsOpen throw when they
    /// read its name.
    /// </summary>
    public GameObject _AptitudePanel; //天赋面板
    public GameObject _AptitudePanelXHQ;//天赋面板主人
    public GameObject _BackPackSys; //背包系统
    public GameObject _BackPackSysXHQ; //背包系统主人
    public GameObject _GoBossPanel;
    public GameObject _InputMessageBox;
    public GameObject _JJCPanel;
    public GameObject _MarketPanel;
    public GameObject _RankingPanel;
    public GameObject _SetPanel;
    public GameObject _ShopPanel;
    public GameObject _ShopPanel_english;
    public GameObject _StudySkillPanel;
    public GameObject _StudySkillPanelXHQ;
    public GameObject _ActivityPanel;
    public GameObject _FubenPanel;
    public GameObject _NickNamePanel;
    public GameObject _ApTipPanel;
    public GameObject _MiniItemInfoPanel;
    public GameObject _ChangeUiShopPanel;
    public GameObject _shopGiftPackPanel;
    public GameObject _ShopMonthCardPopupSubscribe;
    public GameObject _SeasonCardPanel;
    public GameObject _SeasonCardPopupSubscribePanel;
    public GameObject _SeasonCardPackPanel;
    public GameObject _RewardWeekSignPanel;
    public GameObject _AdsSkillBookActivityPanel;
    public GameObject _TotalPayActivityPanel;
    public GameObject _NewActivityPanel;
    public GameObject _StagePanel;
    public GameObject _CjgPanel;
    public GameObject _layerPanel;
    public GameObject _ScAward;
    public GameObject _DropNetLinePanel;
    public GameObject _AccountOutPanel;
    public GameObject _EnemyPanel;
    public GameObject _ReNamePanel;
    public GameObject _TowerBackPackSysPanel;
    public GameObject _NewTowerAwardPanel;
    
    public static UIManager Instance;
    /// <summary>
    /// Set by SetDisconnectedState and consumed by Update, so the panel opens from the main loop
    /// rather than inside the caller.
    /// </summary>
    private bool _isDisconnected = false;

    void Awake () {
        Instance = this;

    }

    /// <summary>
    /// 打开功能界面 
    /// </summary>
    /// <param name="ui"></param>
    public void OpenUI (EnumUIType ui) {
        // This check prevents a second copy of the same panel; OpenUICloseOthers has no such
        // check.
        if (IsOpen (ui) == true)//已打开
            return;

        // The panel is spawned at the manager's position, then parented and reset to zero
        // rotation, unit scale, zero anchored position and zero size delta. For a prefab with
        // stretched anchors, this makes it exactly fill the manager's rect.
        GameObject obj = Instantiate (ChoseUIObject (ui), transform.position, Quaternion.identity);
        obj.transform.SetParent (transform);
        obj.transform.localRotation = Quaternion.Euler (Vector3.zero);
        obj.transform.localScale = Vector3.one;
        obj.transform.GetComponent<RectTransform> ().anchoredPosition = Vector3.zero;
        obj.transform.GetComponent<RectTransform> ().sizeDelta = Vector2.zero;
        // Chat is hidden only when NewMainPanel has an instance.
        if (NewMainPanel.instance != null)//显示系统聊天
        {
            ChatPanel.Instance.HideAll ();
        }
    }

    /// <summary>
    /// 打开功能界面并关掉所有界面
    /// </summary>
    /// <param name="ui"></param>
    public void OpenUICloseOthers (EnumUIType ui) {
        // Every existing panel is being closed, so no IsOpen check is needed. Destroy removes the
        // old panels only at the end of the frame, after the new one has been added.
        CloseUIAll ();
        GameObject obj = Instantiate (ChoseUIObject (ui), transform.position, Quaternion.identity);
        obj.transform.SetParent (transform);
        obj.transform.localRotation = Quaternion.Euler (Vector3.zero);
        obj.transform.localScale = Vector3.one;
        obj.transform.GetComponent<RectTransform> ().anchoredPosition = Vector3.zero;
        obj.transform.GetComponent<RectTransform> ().sizeDelta = Vector2.zero;
        if (NewMainPanel.instance != null)//显示系统聊天
        {
            ChatPanel.Instance.HideAll ();
        }
    }

    /// <summary>
    /// 关闭指定功能 
    /// </summary>
    /// <param name="ui"></param>
    public void CloseUI (EnumUIType ui) {

        // Every child with the matching clone name is destroyed, so duplicates go too. Because
        // Destroy is deferred to the end of the frame, children do not shift during the loop and
        // the indices stay valid.
        for (int i = 0; i < transform.childCount; i++) {
            if (transform.GetChild (i).name == ChoseUIObject (ui).name + "(Clone)")//找到关闭
            {
                Destroy (transform.GetChild (i).gameObject);
            }
        }
        // Delayed by one second so that the destroyed children have actually left the hierarchy
        // before they are counted.
        Invoke ("CheckChildCount", 1f);
    }

    /// <summary>
    /// 检测子节点数量
    /// </summary>
    private void CheckChildCount () {
        // The inner chat panel is hidden only once no panels remain.
        if (transform.childCount <= 0) {
            ChatPanel.Instance.HideInterChatPanel ();
        }
    }

    /// <summary>
    /// 关闭所有功能界面
    /// </summary>
    public void CloseUIAll () {

        if (transform.childCount > 0) {
            for (int i = 0; i < transform.childCount; i++) {
                Destroy (transform.GetChild (i).gameObject);
            }
        }
        // Unlike in CloseUI, the chat panel is hidden at once, without waiting for the destroyed
        // children to disappear.
        ChatPanel.Instance.HideInterChatPanel ();
    }

    /// <summary>
    /// 确定该功能界面时候开启
    /// </summary>
    /// <param name="ui"></param>
    /// <returns></returns>
    public bool IsOpen (EnumUIType ui) {
        if (transform.childCount > 0) {
            for (int i = 0; i < transform.childCount; i++) {
                // The name match is exact and case-sensitive, so a renamed instance would not be
                // found.
                if (transform.GetChild (i).name == ChoseUIObject (ui).name + "(Clone)") {
                    return true;
                }
            }
        }
        return false;
    }

    public void SetDisconnectedState () {
        _isDisconnected = true;
    }

    void Update () {
        // Clearing the flag after opening means each SetDisconnectedState call opens the panel at
        // most once. If the panel is already open, OpenUI returns without making a copy.
        if (_isDisconnected) {
            OpenUI (EnumUIType.DropNetLinePanel);
            _isDisconnected = false;
        }
    }

    /// <summary>
    /// 选择打开的预支功能
    /// </summary>
    /// <param name="ui"></param>
    /// <returns></returns>
    private GameObject ChoseUIObject (EnumUIType ui) {
        // Most cases map to the field of the same name, but CJGPanel maps to _CjgPanel and
        // scawardPanel maps to _ScAward. Unlisted values return null.
        switch (ui) {
            case EnumUIType.AptitudePanel:
                return _AptitudePanel;
            case EnumUIType.AptitudePanelXHQ:
                return _AptitudePanelXHQ;
            case EnumUIType.BackPackSys:
                return _BackPackSys;
            case EnumUIType.BackPackSysXHQ:
                return _BackPackSysXHQ;
            case EnumUIType.GoBossPanel:
                return _GoBossPanel;
            case EnumUIType.InputMessageBox:
                return _InputMessageBox;
            case EnumUIType.JJCPanel:
                return _JJCPanel;
            case EnumUIType.MarketPanel:
                return _MarketPanel;
            case EnumUIType.RankingPanel:
                return _RankingPanel;
            case EnumUIType.SetPanel:
                return _SetPanel;
            case EnumUIType.ShopPanel:
                return _ShopPanel;
            case EnumUIType.ShopPanel_english:
                return _ShopPanel_english;
            case EnumUIType.StudySkillPanel:
                return _StudySkillPanel;
            case EnumUIType.StudySkillPanelXHQ:
                return _StudySkillPanelXHQ;
            case EnumUIType.ActivityPanel:
                return _ActivityPanel;
            case EnumUIType.FubenPanel:
                return _FubenPanel;
            case EnumUIType.CJGPanel:
                return _CjgPanel;
            case EnumUIType.NickNamePanel:
                return _NickNamePanel;
            case EnumUIType.ApTipPanel:
                return _ApTipPanel;
            case EnumUIType.MiniItemInfoPanel:
                return _MiniItemInfoPanel;
            case EnumUIType.ChangeUiShopPanel:
                return _ChangeUiShopPanel;
            case EnumUIType.shopGiftPackPanel:
                return _shopGiftPackPanel;
            case EnumUIType.ShopMonthCardPopupSubscribe:
                return _ShopMonthCardPopupSubscribe;
            case EnumUIType.SeasonCardPanel:
                return _SeasonCardPanel;
            case EnumUIType.SeasonCardPopupSubscribePanel:
                return _SeasonCardPopupSubscribePanel;
            case EnumUIType.SeasonCardPackPanel:
                return _SeasonCardPackPanel;
            case EnumUIType.RewardWeekSignPanel:
                return _RewardWeekSignPanel;
            case EnumUIType.AdsSkillBookActivityPanel:
                return _AdsSkillBookActivityPanel;
            case EnumUIType.TotalPayActivityPanel:
                return _TotalPayActivityPanel;
            case EnumUIType.NewActivityPanel:
                return _NewActivityPanel;
            case EnumUIType.StagePanel:
                return _StagePanel;
            case EnumUIType.layerPanel:
                return _layerPanel;
            case EnumUIType.scawardPanel:
                return _ScAward;
            case EnumUIType.DropNetLinePanel:
                return _DropNetLinePanel;
            case EnumUIType.AccountOutPanel:
                return _AccountOutPanel;
            case EnumUIType.EnemyPanel:
                return _EnemyPanel;
            case EnumUIType.TowerBackPackSysPanel:
                return _TowerBackPackSysPanel;
            case EnumUIType.ReNamePanel:
                return _ReNamePanel;
            case EnumUIType.NewTowerAwardPanel:
                return _NewTowerAwardPanel;
            default:
                return null;
        }
    }
}

/*
 * Runs the in-game chat window. It listens for chat and broadcast events from NetManager and keeps
 * three FixedSizeQueue lists, each feeding its own LoopScrollRect view. Horn and world
 * announcements are queued so that Update shows one of each kind at a time, for 30 seconds.
 * OnSendMessage checks for a horn item, uses it, wraps the text, and sends either a chat message
 * or a tower showcase, then locks the send button for a cooldown. The window and its open button
 * are shown and hidden through localScale, and Awake sets the static Instance so other code can
 * reach the panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using DefendStar.Shared;
using UnityEngine;
using UnityEngine.UI;

public class ChatPanel : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the last ChatPanel that woke up; other scripts use it to call the public
    /// show, hide and message methods.
    /// </summary>
    public static ChatPanel Instance;

    public LoopScrollRect loopScrollRect;
    public LoopScrollRect outerLoopScrollRect;
    public LoopScrollRect systemLoopScrollRect;
    /// <summary>
    /// Chat messages as received, driving loopScrollRect; the capacity passed in Awake is 188.
    /// </summary>
    public FixedSizeQueue<MessageResponse> InterMessageList { get; private set; }
    /// <summary>
    /// Formatted system texts driving systemLoopScrollRect; filled only by SystemMessageHandle.
    /// </summary>
    public FixedSizeQueue<string> SystemMessageList { get; private set; }
    /// <summary>
    /// Formatted strings for the outer (collapsed) chat strip, fed by both chat and broadcast
    /// handlers.
    /// </summary>
    public FixedSizeQueue<string> OuterMessageList { get; private set; }
    public Button refreshBtn;
    public Button clearBtn;
    public Button sendBtn;
    public InputField inputField;
    public List<Button> hornBtns;
    public List<Toggle> labelBtns;
    public GameObject interHorn;
    public List<GameObject> panels;
    public Button chatPanelBtn;
    public Transform chatPanel;
    public GameObject outerHorn;
    public GameObject showTowerPanel;
    public Button quiteshowTowerPanelBtn;
    public List<Button> showTowerBtns;
    public Transform upDownBtn;
    public TowerMiniInfo towerMiniInfo;
    public GameObject broadcastPanel;
    public RectTransform txtRectTransform;
    public Button closeBtn;

    /// <summary>
    /// Set once a broadcast is long enough to scroll; FixedUpdate moves the text only while this is
    /// true.
    /// </summary>
    private bool _isStartRolling = false;
    /// <summary>
    /// Distance the broadcast text has moved left from x = 420, in the same units as localPosition.
    /// </summary>
    private float _moveDistance = 0f;
    /// <summary>
    /// Scroll width of the current broadcast, taken as its byte count times 10; it also sets how
    /// far the text travels before it restarts.
    /// </summary>
    private int _broadcastLength = 0;
    /// <summary>
    /// Pending high-horn texts (chat type 2); Update takes one at a time while _isTipsShow is
    /// false.
    /// </summary>
    private readonly Queue<string> _highHornMessageQueue = new Queue<string>();
    /// <summary>
    /// Pending world texts from chat type 3 and broadcast types 1 to 3; Update shows them one at a
    /// time through SetTips.
    /// </summary>
    private readonly Queue<string> _worldMessageQueue = new Queue<string>();
    /// <summary>
    /// Object id chosen in SetTowerSelect and sent by OnSendMessage when curHornType is 4.
    /// </summary>
    private long towerID = 0;
    /// <summary>
    /// 1 to 3 are the horn buttons (index + 1) and 4 means a tower showcase; it picks both the
    /// consumed item and the send call.
    /// </summary>
    public int curHornType = 1;
    /// <summary>
    /// True while a high-horn text is on screen; cleared by the 30-second callback in SetInterHorn.
    /// </summary>
    private bool _isTipsShow = false;
    /// <summary>
    /// True while a world text is on screen; cleared by the 30-second callback in SetTips.
    /// </summary>
    private bool _isWorldMsgShow = false;


    void Awake()
    {
        Instance = this;
        // Missing scroll views are only logged here; later refills on a null view would throw.
        if (loopScrollRect == null)
        {
            Debug.LogError("Cant not find InterLoopScrollRect component.");
        }
        if (outerLoopScrollRect == null)
        {
            Debug.LogError("Cant not find OuterLoopScrollRect component.");
        }
        if (systemLoopScrollRect == null)
        {
            Debug.LogError("Cant not find SystemLoopScrollRect component.");
        }
        // Capacities are 188 for chat, 88 for the outer strip and 166 for system texts.
        InterMessageList = new FixedSizeQueue<MessageResponse>(188);
        OuterMessageList = new FixedSizeQueue<string>(88);
        SystemMessageList = new FixedSizeQueue<string>(166);
    }

    void OnDestroy()
    {
        // Removes the handlers added in Start so NetManager does not call back into a destroyed
        // panel.
        NetManager.Instance.onReceivedChatMessage -= OnReceivedChatMessage;
        NetManager.Instance.onReceivedBroadcastHandler -= OnBroadcast;
    }

    void Start()
    {
        // Both the open button and the window start at scale zero; HideInterChatPanel or
        // ShowInterChatPanel decides later which one becomes visible.
        chatPanelBtn.transform.localScale = Vector3.zero;
        chatPanel.transform.localScale = Vector3.zero;
        // Subscribing in Start rather than Awake requires NetManager.Instance to exist by the
        // first frame; OnDestroy undoes both subscriptions.
        NetManager.Instance.onReceivedChatMessage += OnReceivedChatMessage;
        NetManager.Instance.onReceivedBroadcastHandler += OnBroadcast;
        closeBtn.onClick.AddListener(() =>
        {
            // Closing resets the unread count and sets msgBtnNum to 1, where opening sets 2, then
            // asks the main panel to redraw its red dots.
            RedPotManger.unWatchMsgNum = 0;
            RedPotData.msgBtnNum = 1;
            NewMainPanel.instance.UpdateRedPotsNode();
            broadcastPanel.SetActive(false);
            HideInterChatPanel();
        });
        sendBtn.onClick.AddListener(OnSendMessage);
        refreshBtn.onClick.AddListener(() =>
        {
            // Refresh only resizes the view to the current list and redraws; it does not fetch
            // anything.
            loopScrollRect.totalCount = InterMessageList.Count;
            loopScrollRect.RefillCells();
        });
        clearBtn.onClick.AddListener(() =>
        {
            // Clear empties the chat list only; the outer and system lists keep their entries.
            InterMessageList.Clear();
            loopScrollRect.totalCount = InterMessageList.Count;
            loopScrollRect.RefillCells();
        });
        quiteshowTowerPanelBtn.onClick.AddListener(CloseShowPanel);
        // default
        SetHornStatus(0);
        hornBtns[0].onClick.AddListener(() => { SetHornStatus(0); });
        hornBtns[1].onClick.AddListener(() => { SetHornStatus(1); });
        hornBtns[2].onClick.AddListener(() => { SetHornStatus(2); });
        // Tab 0 is the chat tab, the only one that shows input, send, refresh and clear.
        SetLabelsStatus(0);
        labelBtns[0].onValueChanged.AddListener((value) =>
        {
            // Toggles fire on both check and uncheck; only the newly checked one switches the tab.
            if (value)
            {
                SetLabelsStatus(0);
            }
        });
        labelBtns[1].onValueChanged.AddListener((value) =>
        {
            if (value)
            {
                SetLabelsStatus(1);
            }
        });
        labelBtns[2].onValueChanged.AddListener((value) =>
        {
            if (value)
            {
                SetLabelsStatus(2);
            }
        });
        labelBtns[3].onValueChanged.AddListener((value) =>
        {
            if (value)
            {
                SetLabelsStatus(3);
            }
        });
        // Each showcase button maps to the same index in DF.playerData.ObjectIds through
        // SetTowerSelect.
        showTowerBtns[0].onClick.AddListener(() => { SetTowerSelect(0); });
        showTowerBtns[1].onClick.AddListener(() => { SetTowerSelect(1); });
        showTowerBtns[2].onClick.AddListener(() => { SetTowerSelect(2); });
        showTowerBtns[3].onClick.AddListener(() => { SetTowerSelect(3); });
    }

    /// <summary>
    /// Shifts the whole panel left on screens wider than 1.8:1 when DF.刘海偏移开关 is on. For example,
    /// at 2400x1080 the offset is (2400 - 1944) / 4 = 114, giving x = -114; otherwise the panel
    /// sits at the origin.
    /// </summary>
    public void CheckTransform()
    {
        var offsetX = (Screen.width - Screen.height * 1.8f) / 4;
        if (Screen.width / (float)Screen.height > 1.8f && DF.刘海偏移开关)
        {
            (transform.GetComponent<RectTransform>()).anchoredPosition = new Vector2(-offsetX, 0);
        }
        else
        {
            (transform.GetComponent<RectTransform>()).anchoredPosition = Vector2.zero;
        }
    }

    void Update()
    {
        // The count check and the flag allow at most one high-horn text at a time. The flag is set
        // before SetInterHorn, so the next frame will not dequeue again until the 30-second
        // callback clears it.
        if (_highHornMessageQueue.Count > 0 && !_isTipsShow)
        {
            lock (_highHornMessageQueue)
            {
                var message = _highHornMessageQueue.Dequeue();
                _isTipsShow = true;
                SetInterHorn(message);
            }
        }

        // Same pattern for world texts, gated by _isWorldMsgShow and released by SetTips'
        // callback.
        if (_worldMessageQueue.Count > 0 && !_isWorldMsgShow)
        {
            lock (_worldMessageQueue)
            {
                var message = _worldMessageQueue.Dequeue();
                _isWorldMsgShow = true;
                SetTips(message);
            }
        }
    }

    void FixedUpdate()
    {
        if (_isStartRolling)
        {
            // Moves 100 units per second of physics time, leftward from x = 420.
            _moveDistance += Time.fixedDeltaTime * 100;
            txtRectTransform.localPosition = new Vector3(420 - _moveDistance, -25, 0);
            // Restarts once the text has passed 420 plus its width to the left. For example, a
            // 100-byte message has a width of 1000, so it wraps at x <= -1420, after about 18.4
            // seconds of travel.
            if (txtRectTransform.localPosition.x <= -(420 + _broadcastLength))
            {
                _moveDistance = 0;
                txtRectTransform.localPosition = new Vector3(400, -25, 0);
            }
        }
    }

    /// <summary>
    /// Shows a world text in the broadcast bar and starts scrolling when the message is long.
    /// </summary>
    private void ShowBroadcastPanel(string message)
    {
        broadcastPanel.SetActive(true);
        // Width is based on the byte count of the string, not its character count.
        var length = System.Text.Encoding.Default.GetBytes(message).Length;
        _broadcastLength = length * 10;
        Debug.Log("ls_广播长度= " + length);
        // Under 80 bytes the text keeps its current rect and position and does not start
        // scrolling. At 80 bytes or more, the rect becomes bytes × 10 wide and starts at x = 420.
        if (length >= 80)
        {
            txtRectTransform.sizeDelta = new Vector2(_broadcastLength, 111);
            txtRectTransform.localPosition = new Vector3(420, -25, 0);
            _isStartRolling = true;
        }
        txtRectTransform.transform.GetComponent<Text>().text = message;
        broadcastPanel.SetActive(true);
    }

    public void SetTowerInfo(TowerCase towerCase)
    {
        towerMiniInfo.gameObject.SetActive(true);
        towerMiniInfo.SetTowerMiniInfo(towerCase);
    }

    public void CloseTowerInfo()
    {
        towerMiniInfo.gameObject.SetActive(false);
    }

    /// <summary>
    /// Hides the tower picker and flips the toggle arrow: the "Down" child shows and "Up" hides.
    /// The child names must match the hierarchy under upDownBtn.
    /// </summary>
    public void CloseShowPanel()
    {
        upDownBtn.Find("Up").gameObject.SetActive(false);
        upDownBtn.Find("Down").gameObject.SetActive(true);
        showTowerPanel.SetActive(false);
    }

    public void ShowPanel()
    {
        showTowerPanel.SetActive(true);
        upDownBtn.Find("Up").gameObject.SetActive(true);
        upDownBtn.Find("Down").gameObject.SetActive(false);
    }

    /// <summary>
    /// Picks a tower to showcase. It fills the input with a fixed prompt so OnSendMessage's empty
    /// check passes, stores that tower's object id, and marks the next send as type 4. The horn
    /// button highlight is left unchanged.
    /// </summary>
    void SetTowerSelect(int index)
    {
        CloseShowPanel();
        switch (index)
        {
            case 0:
                inputField.text = "点击发送爆射塔";
                towerID = DF.playerData.ObjectIds[0];
                break;
            case 1:
                inputField.text = "点击发送魔法塔";
                towerID = DF.playerData.ObjectIds[1];
                break;
            case 2:
                inputField.text = "点击发送半藏塔";
                towerID = DF.playerData.ObjectIds[2];
                break;
            case 3:
                inputField.text = "点击发送排炮塔";
                towerID = DF.playerData.ObjectIds[3];
                break;
        }

        curHornType = 4;
    }

    /// <summary>
    /// Opens the chat window and hides the open button. Without a main panel instance, both stay
    /// hidden at scale zero.
    /// </summary>
    public void ShowInterChatPanel()
    {
        if (NewMainPanel.instance == null)
        {
            chatPanelBtn.transform.localScale = Vector3.zero;
            chatPanel.transform.localScale = Vector3.zero;
            return;
        }

        RedPotManger.unWatchMsgNum = 0;
        RedPotData.msgBtnNum = 2;
        NewMainPanel.instance.UpdateRedPotsNode();
        chatPanelBtn.transform.localScale = Vector3.zero;
        chatPanel.transform.localScale = Vector3.one;
        // Chooses the starting tab from what each list holds.
        CheckChatList();
    }

    /// <summary>
    /// Closes the window. The open button only comes back when player data exists and DataBoMaxNum
    /// is above 3.
    /// </summary>
    public void HideInterChatPanel()
    {
        if (NewMainPanel.instance == null)
        {
            chatPanelBtn.transform.localScale = Vector3.zero;
            chatPanel.transform.localScale = Vector3.zero;
            return;
        }

        if (DF.playerData != null)
        {
            if (DF.playerData.DataBoMaxNum > 3)
            {
                chatPanelBtn.transform.localScale = Vector3.one;
            }
            else
            {
                chatPanelBtn.transform.localScale = Vector3.zero;
            }
        }
        else
        {
            chatPanelBtn.transform.localScale = Vector3.zero;
        }
        chatPanel.transform.localScale = Vector3.zero;
    }

    /// <summary>
    /// Hides both button and window regardless of main-panel or player state.
    /// </summary>
    public void HideAll()
    {
        chatPanelBtn.transform.localScale = Vector3.zero;
        chatPanel.transform.localScale = Vector3.zero;
    }

    /// <summary>
    /// Writes the same text to the inner horn's "HornText" child and the outer horn's "Text" child,
    /// then clears both after 30 seconds. The callback also releases _isTipsShow so Update can show
    /// the next queued horn.
    /// </summary>
    void SetInterHorn(string tips)
    {
        interHorn.SetActive(true);
        interHorn.transform.Find("HornText").GetComponent<Text>().text = tips;
        outerHorn.SetActive(true);
        outerHorn.transform.Find("Text").GetComponent<Text>().text = tips;

        StartCoroutine(PlayDone(30, () =>
        {
            interHorn.SetActive(false);
            interHorn.transform.Find("HornText").GetComponent<Text>().text = string.Empty;
            outerHorn.SetActive(false);
            outerHorn.transform.Find("Text").GetComponent<Text>().text = string.Empty;
            _isTipsShow = false;
        }));
    }

    /// <summary>
    /// Waits the given seconds, then runs the callback if one was passed; SetInterHorn uses it.
    /// </summary>
    IEnumerator PlayDone(float seconds, Action callBack)
    {
        yield return new WaitForSeconds(seconds);
        if (callBack != null) callBack();
    }

    /// <summary>
    /// Shows a world text in the broadcast bar for 30 seconds, then hides the bar and lets Update
    /// show the next world text.
    /// </summary>
    void SetTips(string tips)
    {
        ShowBroadcastPanel(tips);
        StartCoroutine(PlayDone2(30, () =>
        {
            broadcastPanel.SetActive(false);
            _isWorldMsgShow = false;
        }));

    }

    /// <summary>
    /// Same wait-then-callback as PlayDone; SetTips uses it.
    /// </summary>
    IEnumerator PlayDone2(float seconds, Action callBack)
    {
        yield return new WaitForSeconds(seconds);
        if (callBack != null) callBack();
    }

    /// <summary>
    /// Only tab 0 shows the input, send, refresh and clear controls. Panels at other indices are
    /// hidden by scale zero, so their GameObjects stay active.
    /// </summary>
    void SetLabelsStatus(int type)
    {
        if (type == 0)
        {
            inputField.gameObject.SetActive(true);
            sendBtn.gameObject.SetActive(true);
            refreshBtn.gameObject.SetActive(true);
            clearBtn.gameObject.SetActive(true);
        }
        else
        {
            inputField.gameObject.SetActive(false);
            sendBtn.gameObject.SetActive(false);
            refreshBtn.gameObject.SetActive(false);
            clearBtn.gameObject.SetActive(false);
        }
        for (var i = 0; i < panels.Count; i++)
        {
            // The panels list and the label toggles share indices 0 to 3.
            panels[i].transform.localScale = i == type ? Vector3.one : Vector3.zero;
        }
    }

    void SetHornStatus(int type)
    {
        // 小喇叭类型
        curHornType = type + 1;
        // The selected horn button is fully opaque and the others are at 0.5 alpha; each horn
        // button needs a CanvasGroup.
        for (var i = 0; i < hornBtns.Count; i++)
        {
            hornBtns[i].GetComponent<CanvasGroup>().alpha = type == i ? 1f : 0.5f;
        }
    }

    /// <summary>
    /// Validates the input and consumes a horn item, then wraps the text and sends it, or sends a
    /// tower showcase. The four listed error codes each show a hint and return before the cooldown
    /// starts. Any other result shows hint 410 and falls through to the cooldown.
    /// </summary>
    async void OnSendMessage()
    {
        // Whitespace-only input is rejected before any item is looked up or used.
        if (inputField.text.Trim() == string.Empty)
        {
            GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(430));
            return;
        }
        #region 物品

        int itemId = 0;
        // Each horn type has a pair of item ids; the first is used when it is in the bag,
        // otherwise the second. Types 1 and 4 share the same pair.
        switch (curHornType)
        {
            case 1:
            case 4:
                itemId = DF.bpItemDataDic.ContainsKey(500076) ? 500076 : 500071;
                break;
            case 2:
                itemId = DF.bpItemDataDic.ContainsKey(500077) ? 500077 : 500072;
                break;
            case 3:
                itemId = DF.bpItemDataDic.ContainsKey(500078) ? 500078 : 500073;
                break;
        }
        // When the chosen id is not in the bag, a sound and hint play and nothing is sent. Pair 1
        // shows hint 401, pair 2 shows 402 and pair 3 shows 403.
        if (!DF.bpItemDataDic.ContainsKey(itemId))
        {
            switch (itemId)
            {
                case 500071:
                    AudioManager.Instance.PlayAudioEffect("提示_异常提示时_背包不足道具不足等");
                    GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(401));
                    break;
                case 500076:
                    AudioManager.Instance.PlayAudioEffect("提示_异常提示时_背包不足道具不足等");
                    GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(401));
                    break;
                case 500072:
                    AudioManager.Instance.PlayAudioEffect("提示_异常提示时_背包不足道具不足等");
                    GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(402));
                    break;
                case 500077:
                    AudioManager.Instance.PlayAudioEffect("提示_异常提示时_背包不足道具不足等");
                    GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(402));
                    break;
                case 500073:
                    AudioManager.Instance.PlayAudioEffect("提示_异常提示时_背包不足道具不足等");
                    GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(403));
                    break;
                case 500078:
                    AudioManager.Instance.PlayAudioEffect("提示_异常提示时_背包不足道具不足等");
                    GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(403));
                    break;
            }
            return;
        }
        // The item is used here, before the text is wrapped and before the send result is known.
        GameManager.Instance.UseIteam(itemId);
        #endregion
        // Lines are 30 characters if any CJK ideograph appears, else 54. The loop runs num + 1
        // times; each slice longer than the line length is cut and gets "\n". For example, 70
        // Latin characters become 54 characters, a newline, then 16. At exactly 108 characters the
        // third slice is empty, so the result ends without a newline.
        _singleLength = ContainChinese(inputField.text) ? 30 : 54;
        _length = inputField.text.Length;
        var num = _length / _singleLength;

        for (var i = 0; i <= num; i++)
        {
            _tmpStr.Add(inputField.text.Substring(i * _singleLength).Length > _singleLength ? inputField.text.Substring(i * _singleLength, _singleLength) + "\n" : inputField.text.Substring(i * _singleLength));
        }
        var message = _tmpStr.Aggregate(string.Empty, (current, item) => current + item);
        _tmpStr.Clear();

        // The input is cleared before awaiting the server, so the text is gone even if the send
        // fails.
        inputField.text = "";
        if (curHornType != 4)
        {
            // Only ordinary chat passes through WordDetection.Filter; the tower branch sends just
            // the id.
            var result = await NetManager.Instance.SendChatMessage(WordDetection.Filter(message), curHornType);

            switch (result)
            {
                case ErrorCode.ChatSystemCD:
                    GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(406));
                    return;

                case ErrorCode.ChatHornLimited:
                    GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(407));
                    return;

                case ErrorCode.ChatHighHornLimited:
                    GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(408));
                    return;

                case ErrorCode.ChatWorldHornLimited:
                    GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(409));
                    return;

                default:
                    GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(410));
                    break;
            }
        }
        else
        {
            var result = await NetManager.Instance.SendTowerShow(towerID, curHornType);

            switch (result)
            {
                case ErrorCode.ChatSystemCD:
                    GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(406));
                    return;

                case ErrorCode.ChatHornLimited:
                    GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(407));
                    return;

                case ErrorCode.ChatHighHornLimited:
                    GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(408));
                    return;

                case ErrorCode.ChatWorldHornLimited:
                    GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(409));
                    return;

                default:
                    GameManager.Instance.ShowHUD(Singleton<TextDataManger>.Instance.LocalLanguageDesc(410));
                    break;
            }
        }
        #region 按钮,尾灯tips

        // After a tower showcase the horn returns to the first button, so the next send is an
        // ordinary chat unless another tower is picked.
        if (curHornType > 3)
        {
            SetHornStatus(0);
        }

        // Cooldown: the send button stays disabled until the "ChatCD" timer of 12 fires. The timer
        // callback restores the label and stops the per-second label updates started below.
        sendBtn.interactable = false;
        TimerManager.Instance.AddTimer("ChatCD", 12, () =>
        {
            sendBtn.interactable = true;
            sendBtn.transform.Find("Text").GetComponent<Text>().text = "发送";
            CancelInvoke("ChatCdHandle");
        });
        // Updates the countdown label every second, starting one second after the send.
        InvokeRepeating("ChatCdHandle", 1f, 1f);

        #endregion
    }

    /// <summary>
    /// Shows the remaining cooldown rounded up, so 7.3 left reads "8S".
    /// </summary>
    void ChatCdHandle()
    {
        var leftSec = TimerManager.Instance.GetTimerLeft("ChatCD");
        sendBtn.transform.Find("Text").GetComponent<Text>().text = string.Format("{0}S", Math.Ceiling(leftSec));
    }

    private static bool ContainChinese(string input)
    {
        // True when any character falls in U+4E00 to U+9FBB.
        return Regex.IsMatch(input, @"[\u4e00-\u9fbb]");
    }

    /// <summary>
    /// Every incoming chat goes into the chat list. Types 1 to 4 also add a formatted line to the
    /// outer strip, and types 2 and 3 also queue the line for the horn or world display. The
    /// red-dot count is bumped for every message, whatever its type.
    /// </summary>
    void OnReceivedChatMessage(MessageResponse message)
    {
        InterMessageList.Enqueue(message);
        loopScrollRect.totalCount = InterMessageList.Count;
        // The view is resized and refilled, then refilled from its last cell so the newest entry
        // is visible.
        loopScrollRect.RefillCells();
        loopScrollRect.RefillCellsFromEnd();
        switch (message.Type)
        {
            case 1:
                var result1 = string.Format("{0} : {1}", "<color=#76EE00>" + message.Nickname + "</color>", message.Message);
                OuterMessageList.Enqueue(result1);
                break;

            case 2:
                lock (_highHornMessageQueue)
                {
                    // Types 2 and 3 share the "[VIP level_nickname]:text" format; type 2 feeds the
                    // horn queue and type 3 the world queue.
                    var result = string.Format("[VIP{0}_{1}]:{2}", message.VipLevel, message.Nickname, message.Message);
                    _highHornMessageQueue.Enqueue(result);
                    OuterMessageList.Enqueue(result);
                }
                break;

            case 3:
                var result2 = string.Format("[VIP{0}_{1}]:{2}", message.VipLevel, message.Nickname, message.Message);
                WorldMessageHandle(result2);
                OuterMessageList.Enqueue(result2);
                break;

            case 4:
                // Tower showcases show only the nickname and the tower name from GetSystemMessage,
                // not the message text.
                var result3 = message.Nickname + "：" + GetSystemMessage(message.TowerCase.Type);
                OuterMessageList.Enqueue(result3);
                break;
        }
        outerLoopScrollRect.totalCount = OuterMessageList.Count;
        outerLoopScrollRect.RefillCells();
        outerLoopScrollRect.RefillCellsFromEnd();
        RedPotManger.instance.AddMsgRedPots();
    }

    /// <summary>
    /// Broadcast types 1 to 3 go to both the system lists and the world queue without a header. All
    /// other types get the colored header and go only to the system lists. A type that matches no
    /// branch still posts the header with empty content.
    /// </summary>
    void OnBroadcast(BroadcastResponse response)
    {
        if (response.Type == 1 || response.Type == 2 || response.Type == 3)
        {
            var top = string.Empty;
            switch (response.Type)
            {
                case 1:
                    top = Singleton<TextDataManger>.Instance.LocalLanguageDesc(859) + "<color=#76EE00>" + response.Nickname + "</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(860) + "<color=#FFFC00>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(477) + "</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(861);
                    break;
                case 2:
                    top = Singleton<TextDataManger>.Instance.LocalLanguageDesc(859) + "<color=#76EE00>" + response.Nickname + "</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(862) + "<color=#FFFC00>" + response.Sub + "</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(21);
                    break;
                case 3:
                    top = Singleton<TextDataManger>.Instance.LocalLanguageDesc(859) + "<color=#76EE00>" + response.Nickname + "</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(863) + "<color=#FFFC00>" + response.Sub + "</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(865);
                    break;
            }
            SystemMessageHandle(top);
            WorldMessageHandle(top);
            return;
        }

        var head = "<color=#FFB90F>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(493) + "：</color>";
        var content = string.Empty;
        if (response.Type == 4)
        {
            // The value from ZendaNix.Utils.GetR(0, 1) picks the type 4 text. At or below 0.1 it
            // uses text 870, up to 0.95 it uses 871, and above that an "NB_" variant with 872.
            var rand = ZendaNix.Utils.GetR(0f, 1f);
            if (rand <= 0.1f)
            {
                content = Singleton<TextDataManger>.Instance.LocalLanguageDesc(859) + "<color=#76EE00>" + response.Nickname + "</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(860) + "<color=#FFFC00>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(476) + "</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(870);
            }
            else if (rand <= 0.95f)
            {
                content = Singleton<TextDataManger>.Instance.LocalLanguageDesc(859) + "<color=#76EE00>" + response.Nickname + "</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(860) + "<color=#FFFC00>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(476) + "</color>," + Singleton<TextDataManger>.Instance.LocalLanguageDesc(871);
            }
            else
            {
                content = "NB_<color=#76EE00>" + response.Nickname + "</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(860) + "<color=#FFFC00>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(476) + "</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(872);
            }
        }
        if (response.Type == 5)
        {
            content = Singleton<TextDataManger>.Instance.LocalLanguageDesc(859) + "<color=#76EE00>" + response.Nickname + "</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(862) + "<color=#FFFC00>" + response.Sub + "</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(21);
        }
        if (response.Type == 6)
        {

            content = Singleton<TextDataManger>.Instance.LocalLanguageDesc(859) + "<color=#76EE00>" + response.Nickname + "</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(863) + "<color=#FFFC00>" + response.Sub + "</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(865);
        }
        if (response.Type == 7)
        {
            // Type 7 is filtered by the player's own layer. From 210 up, every Sub is shown; lower
            // tiers show Sub only within a window around the layer. For example, at layer 60 (the
            // 50 tier) Sub must be between 15 and 68 inclusive; Sub 70 returns without posting
            // anything.
            if (DF.playerData.layer >= 210)
            {
                content = Singleton<TextDataManger>.Instance.LocalLanguageDesc(859) + "<color=#76EE00>" + response.Nickname + "</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(864) + "<color=#FFFC00>" + response.Sub + "</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(866);
            }
            else if (DF.playerData.layer >= 150)
            {
                if (response.Sub > DF.playerData.layer + 12 || response.Sub < (DF.playerData.layer - 100))
                {
                    return;
                }

                content = Singleton<TextDataManger>.Instance.LocalLanguageDesc(859) + "<color=#76EE00>" + response.Nickname + "</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(864) + "<color=#FFFC00>" + response.Sub + "</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(866);
            }
            else if (DF.playerData.layer >= 50)
            {
                if (response.Sub > DF.playerData.layer + 8 || response.Sub < (DF.playerData.layer - 45))
                {
                    return;
                }

                content = Singleton<TextDataManger>.Instance.LocalLanguageDesc(859) + "<color=#76EE00>" + response.Nickname + "</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(864) + "<color=#FFFC00>" + response.Sub + "</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(866);
            }
            else if (DF.playerData.layer >= 20)
            {
                if (response.Sub > DF.playerData.layer + 5 || response.Sub < (DF.playerData.layer - 18))
                {
                    return;
                }

                content = Singleton<TextDataManger>.Instance.LocalLanguageDesc(859) + "<color=#76EE00>" + response.Nickname + "</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(864) + "<color=#FFFC00>" + response.Sub + "</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(866);
            }
            else
            {
                // Below layer 20 the window is narrowest, from layer - 4 to layer + 1.
                if (response.Sub > DF.playerData.layer + 1 || response.Sub < (DF.playerData.layer - 4))
                {
                    return;
                }

                content = Singleton<TextDataManger>.Instance.LocalLanguageDesc(859) + "<color=#76EE00>" + response.Nickname + "</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(864) + "<color=#FFFC00>" + response.Sub + "</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(866);
            }
        }
        if (response.Type == 8)
        {
            content = Singleton<TextDataManger>.Instance.LocalLanguageDesc(859) + "<color=#76EE00>" + response.Nickname + "</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(867) + "<color=#FFFC00>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(868) + "</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(869);
        }
        if (response.Type == 9)
        {
            content = Singleton<TextDataManger>.Instance.LocalLanguageDesc(873) + "<color=#76EE00>" + response.Nickname + "</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(874) + "<color=#FFFC00>" + response.Sub + "</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(875);
        }
        if (response.Type == 10)
        {
            // Sub 1, 2 and 3 choose texts 29, 27 and 31, and any other Sub falls back to 25; type
            // 11 uses the same mapping.
            var tow = Singleton<TextDataManger>.Instance.LocalLanguageDesc(25);
            if (response.Sub == 1)
                tow = Singleton<TextDataManger>.Instance.LocalLanguageDesc(29);
            else if (response.Sub == 2)
                tow = Singleton<TextDataManger>.Instance.LocalLanguageDesc(27);
            else if (response.Sub == 3)
                tow = Singleton<TextDataManger>.Instance.LocalLanguageDesc(31);
            content = Singleton<TextDataManger>.Instance.LocalLanguageDesc(859) + "<color=#76EE00>" + response.Nickname + "</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(876) + " ; <color=#FFFC00>" + tow + "</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(877);
        }
        if (response.Type == 11)
        {
            var tow = Singleton<TextDataManger>.Instance.LocalLanguageDesc(25);
            if (response.Sub == 1)
                tow = Singleton<TextDataManger>.Instance.LocalLanguageDesc(29);
            else if (response.Sub == 2)
                tow = Singleton<TextDataManger>.Instance.LocalLanguageDesc(27);
            else if (response.Sub == 3)
                tow = Singleton<TextDataManger>.Instance.LocalLanguageDesc(31);
            content = Singleton<TextDataManger>.Instance.LocalLanguageDesc(859) + "<color=#76EE00>" + response.Nickname + "</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(878) + "<color=#FFFC00>" + tow + "</color>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(877);
        }

        SystemMessageHandle(head + content);
    }

    /// <summary>
    /// Adds one line to both the outer strip and the system tab, refilling each view from its end
    /// so the new line is visible.
    /// </summary>
    public void SystemMessageHandle(string message)
    {
        OuterMessageList.Enqueue(message);
        outerLoopScrollRect.totalCount = OuterMessageList.Count;
        outerLoopScrollRect.RefillCells();
        outerLoopScrollRect.RefillCellsFromEnd();

        SystemMessageList.Enqueue(message);
        systemLoopScrollRect.totalCount = SystemMessageList.Count;
        systemLoopScrollRect.RefillCells();
        systemLoopScrollRect.RefillCellsFromEnd();
    }

    /// <summary>
    /// Only queues the text; Update displays it when the broadcast bar is free.
    /// </summary>
    public void WorldMessageHandle(string message)
    {
        lock (_worldMessageQueue)
        {
            _worldMessageQueue.Enqueue(message);
        }
    }

    /// <summary>
    /// Opens the system tab only when it has entries and the chat list is empty, otherwise the chat
    /// tab. SetLabelsStatus is called directly because setting isOn to a value it already has does
    /// not fire the toggle's listener.
    /// </summary>
    private void CheckChatList()
    {
        if (SystemMessageList.Count > 0 && InterMessageList.Count == 0)
        {
            labelBtns[1].isOn = true;
            SetLabelsStatus(1);
        }
        else
        {
            labelBtns[0].isOn = true;
            SetLabelsStatus(0);
        }
    }

    /// <summary>
    /// Scratch state for OnSendMessage's line wrapping; _tmpStr is cleared after each message is
    /// joined.
    /// </summary>
    private int _length = 0;
    private int _singleLength = 0;
    private readonly List<string> _tmpStr = new List<string>();

    /// <summary>
    /// Builds the tower showcase text for tower types 0 to 3, each with its own color. Any other
    /// type returns an empty string, so the outer line is just the nickname and separator.
    /// </summary>
    private string GetSystemMessage(int towerType)
    {
        switch (towerType)
        {
            case 0:
                return Singleton<TextDataManger>.Instance.LocalLanguageDesc(879) + "<color=#2BE276>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(25) + "</color>。";
            case 1:
                return Singleton<TextDataManger>.Instance.LocalLanguageDesc(879) + "<color=#6167FC>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(29) + "</color>。";
            case 2:
                return Singleton<TextDataManger>.Instance.LocalLanguageDesc(879) + "<color=#F94F00>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(27) + "</color>。";
            case 3:
                return Singleton<TextDataManger>.Instance.LocalLanguageDesc(879) + "<color=#00CCCC>" + Singleton<TextDataManger>.Instance.LocalLanguageDesc(31) + "</color>。";
            default:
                return string.Empty;
        }
    }
}

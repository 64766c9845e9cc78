/*
 * An admin panel that lets an operator pick one of two server endpoints, connect through
 * NetManager, read the server version and see a rolling log in hudText. Start registers the
 * dropdown and every button and starts InvokeTimer once a second. InvokeTimer calls the
 * leaderboard handler at 20:59:58 and the trade save handler at 23:59:56 local time and refreshes
 * two countdown labels. Connect awaits a version call and reports the connection state 1.5 seconds
 * later through Invoke.
 */
using Grpc.Core;
using MagicOnion;
using System;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

public class SpecialGMTool : MonoBehaviour
{
    public Dropdown dropdown;

    public static string ip1 = "203.0.113.10", ip2 = "203.0.113.20";
    public static int port1 = 6666, port2 = 12345;
    /// <summary>
    /// Dropdown index 0 selects ip1/port1 and index 1 selects ip2/port2; the fields start on the
    /// first pair.
    /// </summary>
    private string _ipAddress = ip1;

    private int _port = port1;

    public Button connectBtn;

    public Button saveAllPlayersBtn;

    public Button saveAllTradesBtn;

    public Text hudText;

    public InputField versionInputField;

    public Button getVersionBtn;

    public Button setVersionBtn;


    public Button updateLeaderBoardBtn;

    public Text updateLeaderBoardText;

    public Text updateTradesText;


    public InputField yearInputField;

    public InputField monthInputField;

    public InputField dayInputField;

    public InputField hourInputField;

    public InputField minuteInputField;

    public InputField secondInputField;

    public InputField itemIdInputField;

    public InputField SaleNumInputField;

    public InputField oriPriceInputField;

    public InputField curPriceInputField;

    public InputField limitNumInputField;

    public Button addProductBtn;

    /// <summary>
    /// After 21 SetHudText calls the log is cleared and the count restarts.
    /// </summary>
    private const int _maxLength = 21;
    private int _curLength = 0;
    private void Start()
    {
        // This keeps the player running while it is unfocused, so the repeating timer below keeps
        // ticking.
        Application.runInBackground = true;
        dropdown.onValueChanged.AddListener(OnDropdownValueChanged);
        connectBtn.onClick.AddListener(Connect);
        saveAllPlayersBtn.onClick.AddListener(OnSaveAllPlayersBtnClick);
        saveAllTradesBtn.onClick.AddListener(OnSaveAllTradesBtnClick);
        getVersionBtn.onClick.AddListener(OnGetVersionBtnClick);
        setVersionBtn.onClick.AddListener(OnSetVersionBtnClick);
        updateLeaderBoardBtn.onClick.AddListener(OnUpdateLeaderBoardBtnClick);

        addProductBtn.onClick.AddListener(OnAddProductBtnClick);
        // The timer starts at once and repeats every second. Each trigger in InvokeTimer matches a
        // single exact second, so it fires only on a tick that lands within that second.
        InvokeRepeating("InvokeTimer", 0f, 1f);
    }

    #region MyRegion
    private void InvokeTimer()
    {
        #region 更新排行榜判定
        // DateTime.Now is read again for each field; together the checks match 20:59:58 local
        // time.
        if (DateTime.Now.Hour == 20)
        {
            if (DateTime.Now.Minute == 59)
            {
                if (DateTime.Now.Second == 58)
                {
                    OnUpdateLeaderBoardBtnClick();//自动更新排行榜信息
                }
            }
        }
        #endregion

        #region 更新拍卖行判定
        if (DateTime.Now.Hour == 23)
        {
            if (DateTime.Now.Minute == 59)
            {
                if (DateTime.Now.Second == 56)
                {
                    OnSaveAllTradesBtnClick(); //自动更新拍卖行信息
                }
            }
        }
        #endregion

        #region 更新倒计时显示

        //更新排行榜倒计时
        int leaderHour = 20 - DateTime.Now.Hour;
        // Each field is subtracted on its own with no borrowing, e.g. 14:30:45 gives 6 h 29 m 13
        // s; after the target time the hour turns negative, e.g. 21:10:30 gives -1 h 49 m 28 s.
        int leaderMinute = 59 - DateTime.Now.Minute;
        int leaderSecond = 58 - DateTime.Now.Second;
        updateLeaderBoardText.text = string.Format("距离双榜自动更新: {0}时 {1}分 {2}秒", leaderHour, leaderMinute, leaderSecond);

        //更新拍卖行倒计时
        int tradeHour = 23 - DateTime.Now.Hour;
        // Same per-field subtraction against 23:59:56, e.g. 14:30:45 gives 9 h 29 m 11 s.
        int tradeMinute = 59 - DateTime.Now.Minute;
        int tradeSecond = 56 - DateTime.Now.Second;
        updateTradesText.text = string.Format("距离交易行自动更新: {0}时 {1}分 {2}秒", tradeHour, tradeMinute, tradeSecond);
        #endregion
    }
    #endregion

    /// <summary>
    ///  修改服务器地址
    /// </summary>
    /// <param name="index"></param>
    private void OnDropdownValueChanged(int index)
    {
        Debug.Log(index);
        // Any index other than 1 falls back to the first endpoint; the choice takes effect on the
        // next Connect.
        switch (index)
        {
            case 0:
                _ipAddress = ip1;
                _port = port1;
                break;
            case 1:
                _ipAddress = ip2;
                _port = port2;
                break;
            default:
                _ipAddress = ip1;
                _port = port1;
                break;
        }
    }

    /// <summary>
    /// 点击连接按钮
    /// </summary>
    private async void Connect()
    {
        Debug.Log(string.Format("服务器地址：{0}, 端口号:{1}", _ipAddress, _port));
        // The version call is awaited right after Connect, and the Invoke 1.5 s later logs
        // NetManager.IsConnected. If GetVersion throws, the exception leaves this async void
        // method and the delayed report is never scheduled.
        NetManager.Instance.Connect(_ipAddress, _port, ChannelCredentials.Insecure);
        //获取服务器版本号
        int serviceVersion = await NetManager.Instance.GatewayService.GetVersion();
        SetHudText(string.Format("当前的游戏版本号：{0}", serviceVersion));
        Invoke("InvokeConnect", 1.5f);
    }
    private void InvokeConnect()
    {
        SetHudText(NetManager.Instance.IsConnected ? "连接服务器成功" : "连接服务器失败");
    }

    /// <summary>
    /// Appends one line and counts it; on the 21st call the whole text, that line included, is
    /// cleared at once, so at most 20 lines stay visible between calls.
    /// </summary>
    private void SetHudText(string text)
    {
        _curLength++;

        hudText.text = hudText.text + text + "\n";

        if (!(_curLength >= _maxLength))
        {
            return;
        }

        _curLength = 0;
        hudText.text = string.Empty;
    }

    /// <summary>
    /// 点击保存所有玩家数据按钮
    /// </summary>
    private static async void OnSaveAllPlayersBtnClick()
    {
        // Task.Yield runs the rest on a later frame through Unity's synchronization context, so
        // the log comes after the click handler returns.
        await Task.Yield();
        Debug.Log("开始保存全部玩家数据"); 
    }


    /// <summary>
    /// 点击保存所有交易行数据按钮
    /// </summary>
    private static async void OnSaveAllTradesBtnClick()
    {
        await Task.Yield();
        Debug.Log("开始保存全部交易行数据");
    }

    /// <summary>
    /// 点击获取服务器版本号
    /// </summary>
    private async void OnGetVersionBtnClick()
    {
        int version = await NetManager.Instance.GatewayService.GetVersion();
        // The fetched version is written into versionInputField, the same field
        // OnSetVersionBtnClick reads.
        versionInputField.text = version.ToString();
        Debug.Log(string.Format("当前游戏的版本号 : {0}", version));
        SetHudText(string.Format("当前游戏的版本号 : {0}", version));
    }
    /// <summary>
    /// 点击设置服务器版本号
    /// </summary>
    private async void OnSetVersionBtnClick()
    {
        await Task.Yield();
        string text = versionInputField.text;
        // Null or empty input returns early.
        if (string.IsNullOrEmpty(text))
        {
            return;
        }
    }

    private async void OnUpdateLeaderBoardBtnClick()
    {

        await Task.Yield();
    }

    private async void OnAddProductBtnClick()
    {
        await Task.Yield();

        #region 数据非空处理
        // int.Parse throws on empty or non-numeric fields, and the DateTime constructor throws on
        // invalid values such as month 13; in this async void handler the exception leaves the
        // method and the remaining lines are skipped.
        int year = int.Parse(yearInputField.text);
        int month = int.Parse(monthInputField.text);
        int day = int.Parse(dayInputField.text);
        int hour = int.Parse(hourInputField.text);
        int minute = int.Parse(minuteInputField.text);
        int second = int.Parse(secondInputField.text);
        DateTime time = new DateTime(year, month, day, hour, minute, second);
        int itemID = int.Parse(itemIdInputField.text);
        int Num = int.Parse(SaleNumInputField.text);
        int oriPrice = int.Parse(oriPriceInputField.text);
        int curPrice = int.Parse(curPriceInputField.text);
        int limitNum = int.Parse(limitNumInputField.text);
        #endregion
    }
}

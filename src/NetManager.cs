/*
 * Owns a gRPC channel, a StreamingHub connection to IGameHub over it, and the unary gateway and
 * game service clients, and receives the hub's server pushes itself. Connect(host, port,
 * credentials) must run first: it creates the channel, the hub and the gateway client, and starts
 * a background watch for disconnection. The parameterless Connect then builds the game service on
 * that same channel. Login marks the player as joined, which the send methods require, and a drop
 * started by Disconnect makes the watcher reconnect the hub after two seconds.
 */
using System.Threading.Tasks;
using Grpc.Core;
using MagicOnion;
using MagicOnion.Client;
using UnityEngine;
using System;
using DefendStar.Shared;

public class NetManager : MonoBehaviour, IGameHubReceiver
{
    /// <summary>
    /// These subscribers are optional. The receiver callbacks check for null before invoking them,
    /// so leaving them unset is allowed.
    /// </summary>
    public OnReceivedMessageHandler onReceivedChatMessage;
    public OnReceivedBroadcastHandler onReceivedBroadcastHandler;
    public delegate void OnReceivedBroadcastHandler(BroadcastResponse message);
    public delegate void OnReceivedMessageHandler(MessageResponse message);
    
    private Channel _channel;
    private IGameHub _streamingClient;
    /// <summary>
    /// Login sets this before the server answers. While it is false, Leave and the four send
    /// methods do nothing or return -6.
    /// </summary>
    private bool _isJoin = false;
    /// <summary>
    /// Tells the disconnect watcher whether the drop came from Disconnect, in which case it
    /// reconnects; ReconnectServer clears it again.
    /// </summary>
    private bool _isSelfDisConnected = false;

    public IGameService GameService;
    public IGatewayService GatewayService;
    


    /// <summary>
    /// Assigned in Awake, so it points at the most recently awakened instance.
    /// </summary>
    public static NetManager Instance { get; private set; }

    public bool IsConnected
    {
        get { return _channel != null && _channel.State == ChannelState.Ready; }
    }

    public void Connect(string host, int port, ChannelCredentials credentials)
    {
        // A call while the channel is Ready is ignored, so the existing hub and gateway client are
        // kept.
        if (IsConnected)
            return;
        Debug.Log($"Connect -> IP:{host}, Port:{port}");
        _channel = new Channel(
            host, port, credentials
        );
        _streamingClient = StreamingHubClient.Connect<IGameHub, IGameHubReceiver>(_channel, this);
        // This call is not awaited. RegisterDisconnectEvent returns at its first await, so Connect
        // continues while the watch runs.
        RegisterDisconnectEvent(_streamingClient);
        GatewayService = MagicOnionClient.Create<IGatewayService>(_channel);
    
    }

    /// <summary>
    /// Needs the channel from the other Connect overload and a player ID already in DF.playerData.
    /// Every GameService call carries that ID as a Username header and goes through
    /// ExceptionFilter.
    /// </summary>
    public void Connect()
    {
        Metadata option = new Metadata();
        
        option.Add(new Metadata.Entry("Username", DF.playerData.UserID));
        
        GameService = MagicOnionClient.Create<IGameService>(_channel,new IClientFilter[]
        {
            new ExceptionFilter()
        }).WithHeaders(option);

    }

    public async Task<LoginResponse> Login(string name,string sdkflag)
    {
        // Set before the await, so sends issued while login is still in flight are already let
        // through.
        _isJoin = true;
   
        return await _streamingClient.LoginAsync(name,sdkflag);
    }
    
    public async Task<TradeData[]> TradingBank(int index)
    {
        return await _streamingClient.TradingBank(index);
    }
    
    public async Task DisconnectAsync()
    {
        // Without a ready channel nothing is disposed, but the application still quits. With one,
        // the hub is disposed before the channel is shut down.
        if (!IsConnected)
        {
            Application.Quit();
            return;
        }
        // dispose
        if (_streamingClient != null)
            await _streamingClient.DisposeAsync();

        await _channel.ShutdownAsync();
        Application.Quit();
    }

    private void Awake()
    {
        Instance = this;
   
    }
    
    private void Start()
    {
        _isJoin = false;
        // The asset's text is split on the '|' character and the pieces are handed to
        // WordDetection.Init. If the asset is missing, that step is skipped.
        TextAsset textAsset = Resources.Load("MinGanCi", typeof(TextAsset)) as TextAsset;
        if (textAsset==null)
        {
            return;
        }
        string[] str = textAsset.text.Split("|"[0]);
        WordDetection.Init(str);
    }
    
    private async  void OnDestroy()
    {
        if(!IsConnected)
            return;
        // Only a connected manager disconnects on destroy. DisconnectAsync already calls
        // Application.Quit, so quitting is requested twice here.
        await DisconnectAsync();
        Application.Quit();
    }

    /// <summary>
    /// Declared async void so callers fire it and move on. The finally block runs whether the wait
    /// ends normally or throws, and it flags UIManager so its disconnect panel opens on its next
    /// Update.
    /// </summary>
    private async  void RegisterDisconnectEvent(IGameHub streamingClient)
    {
        try
        {
            // ReSharper disable once MethodSupportsCancellation
            await streamingClient.WaitForDisconnect();
        }
        finally
        {
            UIManager.Instance.SetDisconnectedState();
            Debug.Log("disconnected server.");
            // Only a drop started by Disconnect is retried; any other drop just shows the panel.
            if (_isSelfDisConnected)
            {
                await Task.Delay(2000);//等待2秒尝试连接
                ReconnectServer();
            }
        }
    }
    
    /// <summary>
    /// 退出游戏主动调用
    /// </summary>
    public async void Disconnect()
    {
        _isSelfDisConnected = true;
        if (_isJoin)
        {
            // Leave is async void and is not awaited, so DisposeAsync may begin before LeaveAsync
            // finishes.
            Leave();
        }
        await _streamingClient.DisposeAsync();
    }

    /// <summary>
    /// 重连服务器
    /// </summary>
    private void ReconnectServer()
    {
        // Reuses the existing channel and starts a fresh watcher for the new hub, so a later drop
        // is caught again.
        _streamingClient = StreamingHubClient.Connect<IGameHub, IGameHubReceiver>(_channel, this);
        RegisterDisconnectEvent(_streamingClient);
        Debug.Log("Reconnected server.");
        _isSelfDisConnected = false;
    }

    private async void Leave()
    {
        if(!_isJoin)
            return;
        await _streamingClient.LeaveAsync();
        // Cleared only after LeaveAsync completes.
        _isJoin = false;
    }
    
    public async Task<int> SendChatMessage(string msg, int type)
    {
        if (!_isJoin)
        {
            // Callers get -6 when no login has happened; otherwise the hub's reply value is
            // returned.
            return -6;
        }
        return await _streamingClient.SendMessageAsync(msg,type);
    }

    public async Task<int> SendTowerShow(long trid, int type)
    {
        if (!_isJoin)
        {
            return -6;
        }
        return await _streamingClient.SendMessageShowTr(type,trid);
    }

    public async void SendBroadcast(int type,int diamond = 0)
    {
        if (!_isJoin)
        {
            return;
        }
        await _streamingClient.SendBroadcast(type, diamond);
    }
    
    public async void SendMessageExceptSelfAsync(string chatMessage)
    {
        if (!_isJoin)
        {
            return;
        }
        await _streamingClient.SendMessageExceptSelfAsync(chatMessage);
    }

    #region IGameHubReceiver(ignore)

    public void OnJoin(string userName)
    {
        Debug.Log("\n<color=grey>" + userName + " entered the room.</color>");
    }

    public void OnLeave(string userName)
    {
        Debug.Log("\n<color=grey>" + userName + " left the room.</color>");
    }

    public void OnSendMessage(MessageResponse  messageResponse)
    {
        if (onReceivedChatMessage != null)
            onReceivedChatMessage(messageResponse);

        Debug.Log("\n" + messageResponse.Nickname + "：" + messageResponse.Message);
    }

    public void OnBroadcast(BroadcastResponse response)
    {
        if (onReceivedBroadcastHandler != null)
            onReceivedBroadcastHandler(response);
    }

    public void OnLogin(string message)
    {
        // Opens the account panel first, then shows the server's text as a HUD message.
        UIManager.Instance.OpenUI(EnumUIType.AccountOutPanel);
        GameManager.Instance.ShowHUD(message);
        
    }
    
    /// <summary>
    /// 抢拍推送
    /// </summary>
    /// <param name="type"></param>
    /// <param name="nickname"></param>
    public void OnBroadcastPrice(int type,int itemId,string nickname)
    {
        // Type 1 selects the first wording and every other value selects the second. Both texts go
        // to the log and to the system and world chat.
        if (type == 1)
        {
            string tip = $"{nickname} 购买了 {GameData.GetIteamName(itemId)} ，导致该物品价格直达熔点...";
            Debug.LogWarning(tip);
            ChatPanel.Instance.SystemMessageHandle(tip);
            ChatPanel.Instance.WorldMessageHandle(tip);
        }
        else
        {
            string tip = $"{nickname} 购买了 {GameData.GetIteamName(itemId)} ，导致该物品价格直达冰点...";
            Debug.LogWarning(tip);
            ChatPanel.Instance.SystemMessageHandle(tip);
            ChatPanel.Instance.WorldMessageHandle(tip);
        }
    }
    
    #endregion
}

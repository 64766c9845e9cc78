/*
 * Sends admin commands to a game server over gRPC through a MagicOnion client for
 * DefendStar.Shared.IGmService. Start opens the channel to IP and 端口 and builds the client, so
 * every other method must run after Start. Each public method logs a start message, awaits one
 * remote call and logs the value it returns. They are async void, so callers such as UI buttons
 * cannot await them.
 */
using MagicOnion.Client;
using UnityEngine;

public class GM : MonoBehaviour
{
    public static string IP = "203.0.113.10";
    public static int 端口 = 6608;
    private Grpc.Core.Channel channel;
    private DefendStar.Shared.IGmService client;

    void Start() {
        // The channel reads the static IP and 端口 at this point, so changes to them only take
        // effect if made before Start.
        channel = new Grpc.Core.Channel(IP, 端口, Grpc.Core.ChannelCredentials.Insecure);
        client = MagicOnion.Client.MagicOnionClient.Create<DefendStar.Shared.IGmService>(channel);
    }

    /// <summary>
    /// 后台保存玩家数据
    /// </summary>
    public async void SaveAllPlayers()
    {
        Debug.Log("服务器开始保存所有玩家数据");
        var user = await client.SaveAllPlayers();
        Debug.Log($"SaveAllPlayers : {user}");
    }
    /// <summary>
    /// 后台保存交易行
    /// </summary>
    public async void SaveAllTrades() {
        Debug.Log("服务器开始保存所有交易行数据");
        var user = await client.SaveAllTrades();
        Debug.Log($"SaveAllTrades : {user}");
    }
    /// <summary>
    /// 服务器端保存数据
    /// </summary>
    public async void SaveServerData() {
        Debug.Log("服务器开始保存开奖数据");
        var user = await client.SaveServerData();
        Debug.Log($"SaveServerData : {user}");
    }

    /// <summary>
    /// 查看全民消耗值
    /// </summary>
    public async void GetNationalConsumptionValue() {
        Debug.Log("查看全民消耗值");
        var value = await client.GetNationalConsumptionValue();
        Debug.Log($"全民消耗值: {value}");
    }

    /// <summary>
    /// open kouling
    /// </summary>
    public async void OpenRedemptionCode() {
        Debug.Log("打开激活码功能");
        // SetRedemptionCode takes a fixed string key and a flag: true switches the feature on, and
        // CloseRedemptionCode sends false with the same key.
        var boolValue = await client.SetRedemptionCode("LeCheniOS", true);
        Debug.Log($"激活码: {boolValue}");
    }
    /// <summary>
    /// close kouling
    /// </summary>
    public async void CloseRedemptionCode() {
        Debug.Log("关闭激活码功能");
        var boolValue = await client.SetRedemptionCode("LeCheniOS", false);
        Debug.Log($"激活码: {boolValue}");
    }
}

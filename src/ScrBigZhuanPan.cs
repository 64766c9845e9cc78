using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 心魔之路 big wheel: holds the score pool the piano tiles (ScrTu) bet from, the stake per tap and
/// the tiles themselves. GoBtn sends the tiles' bets, runs the light over the tiles and stops where
/// the server says; the way out converts the score (MB 心魔之路特殊兑换退出).
/// </summary>
public class ScrBigZhuanPan : MonoBehaviour
{
    public static ScrBigZhuanPan Instance;

    public int 倍增倍数 = 1; // 每次压住的数量
    public bool 是否是继续游戏_有继承压住;
    public List<ScrTu> yaZhuList = new List<ScrTu>();
    public int 总分池; // 可压住的总成绩
    public int 得分池; // 上一轮赢得的成绩
    public Button GoBtn;
    public Button backBtn;
    public Text 总分池Text;
    public Text 得分池Text;

    void Awake()
    {
        Instance = this;
        总分池 = DF.playerData.TotalScore;
    }

    void Start()
    {
        GoBtn.interactable = false; // a tile's bet enables it
        GoBtn.onClick.AddListener(Go);
        backBtn.onClick.AddListener(delegate ()
        {
            GameManager.Instance.OpenMessageBox("离开心魔之路, 总分兑换为魔石?", 80, 1, "心魔之路特殊兑换退出");
        });
    }

    void Update()
    {
        总分池Text.text = "" + 总分池;
        得分池Text.text = "" + 得分池;
    }

    /// <summary>True when the pool can take the change (a bet is a negative change).</summary>
    public bool 总分池Bool(int c变化)
    {
        return 总分池 + c变化 >= 0;
    }

    public void 总分池操作(int c变化)
    {
        总分池 += c变化;
    }

    /// <summary>A new round: the last round's win goes into the pool.</summary>
    public void 初始化所有模拟的变量()
    {
        总分池 += 得分池;
        得分池 = 0;
    }

    /// <summary>Sends the bets by tile index; a continued game sends the kept ones again.</summary>
    async void Go()
    {
        开关按钮(false);
        var bets = new int[yaZhuList.Count];
        foreach (var tu in yaZhuList)
        {
            bets[tu.index] = tu.当前住数;
        }
        var result = await NetManager.Instance.GameService.TurntableBet(bets);
        if (result.Result < 0)
        {
            GameManager.Instance.ShowHUD("总分不足");
            开关按钮(true);
            return;
        }
        // The server's score after the bet already holds the last win and a continued game's bets.
        总分池 = result.TotalScore;
        得分池 = 0;
        DF.playerData.TotalScore = result.TotalScore;
        StartCoroutine(转动(result.SelectIdList));
    }

    /// <summary>The light runs at least a lap to each stop, where it stays; the stopped tiles pay bet times value.</summary>
    IEnumerator 转动(List<int> stops)
    {
        foreach (var tu in yaZhuList)
        {
            tu.强制不消失选中阀 = false;
            tu.开关自己的选中(false, 0, -1, 0);
        }
        int at = 0, win = 0;
        foreach (var id in stops)
        {
            for (int i = 0; i < yaZhuList.Count || yaZhuList[at].index != id; i++)
            {
                if (!yaZhuList[at].强制不消失选中阀)
                {
                    yaZhuList[at].开关自己的选中(false, 0, -1, 0);
                }
                at = (at + 1) % yaZhuList.Count;
                yaZhuList[at].开关自己的选中(true, 0, yaZhuList[at].压住时的ID, 1);
                yield return new WaitForSeconds(0.05f);
            }
            var stop = yaZhuList[at];
            stop.开关自己的选中(true, 101, stop.压住时的ID, 1);
            win += stop.当前住数 * int.Parse(stop.jiaZhiText.text);
        }
        结算(win);
    }

    /// <summary>The round's win is reported; the next bet moves it into the pool.</summary>
    async void 结算(int win)
    {
        得分池 = win;
        if (win > 0 && await NetManager.Instance.GameService.TurntableResult(win))
        {
            DF.playerData.TotalScore += win;
        }
        是否是继续游戏_有继承压住 = true;
        开关按钮(true);
    }

    void 开关按钮(bool on)
    {
        GoBtn.interactable = on;
        backBtn.interactable = on;
        foreach (var tu in yaZhuList)
        {
            tu.JiazhuBtn.interactable = on;
        }
    }
}

using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 心魔之路 big wheel: holds the score pool the piano tiles (ScrTu) bet from, the stake per tap and
/// the tiles themselves.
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

    void Awake()
    {
        Instance = this;
        总分池 = DF.playerData.TotalScore;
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
}

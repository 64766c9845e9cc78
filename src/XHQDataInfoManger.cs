using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Green-circle run data: the game speed that panels restore to Time.timeScale when they close,
/// auto-pick of drops, the gold display and the player's ranking row.
/// </summary>
public class XHQDataInfoManger : MonoBehaviour
{
    public static XHQDataInfoManger Instance;

    public int _xXum = 1; // 游戏倍速
    public bool isAutoGet; // 自动拾取掉落
    public Text goldText;
    public XHQRankInfo myRankInfo = new XHQRankInfo();

    void Awake()
    {
        Instance = this;
    }

    public void 刷新全局金币()
    {
        goldText.text = ZendaNix.Utils.将数字转化kmb进(DF.goldXhq);
    }

    public void ModXHQRankInfo(XHQRankInfotype type, int value)
    {
        if (type == XHQRankInfotype.People) myRankInfo.peopleNum = value;
    }
}

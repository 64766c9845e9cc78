/*
 * Lists unit stats as rows. On Start it fetches a BossInfo list for the player's layer, and
 * UpdateBossData replaces infoNode's children with one bossInfo prefab instance per entry.
 */
using LORRADEX;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BossListPanel : MonoBehaviour
{
    #region parameter
    public GameObject bossInfo;
    public Transform infoNode;
    public static BossListPanel Instance;
    #endregion

    #region Unity Event Function
    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        UpdateBossData(LORRADEXTools.计算兵的属性(DF.playerData.layer));

    }
    public void UpdateBossData(List<BossInfo> infos) {
        for (int i = 0; i < infoNode.childCount; i++)
        {
            // Destroy takes effect at frame end, so childCount stays fixed while this loop runs.
            Destroy(infoNode.GetChild(i).gameObject);
        }
        for (int i = 0; i < infos.Count; i++)
        {
            GameObject item = Instantiate(bossInfo, infoNode.position, Quaternion.identity);
            item.transform.SetParent(infoNode);
            // The scale is forced to 1 after SetParent so that the parent's scale does not shrink
            // or stretch the row.
            item.transform.localScale = new Vector3(1,1,1);
            item.GetComponent<BossInfoGroup>().UpdateBossInfoData(infos[i]);
        }
    }
    #endregion
}

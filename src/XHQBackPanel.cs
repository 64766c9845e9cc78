/*
 * On start, stops the "goldenBtn" and "skillBtn" timers and removes the per-wave cooldown timer
 * entry, logging whether that removal succeeded. It then wires the back button to return to the
 * game scene.
 */
using ZendaNix;
using UnityEngine;
using UnityEngine.UI;

public class XHQBackPanel : MonoBehaviour
{
    public Button backBtn;
    // Start is called before the first frame update
    void Start()
    {
        TimerManager.Instance.Destroy("goldenBtn");
        TimerManager.Instance.Destroy("skillBtn");
        var bqmb = ZendaNix.Utils.RemoveTimeDicByKey("每一波敌人的CD");
        if (bqmb)
        {
            Debug.Log($"移除计时器 : {bqmb} ");
        }
        else
        {
            Debug.Log($"移除计时器 : {bqmb} ");
        }
        backBtn.onClick.AddListener(() =>
        {
            // Returns to the game scene with false as the argument.
            GameManager.Instance.BackGameScence(false);
        });
    }
  
}

/*
 * Shows the value at slot index of DF.DataTrAttValue as formatted text, and moves itself to local
 * positions with DOTween.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class HarmSample : MonoBehaviour
{
    public int index;
    public long harm;
    public Text num;


    void Awake()
    {
        // index must already be set when Awake runs.
        ChangeNum();
    }

   
    void Update()
    {
        
    }

    public void ChangeNum()
    {
        harm = DF.DataTrAttValue[index];
        num.text = ZendaNix.Utils.将数字转化kmb进(harm);
    }

    public void MoveToPos(Vector3 target, float time)
    {
        // Stops any move still running so it cannot fight the new one. A time of zero or less
        // snaps straight to the target.
        this.transform.DOKill();
        if (time <= 0)
        {
            this.transform.localPosition = target;
            return;
        }
        this.transform.DOLocalMove(target, time);
    }
}

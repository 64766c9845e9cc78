/*
 * Shows an online-player count that eases toward a target. SetOnLine sets serverNum. When that
 * differs from the displayed clientNum, Update starts ChangeOnLine, which moves the number in six
 * steps with random pauses and then snaps to the target. isProcess stops a second coroutine from
 * starting while one runs.
 */
using System.Collections;
using ZendaNix;
using UnityEngine;
using UnityEngine.UI;

public class OnLineUI : MonoBehaviour
{

   

    public Text onLineText;

    public int clientNum;
    public int serverNum;
    
    public bool isProcess;

    public void Start()
    {
        if (onLineText == null)
        {
            Debug.LogError("onLineText component can not be null.");
            return;
        }
        // With no count yet, a value from Utils.Range(1, 66) seeds DF.totalNetPlayerNum and both
        // counters.
        if (DF.totalNetPlayerNum <= 0)
        {
            DF.totalNetPlayerNum = Utils.Range(1, 66);
            clientNum = DF.totalNetPlayerNum;
            serverNum = DF.totalNetPlayerNum;
        }
        UpdateText(DF.totalNetPlayerNum);
    }



    private void Update()
    {
        if (serverNum == clientNum) return;
        if (isProcess) return;

        StartCoroutine(ChangeOnLine());
    }

    public void SetOnLine( int onLineClientsCount)
    {

        serverNum = onLineClientsCount;
    }

    

    IEnumerator ChangeOnLine()
    {
        if (serverNum == clientNum) yield break;

        isProcess = true;
        for (int i = 0; i < 6; i++)
        {
            // The step is recomputed from the remaining gap using integer division. Going from 10
            // toward 40 shows 15, 19, 22, 25, 27, 29, then 40 from the final update. Gaps under 6
            // give steps of 0.
            int tmp = (serverNum - clientNum) / 6;
            if (serverNum > clientNum)
                clientNum += System.Math.Abs(tmp);
            else
                clientNum -= System.Math.Abs(tmp);



            UpdateText(clientNum);
            float timer = Utils.GetRandomFloatValue(0f, 1f);
            yield return new WaitForSeconds(timer);
        }
        UpdateText(serverNum);

        StopCoroutine(ChangeOnLine());

        clientNum = serverNum;

        isProcess = false;
    }

    public void UpdateText(int num)
    {
        // Counts of zero or below are shown as 1.
        if (num <= 0) num = 1;
        onLineText.text = Singleton<TextDataManger>.Instance.LocalLanguageDesc(165) + "=" + num;
    }
}

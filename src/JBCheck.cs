/*
 * Keeps the last 100 pointer-down screen positions. After each new one, if any exact position
 * appears ten or more times among them, it opens a message box and returns to the start panel.
 */
using UnityEngine;
using System.Collections.Generic;
using DefendStar.Shared;

public class JBCheck : MonoBehaviour
{
    /// <summary>
    /// A sliding window of recent press positions, oldest first.
    /// </summary>
    private List<Vector3> positions = new List<Vector3>();

    void Start()
    {
        positions.Clear();
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1))
        {
            this.AddSample(Input.mousePosition);
        }

        // On mobile a sample is taken when a touch begins, unless the tap was already sampled above.
        if (Application.isMobilePlatform && !Input.GetMouseButtonDown(0) && Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
        {
            this.AddSample(Input.GetTouch(0).position);
        }
    }

    public void AddSample(Vector3 vector3)
    {
        // Once the list is full, the oldest sample is dropped before the new one is added, so the
        // count stays at 100.
        if (positions.Count >= 100)
        {
            positions.RemoveAt(0);
            positions.Add(vector3);
        }
        else
        {
            positions.Add(vector3);
        }
        if (CheckList(positions)==false)
        {
            GameManager.Instance.OpenMessageBox(TextDataManger.Instance.LocalLanguageDesc(882),80,1,"普通弹窗");
            GameManager.Instance.BackStartPanel();
        }
    }

    /// <summary>
    /// Counts exact Vector3 matches. For example, a tenth press on the same pixel within the window
    /// makes this return false, while presses one pixel apart are counted separately.
    /// </summary>
    public bool CheckList(List<Vector3> List)
    {
        Dictionary<Vector3, int> dic = new Dictionary<Vector3, int>();
        foreach (var item in List)
        {
            if (dic.ContainsKey(item))
            {
                dic[item] += 1;
            }
            else
            {
                dic.Add(item, 1);
            }
        }

        foreach (var item in dic)
        {
            if (item.Value >= 10)
            {
                return false;//如果返回此值则违规
            }
        }
        return true;
    }
}

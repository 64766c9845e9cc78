/*
 * Displays one VIP privilege line in its Text; VipPanel calls it once per row.
 */
using UnityEngine;
using UnityEngine.UI;

public class VipSampleInfo : MonoBehaviour
{
    public Text info;
    public void UpdateInfo(string str)
    {
        info.text = str;
    }
    
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Green-circle map: the node the built towers hang under and the list of towers built.
/// </summary>
public class XHQManage : MonoBehaviour
{
    public static XHQManage Instance;

    public Transform Tr__;
    public List<XHQTower> towers = new List<XHQTower>();

    void Awake()
    {
        Instance = this;
    }
}

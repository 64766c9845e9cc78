/*
 * Serializable record of a network entry: its type, numeric name and versions, and its address and
 * port.
 */
using LitJson;
using System;
using UnityEngine;
using MongoDB.Bson;

[Serializable]
public class NetInfo
{
    public NetType type;

    public int name;
    public int versions;
    public string ip;
    public int port;
    public bool 是否联网操作;
}

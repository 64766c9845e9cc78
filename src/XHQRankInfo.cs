/*
 * Holds one rank entry's name, coin count and people count alongside the two commented fields,
 * with no behaviour.
 */
using LORRADEX;
using DG.Tweening;
using DefendStar.Shared;
using Grpc.Core;
using MagicOnion;
using MagicOnion.Client;
using MongoDB.Bson.Serialization.Conventions;
using ZendaNix;
using UnityEngine;
using UnityEngine.UI;
public class XHQRankInfo
{
    public string name;
    public long coinNum;
    public int peopleNum;
    // 形象ID
    public int IntNum;
    // 击杀怪物数量
    public int enemyNum;
}

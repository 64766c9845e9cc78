using UnityEngine;

/// <summary>
/// An enemy of the green-circle mode: its move speed, which the ice skill slows once
/// (GameData.挂载各种技能buff给小兵_Xhq).
/// </summary>
public class XHQEnemy : MonoBehaviour
{
    public float MoveSp;
    public bool 是否被寒冰过;
}

using LORRADEX;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// A tower built on the green-circle map: its type (0 太阳 1 魔法 2 弓箭 3 大炮), build order and
/// data; a click shows it in the properties panel.
/// </summary>
public class XHQTower : MonoBehaviour, IPointerClickHandler
{
    public int TrType;
    public int trOder;
    public PlayerDataXhq data = new PlayerDataXhq();

    public void OnPointerClick(PointerEventData eventData)
    {
        PropertiesPanele.Instance.ShowTower(this);
    }
}

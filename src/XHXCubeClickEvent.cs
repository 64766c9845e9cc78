using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// A build spot on the green-circle map: a click on a free spot pauses the game and opens the
/// build panel (TownerSelectBuildPanel) for it; the panel previews the chosen tower here and
/// marks the spot taken once a tower is built.
/// </summary>
public class XHXCubeClickEvent : MonoBehaviour, IPointerClickHandler
{
    public bool 已建造;
    public GameObject 太阳塔预览, 魔法塔预览, 弓箭塔预览, 大炮塔预览; // previews of each tower type on this spot

    public void OnPointerClick(PointerEventData eventData)
    {
        if (已建造) return;
        Time.timeScale = 0;
        TownerSelectBuildPanel.Instance.GetMapInfo(transform.position, this);
        TownerSelectBuildPanel.Instance.PanelShowToggle(true);
        TownerSelectBuildPanel.Instance.ChangeTransform();
    }

    public void ChangeState(bool built)
    {
        已建造 = built;
    }

    public void ChoseChange(TowerType type)
    {
        太阳塔预览.SetActive(type == TowerType.太阳塔);
        魔法塔预览.SetActive(type == TowerType.魔法塔);
        弓箭塔预览.SetActive(type == TowerType.弓箭塔);
        大炮塔预览.SetActive(type == TowerType.大炮塔);
    }

    public void IntState()
    {
        ChoseChange(TowerType.None);
    }
}

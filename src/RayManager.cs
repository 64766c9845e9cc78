/*
 * Handles left-button releases. If the pointer is over UI on this canvas, or on the canvas that
 * GameMangerRayController checks, the click is ignored. Otherwise a physics ray from the main
 * camera selects a tower or an enemy and opens the matching panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using System;
public class RayManager : MonoBehaviour
{
	public EventSystem eventSystem;

	private GraphicRaycaster RaycastInCanvas;

	public Transform UiNode;

	private void Awake()
	{
		// Needs a GraphicRaycaster on this same GameObject, because CheckGuiRaycastObjects uses it
		// on every click.
		this.RaycastInCanvas = base.gameObject.GetComponent<GraphicRaycaster>();
	}

	private void Update()
	{
		if (Input.GetMouseButtonUp(0))
		{
			if (this.CheckGuiRaycastObjects())
			{
				return;
			}
			if (GameMangerRayController.instance.CheckGuiRaycastObjects())
			{
				return;
			}
			Vector3 mousePosition = Input.mousePosition;
			RaycastHit raycastHit;
			if (Camera.main && Physics.Raycast(Camera.main.ScreenPointToRay(mousePosition), out raycastHit, 1000f))
			{
				GameObject gameObject = raycastHit.collider.gameObject;
				// The hit collider's object name and the tag of raycastHit.transform must both
				// match. When the collider sits under a Rigidbody, raycastHit.transform is that
				// body's object.
				if (gameObject.name.Contains("Tower") && raycastHit.transform.gameObject.CompareTag("Tower"))
				{
					NewMainPanel.instance.towerInfoPanelAnimator.SetBool("Tog", true);
					NewMainPanel.instance.TowerToggleActivie(false);
					ScrUIRightPanle.Instance.OnTrClick(raycastHit.transform);
					ScrUIRightPanle.Instance.SwitchTowerTog(raycastHit.transform.GetComponent<ScrTr>().TrType);
					return;
				}
				// The enemy panel opens only while UiNode has no children.
				if (gameObject.GetComponent<ScrEy>() != null && UiNode.childCount == 0)
				{
					Debug.Log("点中" + gameObject.name);
					UIManager.Instance.OpenUI(EnumUIType.EnemyPanel);
					if (EnemyPanel.instance != null)
					{
						EnemyPanel.instance.UpdateEnemyInfo(gameObject);
					}
				}
			}
		}
	}

	public bool CheckGuiRaycastObjects()
	{
		PointerEventData eventData = new PointerEventData(this.eventSystem)
		{
			pressPosition = Input.mousePosition,
			position = Input.mousePosition
		};
		List<RaycastResult> list = new List<RaycastResult>();
		this.RaycastInCanvas.Raycast(eventData, list);
		// True if at least one graphic on this canvas lies under the current mouse position.
		return list.Count > 0;
	}
}

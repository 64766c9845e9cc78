/*
 * On each left mouse release, checks whether the pointer is over a graphic under this object's
 * canvas. It uses the GraphicRaycaster fetched in Awake and the assigned EventSystem.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GameMangerRayController : MonoBehaviour
{
	public EventSystem eventSystem;
	GraphicRaycaster RaycastInCanvas;
	public Transform UiNode;
	public static GameMangerRayController instance;
	void Awake()
	{
		instance = this;
		RaycastInCanvas = gameObject.GetComponent<GraphicRaycaster>();
	}
	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
		if (Input.GetMouseButtonUp(0))
		{ 
			CheckGuiRaycastObjects();  
		}
	}


	/// <summary> 
	/// 在所有 GUI上检测射线是否有碰撞到但必须是canvas的子集 
	/// </summary> 
	/// <returns>如果有返回 true.</returns> 
	public bool CheckGuiRaycastObjects()
	{
		// Both press and current position use the present mouse position. The raycaster fills the
		// list with every graphic hit, and any hit yields true while an empty list yields false.
		PointerEventData eventData = new PointerEventData(eventSystem) { pressPosition = Input.mousePosition, position = Input.mousePosition };

		List<RaycastResult> list = new List<RaycastResult>();
		RaycastInCanvas.Raycast(eventData, list);
		return list.Count > 0;
	}
}

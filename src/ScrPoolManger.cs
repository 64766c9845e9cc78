/*
 * Recycles GameObjects by prefab name. JoinPool deactivates an object and files it under its name
 * with "(Clone)" removed. OutPool returns the earliest filed object for a name, or instantiates
 * the prefab at Resources path "Prefabs/" plus the name when none is filed. The names given to
 * OutPool must match these keys; for example, "Arrow(Clone)" is pooled as "Arrow".
 */
using System;
using System.Collections.Generic;
using MongoDB.Bson;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
public class ScrPoolManger : MonoBehaviour
{
	public static ScrPoolManger instance;
    // 池子   key -> value
	public Dictionary<string, ArrayList> pool;

	/// <summary>
	/// The pool is created here, so JoinPool and OutPool need this object to have awoken first.
	/// </summary>
	private void Awake()     

	{
		instance = this;
        pool = new Dictionary<string, ArrayList>();        
	}
    
    // 向池子中 添加物体
	public void JoinPool(GameObject obj)
	{
		obj.SetActive(false);
		string key = obj.name.Replace("(Clone)", "");
		if (pool.ContainsKey(key))
		{
			pool[key].Add(obj);
		}
		else
		{
			// 向key  列表中 放物体
			pool.Add(key, new ArrayList{obj});
		}
    }

    public GameObject OutPool(string objName, bool c碰撞盒检查 = false)                       // 向池子中去物体
	{
		if (pool.ContainsKey(objName) && pool[objName].Count > 0)
		{
			GameObject gameObject = pool[objName][0] as GameObject;
			pool[objName].Remove(gameObject);
			if (gameObject != null)
			{
				gameObject.SetActive(true);
			}
			// Re-enables the BoxCollider only when the caller asks for it.
			if (c碰撞盒检查)
			{
				BoxCollider component = gameObject.GetComponent<BoxCollider>();
				if (component)
				{
					component.enabled = true;
				}
			}
			return gameObject;
		}
		return GameObject.Instantiate<GameObject>(Resources.Load<GameObject>("Prefabs/" + objName));
	}

	public GameObject OutPool(string objName, Transform c父节点, float c销毁时间 = 1f)
	{
		// A null pooled entry falls through to a fresh instance. Reused objects are parented to
		// c父节点 and have any ScrDestroyMyself set up with c销毁时间. New instances get that component
		// added when they lack it.
		if (pool.ContainsKey(objName) && pool[objName].Count > 0)
		{
			GameObject gameObject = pool[objName][0] as GameObject;
			pool[objName].Remove(gameObject);
			if (gameObject != null)
			{
				gameObject.SetActive(true);
				gameObject.transform.SetParent(c父节点);
				ScrDestroyMyself component = gameObject.GetComponent<ScrDestroyMyself>();
				if (component)
				{
					component.构建内存池实例化(true, true, c销毁时间);
				}
				return gameObject;
			}
		}
		GameObject gameObject2 = UnityEngine.Object.Instantiate<GameObject>(Resources.Load<GameObject>("Prefabs/" + objName));
		gameObject2.transform.SetParent(c父节点);
		ScrDestroyMyself scrDestroyMyself = gameObject2.GetComponent<ScrDestroyMyself>();
		if (scrDestroyMyself)
		{
			scrDestroyMyself.构建内存池实例化(true, true, c销毁时间);
		}
		else
		{
			scrDestroyMyself = gameObject2.AddComponent<ScrDestroyMyself>();
			scrDestroyMyself.构建内存池实例化(true, true, c销毁时间);
		}
		return gameObject2;
	}
}

/*
 * Resets and fills this row's first items.Length children, one DropItem each, and tags each with
 * the row's group index. The row needs at least that many children.
 */
using UnityEngine;
using UnityEngine.UI;

public class DropSelectTeam : MonoBehaviour {

	public void UpdateDropItemList(int[] items ,int _index){
		for(int i=0;i<items.Length;i++){
			Transform _child = transform.GetChild(i);
			_child.GetComponent<DropItem>().item.isOn = false;
			_child.GetComponent<DropItem>().UpdateItemInfo(items[i],_index);
		}
	}
}

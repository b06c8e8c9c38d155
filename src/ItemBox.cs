/*
 * One item-bar box: the shown item's name and whether it's selected.
 */
using UnityEngine;

//アイテム欄の1マス
public class ItemBox : MonoBehaviour
{
	public string itemName;
	public bool isSelected;
}

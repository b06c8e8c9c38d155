/*
 * Serializable item record: name, status number and item-bar sprite.
 */
using UnityEngine;

//アイテム（名前・ステータス・アイテム欄の画像）
[System.Serializable]
public class Item
{
	public string itemName;
	public int itemStatus;
	public Sprite itemImageSmall;
}

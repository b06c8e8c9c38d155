/*
 * A touch area held as two corner points, built from four coordinates.
 */
using UnityEngine;

//タッチ判定の枠（600x1024の基準座標、左下が原点）
public class TouchPoint
{
	public Vector2 startPoint;
	public Vector2 endPoint;

	public TouchPoint(float startX, float startY, float endX, float endY)
	{
		startPoint = new Vector2(startX, startY);
		endPoint = new Vector2(endX, endY);
	}
}

/*
 * Ten display layers, base then nine overlays, filled by field name; the screen lists their
 * sprites in this order.
 */
using UnityEngine;

//シーンの表示レイヤー（ベースと重ね9枚、それぞれSpriteRendererを持つ）
public class SceneLayers : MonoBehaviour
{
	public GameObject baseLayer;
	public GameObject overLay1;
	public GameObject overLay2;
	public GameObject overLay3;
	public GameObject overLay4;
	public GameObject overLay5;
	public GameObject overLay6;
	public GameObject overLay7;
	public GameObject overLay8;
	public GameObject overLay9;
}

using UnityEngine;

//画面に重ねるオブジェクト（フェード・ウィンドウ・アラート）
public class Scene : MonoBehaviour
{
}

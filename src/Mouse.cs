using UnityEngine;

/// <summary>
/// A mouse in the scene. No renderer stands behind it: it keeps its sprite and motion, and logs
/// them.
/// </summary>
public class Mouse : MonoBehaviour {

	public string							SpriteName;
	public bool								IsRandomPlay;
	public bool								IsFear;
	public EBuffType						JumpBuff;

	public void InitMouseSprite(GDE_Mouse_Type _eType, int _iCostume) {
		SpriteName = _eType + "_" + _iCostume;
		Debug.Log("Mouse sprite " + SpriteName);
	}

	public void SetRandomPlayMode() {
		IsRandomPlay = true;
		Debug.Log("Mouse " + name + " plays at random");
	}

	public void Fear(bool _bFear) {
		IsFear = _bFear;
		Debug.Log("Mouse " + name + " fear " + _bFear);
	}

	public void Jump(EBuffType _eBuffType) {
		JumpBuff = _eBuffType;
		Debug.Log("Mouse " + name + " jumps, buff " + _eBuffType);
	}
}

using UnityEngine;

/// <summary>
/// Keeps the popup that it would show, and logs it.
/// </summary>
public class PopUpManager {

	public string							OpenPopUp;
	public GDE_Mouse_Type					CostumeType;
	public int								Costume;

	public void OpenCostume(GDE_Mouse_Type _eType, int _iCostume) {
		OpenPopUp = "Costume";
		CostumeType = _eType;
		Costume = _iCostume;
		Debug.Log("PopUp Costume " + _eType + " " + _iCostume);
	}

	public void OpenRequestAssessment() {
		OpenPopUp = "RequestAssessment";
		Debug.Log("PopUp RequestAssessment");
	}
}

/// <summary>
/// Only logged by TryOpenPopUp; the ok action is stored, not run.
/// </summary>
public enum PopUpBtnType {
	TwoBtn,
}

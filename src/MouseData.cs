using System;

/// <summary>
/// iLv starts at 1 for Wheel and Tui and at 0 for the rest.
/// </summary>
[Serializable]
public class MouseData {
	public GDE_Mouse_Type					type;
	public int								iLv;
	public int								iCostum;
}

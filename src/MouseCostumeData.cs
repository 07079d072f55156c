using System;

/// <summary>
/// One bought costume; a type may hold several, counted by HasMouseCostumeCount.
/// </summary>
[Serializable]
public class MouseCostumeData {
	public GDE_Mouse_Type					type;
	public int								costume;
	public GDS_ClientDefine.GDS_ShopCloset	dbData;
}

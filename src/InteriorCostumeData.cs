using System;

/// <summary>
/// One bought interior costume; dbData carries its table row and buff.
/// </summary>
[Serializable]
public class InteriorCostumeData {
	public GDE_Interior_Type				type;
	public int								costume;
	public GDS_ClientDefine.GDS_ShopInterior	dbData;
}

using System;

/// <summary>
/// The costume worn per interior type; 0 is the default.
/// </summary>
[Serializable]
public class InteriorData {
	public GDE_Interior_Type				type;
	public int								iCostum;
}

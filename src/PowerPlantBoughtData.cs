using System;

/// <summary>
/// Buying an Id twice gives its buff only once.
/// </summary>
[Serializable]
public class PowerPlantBoughtData {
	public int								Id;
}

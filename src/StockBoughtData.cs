using System;

/// <summary>
/// Buying again keeps the first timeBought; selling removes the entry.
/// </summary>
[Serializable]
public class StockBoughtData {
	public int								Id;
	public DateTime							timeBought;
}

using System;

[Serializable]
public class ShopEtcData {
	public int								Id;

	// The save is read back through this constructor: its parameter is named as the field.
	public ShopEtcData(int id) {
		Id = id;
	}

	/// <summary>
	/// Whether the item's tier in the shop table is the shop's current tier.
	/// </summary>
	public bool IsCurrentTier() {
		return GameData.GetInstance().IsCurrentShopTier(Id);
	}
}

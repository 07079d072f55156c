/*
 * Table rows deserialized once by GameData's constructor. GameData finds MouseLevel rows by type,
 * PowerStation and ShopEtc rows by Id, and groups ShopCloset and ShopInterior rows by type.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The game's tables, as read from Resources/GDS_ClientDefine.json. Buffs are in permil.
/// </summary>
[Serializable]
public class GDS_ClientDefine {

	[Serializable]
	public class GDS_MouseLevel {
		public GDE_Mouse_Type				MouseType;
		public int							Power;
		public int							Price;
		public int							Price_Unit;
		public int							PriceUp_Ratio;
	}

	[Serializable]
	public class GDS_ShopCloset {
		public GDE_Mouse_Type				MouseType;
		public int							Costume;
		public int							Buff;
		public int							IsSet;
	}

	[Serializable]
	public class GDS_ShopInterior {
		public GDE_Interior_Type			InteriorType;
		public int							Costume;
		public int							Buff;
		public int							IsSet;
	}

	[Serializable]
	public class GDS_PowerStation {
		public int							Id;
		public int							Buff;
	}

	[Serializable]
	public class GDS_ShopEtc {
		public int							Id;
		/// <summary>
		/// Compared with GameData.CurrentShopTier by IsCurrentShopTier.
		/// </summary>
		public int							Tier;
	}

	public List<GDS_MouseLevel>				MouseLevel;
	/// <summary>
	/// GameData's constructor loops over this list and ShopInterior, so the JSON must hold both.
	/// </summary>
	public List<GDS_ShopCloset>				ShopCloset;
	public List<GDS_ShopInterior>			ShopInterior;
	public List<GDS_PowerStation>			PowerStation;
	public List<GDS_ShopEtc>				ShopEtc;
}

/*
 * GameData holds the game's tables and the player's currencies in one lazily made object. The
 * first GetInstance call loads the JSON tables, groups closet and interior rows by type, and reads
 * the done-event list from the save, so LocalDataManager must be usable by then. Electricity is
 * spent through MoneyPay, which checks the amount before subtracting it. Per-second payouts add
 * the BG buff on top of the rate. Each event is recorded once, and the whole list is saved on
 * every record.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The game's tables and constants, the player's electricity and SunSeed, and the per-tap and
/// per-second rates that MouseManager adds to.
/// </summary>
public class GameData {

	static GameData													s_Instance;

	public static GameData GetInstance() {
		if(null == s_Instance) {
			s_Instance = new GameData();
		}
		return s_Instance;
	}

	public static Action											OnEventChangeElectricity_Per_Sec;
	public static Action											OnEventChangeElectricity_Per_Tap;

	// Constants
	//
	public int														constant_MAX_Level					= 100;
	public int														constant_PooTime					= 60;	// seconds
	public int														constant_PooChancePermil			= 300;
	public int														constant_EnableLvForMeetNewChar		= 10;
	public int														constant_StartTutorial_TuiLevelUp	= 2;
	public int														constant_StartCatTutorial			= 5;
	public int														constant_StartBowlTutorial			= 10;
	public int														constant_StartPowerPlantLv			= 30;
	public int														constant_StartMakeFriendsTutorial	= 5;
	public int														constant_StartGachaTutorial			= 3;
	public int														constant_StartSpiderTutorial		= 5;
	public int														constant_StartRequestAssessment		= 5;
	public int														constant_StartArbeitLv				= 20;
	public int														constant_StartFactoryLv				= 30;
	public int														constant_StartLandmarkLv			= 50;

	/// <summary>
	/// IsCurrentShopTier compares each ShopEtc row's Tier with this value, which starts at 1.
	/// </summary>
	public int														CurrentShopTier						= 1;

	// Tables
	//
	GDS_ClientDefine												m_DB;
	/// <summary>
	/// Within each type's list, rows stay in table order.
	/// </summary>
	public Dictionary<GDE_Mouse_Type, List<GDS_ClientDefine.GDS_ShopCloset>>		DB_ShopClosetDataMgr	= new Dictionary<GDE_Mouse_Type, List<GDS_ClientDefine.GDS_ShopCloset>>();
	public Dictionary<GDE_Interior_Type, List<GDS_ClientDefine.GDS_ShopInterior>>	DB_ShopInteriorDataMgr	= new Dictionary<GDE_Interior_Type, List<GDS_ClientDefine.GDS_ShopInterior>>();

	// Currency
	//
	public BigData													Electricity							= new BigData();
	/// <summary>
	/// AddElectricity_PerTap and AddElectricity_PerSec add to these running rates.
	/// </summary>
	public BigData													Electricity_PerTap					= new BigData();
	public BigData													Electricity_PerSec					= new BigData();
	public long														SunSeed;

	/// <summary>
	/// GetChargePerSec reuses this scratch value, so each result it returns is overwritten by the
	/// next call and must be used first.
	/// </summary>
	BigData															m_ChargeTemp						= new BigData();

	/// <summary>
	/// Events already done. Without a save, the list stays empty and every event is still needed.
	/// </summary>
	List<EEvent>													m_EventList							= new List<EEvent>();

	GameData() {
		m_DB = JsonUtility.FromJson<GDS_ClientDefine>(((TextAsset)Resources.Load("GDS_ClientDefine")).text);
		for(int i = 0; i < m_DB.ShopCloset.Count; i++) {
			// A type's list is made with its first row, so only types that have rows get a key.
			if(!DB_ShopClosetDataMgr.ContainsKey(m_DB.ShopCloset[i].MouseType)) {
				DB_ShopClosetDataMgr.Add(m_DB.ShopCloset[i].MouseType, new List<GDS_ClientDefine.GDS_ShopCloset>());
			}
			DB_ShopClosetDataMgr[m_DB.ShopCloset[i].MouseType].Add(m_DB.ShopCloset[i]);
		}
		for(int i = 0; i < m_DB.ShopInterior.Count; i++) {
			if(!DB_ShopInteriorDataMgr.ContainsKey(m_DB.ShopInterior[i].InteriorType)) {
				DB_ShopInteriorDataMgr.Add(m_DB.ShopInterior[i].InteriorType, new List<GDS_ClientDefine.GDS_ShopInterior>());
			}
			DB_ShopInteriorDataMgr[m_DB.ShopInterior[i].InteriorType].Add(m_DB.ShopInterior[i]);
		}
		// A saved list replaces the empty one. With no EventInfo file, the list stays as it is.
		MonoSingleton<LocalDataManager>.instance.EventInfo_Get(ref m_EventList);
	}

	#region Tables

	public GDS_ClientDefine.GDS_MouseLevel GetMouseData(GDE_Mouse_Type _eType) {
		// Gives the first row of that type, or null when the table has none.
		return m_DB.MouseLevel.Find(delegate(GDS_ClientDefine.GDS_MouseLevel _data) { return _data.MouseType == _eType; });
	}

	public GDS_ClientDefine.GDS_PowerStation GetPowerStationData(int _iId) {
		return m_DB.PowerStation.Find(delegate(GDS_ClientDefine.GDS_PowerStation _data) { return _data.Id == _iId; });
	}

	public bool IsCurrentShopTier(int _iId) {
		GDS_ClientDefine.GDS_ShopEtc data = m_DB.ShopEtc.Find(delegate(GDS_ClientDefine.GDS_ShopEtc _data) { return _data.Id == _iId; });
		// Ids missing from the table never count as current.
		return data != null && data.Tier == CurrentShopTier;
	}

	/// <summary>
	/// Prefab assets are not part of the scripts: the mouse prefab is made in code, one a type.
	/// </summary>
	public Mouse GetMousePrefab(GDE_Mouse_Type _eType) {
		return new GameObject(_eType.ToString()).AddComponent<Mouse>();
	}

	#endregion

	#region Electricity

	public void AddElectricity_PerTap(BigData _data) {
		Electricity_PerTap.Add(_data);
	}

	public void AddElectricity_PerSec(BigData _data) {
		Electricity_PerSec.Add(_data);
	}

	/// <summary>
	/// One per-second payout: the per-second rate with MouseManager's BG buff (permil) on top.
	/// </summary>
	BigData GetChargePerSec() {
		// Example: a rate of 200 with BG_Buff 500 gives 200 x 0.5 = 100, plus the 200 added back,
		// so 300.
		m_ChargeTemp.Clear();
		m_ChargeTemp.Add(Electricity_PerSec);
		// Mul drops fractions under 1, so a rate of 1 with buff 500 pays just 1.
		m_ChargeTemp.Mul(MonoSingleton<MouseManager>.instance.BG_Buff * 0.001f);
		m_ChargeTemp.Add(Electricity_PerSec);
		return m_ChargeTemp;
	}

	public void Charging_ElectricityPerSec() {
		Electricity.Add(GetChargePerSec());
	}

	public string GetString_ChargePerSec() {
		return "+" + GetChargePerSec().ToString();
	}

	/// <summary>
	/// The per-second payout for each second away; nothing for zero or fewer seconds.
	/// </summary>
	public void Charging_WaitingElectricity(int _iSec) {
		if(_iSec > 0) {
			// This Mul adds, it does not scale: a payout of 300 for 10 seconds adds 3000 to what
			// is held.
			Electricity.Mul(GetChargePerSec(), _iSec);
			Debug.Log("Offline " + _iSec + " s paid, electricity " + Electricity);
		}
	}

	public bool MoneyPay(BigData _data) {
		// Same still pays, so spending exactly all electricity leaves 0. The check keeps Sub from
		// ever taking a larger amount.
		if(CompareWithCurrentMoney(_data) == ECompareType.Low) {
			return false;
		}
		Electricity.Sub(_data);
		return true;
	}

	/// <summary>
	/// Low when the electricity held is less than _data.
	/// </summary>
	public ECompareType CompareWithCurrentMoney(BigData _data) {
		return ToCompareType(Electricity.CompareTo(_data));
	}

	static ECompareType ToCompareType(int _iCompare) {
		// Maps CompareTo's sign as seen from the amount held.
		return _iCompare < 0 ? ECompareType.Low : _iCompare == 0 ? ECompareType.Same : ECompareType.High;
	}

	#endregion

	#region Currency

	public ECompareType CompareWithCurrencyData(CurrencyDataType _eType, ulong _ulValue) {
		return ToCompareType(SunSeed.CompareTo((long)_ulValue));
	}

	public bool SubData(CurrencyDataType _eType, int _iValue) {
		// When short, it refuses and changes nothing. Exactly enough leaves 0.
		if(SunSeed < _iValue) {
			return false;
		}
		SunSeed -= _iValue;
		return true;
	}

	#endregion

	#region Event

	public bool NeedEvent(EEvent _eEvent) {
		return !m_EventList.Contains(_eEvent);
	}

	public void SaveEventInfo(EEvent _eEvent) {
		// The list never holds an event twice.
		if(NeedEvent(_eEvent)) {
			m_EventList.Add(_eEvent);
		}
		// The list is written even when the event was already in it.
		MonoSingleton<LocalDataManager>.instance.EventInfo_Set(m_EventList);
	}

	/// <summary>
	/// The bowl tutorial's reward.
	/// </summary>
	public void ForceTutorialBuff() {
		MonoSingleton<MouseManager>.instance.TryMouseJump(EBuffType.Bowl);
	}

	#endregion
}

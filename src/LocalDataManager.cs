/*
 * LocalDataManager saves each value as JSON in its own "<key>.json" file under
 * Application.persistentDataPath. Each Get/Set pair shares one key. Getters take the caller's
 * value by ref and overwrite it only when the file exists, so the caller's starting value is the
 * default. Every Set rewrites its whole file, and a value loads back exactly as last written.
 * Enums are written by name, because JsonUtility here uses a string enum converter.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// The save: each entry is JSON in a file of its own under Application.persistentDataPath. A
/// missing file leaves the value as it is, so a new game starts empty.
/// </summary>
public class LocalDataManager : MonoSingleton<LocalDataManager> {

	/// <summary>
	/// Each value is wrapped in an object with a single data field, so lists and plain values such
	/// as an int or a DateTime are saved in the same shape.
	/// </summary>
	[Serializable]
	public class SaveData<T> {
		public T							data;
	}

	string GetPath(string _strKey) {
		return Path.Combine(Application.persistentDataPath, _strKey + ".json");
	}

	/// <summary>
	/// A missing file leaves _data untouched. An existing file replaces it whole, with nothing
	/// merged.
	/// </summary>
	void Load<T>(string _strKey, ref T _data) {
		if(File.Exists(GetPath(_strKey))) {
			_data = JsonUtility.FromJson<SaveData<T>>(File.ReadAllText(GetPath(_strKey))).data;
		}
	}

	void Save<T>(string _strKey, T _data) {
		SaveData<T> save = new SaveData<T>();
		save.data = _data;
		// The folder is made before the first write, and this call does nothing when the folder
		// already exists.
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllText(GetPath(_strKey), JsonUtility.ToJson(save));
	}

	public void MouseInfo_Get(ref List<MouseData> _list) { Load("MouseInfo", ref _list); }
	public void MouseInfo_Set(List<MouseData> _list) { Save("MouseInfo", _list); }

	public void MouseCostumePurchaseInfo_Get(ref List<MouseCostumeData> _list) { Load("MouseCostumePurchaseInfo", ref _list); }
	public void MouseCostumePurchaseInfo_Set(List<MouseCostumeData> _list) { Save("MouseCostumePurchaseInfo", _list); }

	public void InteriorCostumePurchaseInfo_Get(ref List<InteriorCostumeData> _list) { Load("InteriorCostumePurchaseInfo", ref _list); }
	public void InteriorCostumePurchaseInfo_Set(List<InteriorCostumeData> _list) { Save("InteriorCostumePurchaseInfo", _list); }

	public void InteriorInfo_Get(ref List<InteriorData> _list) { Load("InteriorInfo", ref _list); }
	public void InteriorInfo_Set(List<InteriorData> _list) { Save("InteriorInfo", _list); }

	public void ShopEtcPurchaseInfo_Get(ref List<ShopEtcData> _list) { Load("ShopEtcPurchaseInfo", ref _list); }
	public void ShopEtcPurchaseInfo_Set(List<ShopEtcData> _list) { Save("ShopEtcPurchaseInfo", _list); }

	public void StockBoughtInfo_Get(ref List<StockBoughtData> _list) { Load("StockBoughtInfo", ref _list); }
	public void StockBoughtInfo_Set(List<StockBoughtData> _list) { Save("StockBoughtInfo", _list); }

	public void PowerPlantBoughtInfo_Get(ref List<PowerPlantBoughtData> _list) { Load("PowerPlantBoughtInfo", ref _list); }
	public void PowerPlantBoughtInfo_Set(List<PowerPlantBoughtData> _list) { Save("PowerPlantBoughtInfo", _list); }

	public void ArbeitInfo_Get(ref List<ArbeitData> _list) { Load("ArbeitInfo", ref _list); }
	public void ArbeitInfo_Set(List<ArbeitData> _list) { Save("ArbeitInfo", _list); }

	public void EventInfo_Get(ref List<EEvent> _list) { Load("EventInfo", ref _list); }
	public void EventInfo_Set(List<EEvent> _list) { Save("EventInfo", _list); }

	/// <summary>
	/// With no time saved this is the current time, so a new game is paid no offline time.
	/// </summary>
	public DateTime SaveTime_Get() {
		DateTime time = MonoSingleton<TimeManager>.instance.GetRealTime;
		Load("SaveTime", ref time);
		return time;
	}
	public void SaveTime_Set(DateTime _time) { Save("SaveTime", _time); }

	public int RemainPooCount_Get() {
		int iCount = 0;
		// With no RemainPooCount file, the count is 0.
		Load("RemainPooCount", ref iCount);
		return iCount;
	}
	public void RemainPooCount_Set(int _iCount) { Save("RemainPooCount", _iCount); }
}

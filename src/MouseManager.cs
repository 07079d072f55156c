/*
 * Keeps each mouse type's level, power and next-level price, along with the saved mouse and
 * interior costume purchases, shop purchases, stocks, power plants and arbeit records, all read
 * from and written to LocalDataManager. InitMouseData must run once at startup, in its fixed
 * order: power and price need the loaded levels and costume buffs, and the random-mode and
 * offline-time steps need the spawned mouse objects. Each mouse's power goes to GameData per tap
 * for GDE_Wheel and per second for every other type, both at load and on each upgrade. The
 * calculation methods share scratch BigData fields and return them by reference, so a result must
 * be read before the next calculation call. While in game, Update charges electricity once per
 * interval, chosen by the fever and debuff flags.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The code reaches the single instance as MouseManager.instance and as
/// MonoSingleton&lt;MouseManager&gt;.instance.
/// </summary>
public class MouseManager : MonoSingleton<MouseManager> {

	/// <summary>
	/// Parent under which LoadMousePrefab places every spawned non-Wheel mouse object.
	/// </summary>
	[SerializeField]
	GameObject						Mouse_Root;

	/// <summary>
	/// Seconds gathered since the last charge tick; DefaultCharge sets it back to 0 on each tick.
	/// </summary>
	float							m_fTime;
	/// <summary>
	/// Together with bDebuff, picks the charge interval in DefaultCharge; the debuff interval wins
	/// when both are set.
	/// </summary>
	bool							bFever;
	bool							bDebuff;

	/// <summary>
	/// Set true only as the last step of InitMouseData; SaveMouseData does nothing while it is
	/// false, so a save during loading cannot write a half-built mouse list.
	/// </summary>
	bool							m_bLoaded;
	public bool IsLoaded() { return m_bLoaded; }


	/// <summary>
	/// Optional anchor for the charge text; with none assigned the charge still happens but no
	/// effect is shown.
	/// </summary>
	[SerializeField]
	GameObject						EffectPosObj;

	/// <summary>
	/// One MouseInfo per mouse type, holding level, costume, buff sum, current power and next-level
	/// price; filled once by MakeMouseInfo, where Dictionary.Add throws if a type appears twice.
	/// </summary>
	private Dictionary<GDE_Mouse_Type, MouseInfo>	mouseDataDic		= new Dictionary<GDE_Mouse_Type, MouseInfo>();
	/// <summary>
	/// Spawned Mouse components for non-Wheel types whose level is above 0; GDE_Wheel never gets an
	/// entry because its look is changed through UIManager instead.
	/// </summary>
	private Dictionary<GDE_Mouse_Type, Mouse> mouseObjDic		= new Dictionary<GDE_Mouse_Type, Mouse>();

	/// <summary>
	/// Scratch value shared by the costume buff, power and price calculations; each use clears it
	/// first, and its content is only valid until the next calculation call.
	/// </summary>
	private BigData									CalTempData			= new BigData();

	// StockBought
	//
	private List<StockBoughtData>					StockBoughtDataList = new List<StockBoughtData>();


	// PowerPlantBought
	//
	int												bg_buff				= 0;
	/// <summary>
	/// Like bg_buff above and lamp_buff below, a sum of the Buff values of owned interior costumes
	/// for one type; they start at 0, this class only ever adds to them, and they are read through
	/// the properties below.
	/// </summary>
	int												bowl_buff			= 0;
	int												poo_buff			= 0;
	int												lamp_buff			= 0;
	
	/// <summary>
	/// Sum of Buff over every bought power plant known to GameData, built at load and raised by
	/// BuyPowerPlant.
	/// </summary>
	int												powerstation_buff	= 0;
	
	/// <summary>
	/// One record per bought plant id; BuyPowerPlant adds an id only once.
	/// </summary>
	private List<PowerPlantBoughtData>				PowerPlantBoughtDataList = new List<PowerPlantBoughtData>();


	// PurchaseDatas
	//
	private List<MouseCostumeData>					mouseCostume_PurchaseList	= new List<MouseCostumeData>();
	/// <summary>
	/// Owned interior costumes, one entry per type and costume pair, each given its shop row in
	/// dbData once linked.
	/// </summary>
	private List<InteriorCostumeData>				interiorCostume_PurchaseList = new List<InteriorCostumeData>();
	/// <summary>
	/// Bought shop items by Id; read by the ThreeFriends and no-ads checks during
	/// InitPurchaseSetting.
	/// </summary>
	private List<ShopEtcData>						ShopEtcData_PurchaseList	= new List<ShopEtcData>();

	/// <summary>
	/// Set true by InitPurchaseSetting when a qualifying shop item is owned; while true,
	/// OnProcessUpGrade sells level-0 special mice for money instead of SunSeed.
	/// </summary>
	[SerializeField]
	bool											threefriends		= false;

	public bool ThreeFriends { get { return threefriends; } set { threefriends = value; } }

	/// <summary>
	/// Chosen costume per interior type; TryInteriorCostume changes it and SaveInteriorData writes
	/// it back.
	/// </summary>
	private Dictionary<GDE_Interior_Type, InteriorData>		InteriorDataDic = new Dictionary<GDE_Interior_Type, InteriorData>();

	// Arbeit
	//
	List<ArbeitData>										ArbeitDataList = new List<ArbeitData>();

	/// <summary>
	/// Charge intervals in seconds: 1.0 normally, 0.3 in fever and 1.5 under debuff, so fever
	/// charges roughly three times a second.
	/// </summary>
	float													m_fDefaultChargeTime = 1.0f;
	float													m_fFeverChargeTime = 0.3f;
	float													m_fDebuffChargeTime = 1.5f;

	public int BG_Buff { get { return bg_buff; } }
	public int Bowl_Buff { get { return bowl_buff; } }
	public int Poo_Buff { get { return poo_buff; } }
	public int Lamp_Buff { get { return lamp_buff; } }

	public int PowerStation_Buff { get { return powerstation_buff; } }

	/// <summary>
	/// Holder returned by Calculation_Power(MouseInfo, int); callers get this same object, so its
	/// content changes on the next call.
	/// </summary>
	private BigData												power				= new BigData();
	/// <summary>
	/// Holder returned by Calculation_AllPrice, filled from the data of price.
	/// </summary>
	private BigData												allPrice			= new BigData();
	/// <summary>
	/// Holder returned by Calculation_Price, also read by the cCurrency refresh steps right after
	/// each call.
	/// </summary>
	private BigData												price				= new BigData();

	/// <summary>
	/// Mouse whose meet-friends popup is waiting; GDE_Wheel stands for none pending, and
	/// MeetFriendsEvent resets it to that after opening the costume popup.
	/// </summary>
	private GDE_Mouse_Type										eventMouseType		= GDE_Mouse_Type.GDE_Wheel;

	/// <summary>
	/// Holds an upgrade's power gain in a field of its own before cPower and GameData take it, so
	/// the shared power holder may be reused.
	/// </summary>
	private BigData												upgradeTemp			= new BigData();

	/// <summary>
	/// Runs every frame but only charges and refreshes the UI cycle while GameManager reports the
	/// game is in progress.
	/// </summary>
	void Update() {
		if(GameManager.instance.InGame()) {
			UIManager.instance.UpdateCycle();
			DefaultCharge();
		}

	}

	/// <summary>
	/// Starting or ending fever always clears the debuff flag, so a debuff set before fever does
	/// not outlast it.
	/// </summary>
	public void SetFever(bool _bFever) {
		bFever = _bFever;
		bDebuff = false;
	}

	public void SetDebuff(bool _bDebuff) {
		bDebuff = _bDebuff;
	}

	/// <summary>
	/// Example: with 0.03 second frames at the default 1.0 second interval, m_fTime reaches 0.99
	/// after 33 frames and 1.02 after 34, so the tick comes on the 34th frame; the check is
	/// strictly greater and the 0.02 surplus is dropped at the reset, so ticks run a little behind
	/// the interval.
	/// </summary>
	void DefaultCharge() {
		m_fTime += Time.deltaTime;
		// Debuff is tested first, then fever, then the default, so debuff wins when both flags are
		// set.
		if(m_fTime > (bDebuff==true ? m_fDebuffChargeTime : bFever == true ? m_fFeverChargeTime : m_fDefaultChargeTime)) {
			m_fTime = 0;
			// The whole per-second charge is paid once per tick, however far past the interval
			// m_fTime went.
			GameData.GetInstance().Charging_ElectricityPerSec();
			if(null != EffectPosObj) {
				UIManager.instance.TryCreateStringEffect(GameData.GetInstance().GetString_ChargePerSec(), EffectPosObj.transform.position, 50.0f);
			}
		}
	}

	#region InitMouse
	/// <summary>
	/// Order matters: InitMouseInfo fills levels and costume lists, Calculation_Power needs those
	/// levels and costume buffs, InitPurchaseSetting reads the shop purchases loaded earlier, and
	/// InitMouseRandomMode and InitPassedTime need the objects in mouseObjDic. m_bLoaded is set
	/// last, so saves stay blocked until every step has run.
	/// </summary>
	public IEnumerator InitMouseData() {
		yield return InitMouseInfo();                                   // 마우스 정보를 로드한다.

		//물량 처리
		yield return Calculation_Power();                               // 마우스 정보를 계산 후 출력 물량이 세팅된다
		yield return Calculation_Price();                               // 업그레이드 가격 계산

		yield return null;

		yield return InitPurchaseSetting();

		yield return InitMouseRandomMode();

		yield return InitPassedTime();

		yield return null;

		m_bLoaded = true;
	}

	/// <summary>
	/// MakeMouseObject must follow MakeMouseInfo because it spawns objects from the loaded levels;
	/// the costume list is loaded afterwards, and on a fresh save its costume 0 entries add no
	/// buff.
	/// </summary>
	IEnumerator InitMouseInfo() {
		MakeMouseInfo();                                                // 마우스 정보 채우기

		MakeMouseObject();                                              // 마우스 오브젝트 만들기

		MakeInteriorObject();                                           // 인테리어 오브젝트 만들기

		LoadShopEtcPurchaseData();

		LoadMouseCostumeData();                                         // 마우스 구매 목록 채우기

		LoadInteriorCostumeData();										// 인테리어 구매 목록 채우기

		LoadStockBoughtData();											// 종목 구매 정보

		LoadPowerPlantBoughtData();										// 발전소 구매 정보

		LoadArbeitData();

		yield return null;
	}
	
	#endregion

	/// <summary>
	/// Only ever sets these flags to true; owning none of the items leaves ThreeFriends and
	/// NoBanner as they were.
	/// </summary>
	IEnumerator InitPurchaseSetting() {
		if(HasThreeFriendShopEtcPurchaseData()) {
			MonoSingleton<MouseManager>.instance.ThreeFriends = true;
		}

		if(HasNoADsShopEtcPurchaseData()) {
			MonoSingleton<GameManager>.instance.NoBanner = true;
		}

		yield return null;
	}
	#region About PurchaseData
	
	public void PurchaseVaildCheck(bool _hasThreeFriends) {
	}

	#endregion

	/// <summary>
	/// Switches about half of the spawned mice to random play: uiCount is the count minus half of
	/// it rounded down, so 5 objects give 5 - 2 = 3 and 4 give 2. With a single object nothing
	/// changes, and with none uiCount is 0.
	/// </summary>
	IEnumerator InitMouseRandomMode() {
		yield return null;
		if(GetMouseObjCount() != 1) {
			int uiCount = GetMouseObjCount() - (int)(GetMouseObjCount() * 0.5f);
			for(int i = 0; i < uiCount; i++) {
				// Picks are drawn independently, so the same mouse can be chosen more than once
				// and fewer distinct mice than uiCount may switch.
				GetRandomMouseObj().SetRandomPlayMode();
			}
		}
	}

	IEnumerator InitPassedTime() {
		yield return null;
		// If TimeManager is not done yet, CheckPassedTime is hooked to DoneEvent to do the same
		// work later; otherwise the span from the saved time to now is handled here.
		if(false == MonoSingleton<TimeManager>.instance.IsDone) {
			TimeManager.DoneEvent += CheckPassedTime;
			yield break;
		}
		DateTime CurTime	= MonoSingleton<TimeManager>.instance.GetRealTime;
		DateTime LastTime	= MonoSingleton<LocalDataManager>.instance.SaveTime_Get();
		// Seconds are truncated to int; a saved time later than now gives a negative span, which
		// yields no poo ticks in MakePoo as long as constant_PooTime is positive.
		TimeSpan DiffTime	= CurTime.Subtract(LastTime);

		MakePoo((int)DiffTime.TotalSeconds);                                            // 방치 시간 기준으로 생성될 폭죽 체크

		GameData.GetInstance().Charging_WaitingElectricity((int)DiffTime.TotalSeconds); // 방치 시간 동안 시간당 생성량으로 생산
	}

	/// <summary>
	/// Ignores DoneEvent calls with false and stays subscribed; on the first true call it
	/// unsubscribes before working, so the offline reward is applied once.
	/// </summary>
	private void CheckPassedTime(bool isDone) {
		if(false == isDone) return;
		TimeManager.DoneEvent -= CheckPassedTime;

		DateTime CurTime = MonoSingleton<TimeManager>.instance.GetRealTime;
		DateTime LastTime = MonoSingleton<LocalDataManager>.instance.SaveTime_Get();
		TimeSpan DiffTime = CurTime.Subtract(LastTime);

		MakePoo((int)DiffTime.TotalSeconds);                                            // 방치 시간 기준으로 생성될 폭죽 체크

		GameData.GetInstance().Charging_WaitingElectricity((int)DiffTime.TotalSeconds); // 방치 시간 동안 시간당 생성량으로 생산
	}



	//해당 시간 기준으로 마우스 틱당으로 폭죽 체크
	public void MakePoo(int _iSec) {
		// Ticks are whole intervals of constant_PooTime seconds, found by integer division, which
		// needs a non-zero constant. Example: 3,600 seconds with a 600-second interval gives 6
		// ticks, and 4 spawned mice make that 24 rolls, each adding one poo when Random.Range(0,
		// 1000) falls under constant_PooChancePermil.
		int iTickCnt = _iSec / GameData.GetInstance().constant_PooTime;

		//쌓이는 폭죽
		int iStackPoo = MonoSingleton<LocalDataManager>.instance.RemainPooCount_Get() - UIManager.instance.GetRemainPooCount();

		// iStackPoo starts from the saved remaining count less the poos UIManager already shows,
		// so only the missing ones are carried over before the rolls add new ones.
		for(int i = 0; i < iTickCnt; i++) {
			for(int k = 0; k < GetMouseObjCount(); k++) {
				if(UnityEngine.Random.Range(0, 1000) < GameData.GetInstance().constant_PooChancePermil) {
					iStackPoo++;
				}
			}
		}

		//폭죽 생성 리조트로 분기
		if(iStackPoo > 0) {
			// Nothing is created when the total is 0 or below.
			UIManager.instance.TryCreateRandomPoos(iStackPoo);
		}
	}

	#region 마우스 데이타

	/// <summary>
	/// A save with no mouse data yields all 13 types, with GDE_Wheel and GDE_Mouse_Tui at level 1
	/// and the rest at 0; otherwise only the saved types are loaded. Power and price are not final
	/// here; Calculation_Power and Calculation_Price set them later in InitMouseData.
	/// </summary>
	private void MakeMouseInfo() {
		List<MouseData> datas = new List<MouseData>();
		MonoSingleton<LocalDataManager>.instance.MouseInfo_Get(ref datas);

		//데이터가 존재하지 않으면 초기화 데이터 생성
		if(datas.Count == 0) {
			CreateMouseInfo(GDE_Mouse_Type.GDE_Wheel, true);
			CreateMouseInfo(GDE_Mouse_Type.GDE_Mouse_Tui, true);
			CreateMouseInfo(GDE_Mouse_Type.GDE_Mouse_Rui);
			CreateMouseInfo(GDE_Mouse_Type.GDE_Mouse_Squirrel);
			CreateMouseInfo(GDE_Mouse_Type.GDE_Mouse_GoldenHamster);
			CreateMouseInfo(GDE_Mouse_Type.GDE_Mouse_GuineaPig);
			CreateMouseInfo(GDE_Mouse_Type.GDE_Mouse_Mice);
			CreateMouseInfo(GDE_Mouse_Type.GDE_Mouse_DwarfHamster);
			CreateMouseInfo(GDE_Mouse_Type.GDE_Mouse_Roboroboski);
			CreateMouseInfo(GDE_Mouse_Type.GDE_Mouse_Hedgehog);
			CreateMouseInfo(GDE_Mouse_Type.GDE_Mouse_Gerbil);
			CreateMouseInfo(GDE_Mouse_Type.GDE_Mouse_FlyingSquirrel);
			CreateMouseInfo(GDE_Mouse_Type.GDE_Mouse_Rabbit);
		} else {
			for(int i = 0; i < datas.Count; i++) {
				LoadMouseInfo(datas[i]);
			}
		}
	}


	/// <summary>
	/// On an empty list every mouse type gets its costume 0 entry; otherwise each saved entry is
	/// relinked to its shop row by costume number, and an entry with no matching row keeps whatever
	/// dbData it was loaded with.
	/// </summary>
	private void LoadMouseCostumeData() {
		MonoSingleton<LocalDataManager>.instance.MouseCostumePurchaseInfo_Get(ref mouseCostume_PurchaseList);

		//데이터가 존재하지 않으면 초기화 데이터 생성
		if(mouseCostume_PurchaseList.Count == 0) {
			AddMouseCostumePurchaseData(GDE_Mouse_Type.GDE_Wheel);
			AddMouseCostumePurchaseData(GDE_Mouse_Type.GDE_Mouse_Tui);
			AddMouseCostumePurchaseData(GDE_Mouse_Type.GDE_Mouse_Rui);
			AddMouseCostumePurchaseData(GDE_Mouse_Type.GDE_Mouse_Squirrel);
			AddMouseCostumePurchaseData(GDE_Mouse_Type.GDE_Mouse_GoldenHamster);
			AddMouseCostumePurchaseData(GDE_Mouse_Type.GDE_Mouse_GuineaPig);
			AddMouseCostumePurchaseData(GDE_Mouse_Type.GDE_Mouse_Mice);
			AddMouseCostumePurchaseData(GDE_Mouse_Type.GDE_Mouse_DwarfHamster);
			AddMouseCostumePurchaseData(GDE_Mouse_Type.GDE_Mouse_Roboroboski);
			AddMouseCostumePurchaseData(GDE_Mouse_Type.GDE_Mouse_Hedgehog);
			AddMouseCostumePurchaseData(GDE_Mouse_Type.GDE_Mouse_Gerbil);
			AddMouseCostumePurchaseData(GDE_Mouse_Type.GDE_Mouse_FlyingSquirrel);
			AddMouseCostumePurchaseData(GDE_Mouse_Type.GDE_Mouse_Rabbit);
		} else {
			// 아이템이 존재하면 DataMar에서 필요한 정보 가져오기
			for(int i = 0; i < mouseCostume_PurchaseList.Count; i++) {
				List<GDS_ClientDefine.GDS_ShopCloset> temp;
				if(GameData.GetInstance().DB_ShopClosetDataMgr.TryGetValue(mouseCostume_PurchaseList[i].type, out temp) == true) {
					for(int j = 0; j < temp.Count; j++) {
						if(temp[j].Costume == mouseCostume_PurchaseList[i].costume) {
							mouseCostume_PurchaseList[i].dbData = temp[j];
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Skips a type and costume pair already owned, and adds nothing when the shop table has no row
	/// with that costume. A non-zero costume adds its Buff to iBuffVal and raises power at once:
	/// Buff is in permil, so cPower 2,000 and Buff 100 gain 2,000 × 0.1 = 200, which also goes to
	/// GameData per tap for GDE_Wheel or per second otherwise. A mouse still at level 0 has cPower
	/// 0 after load and gains nothing.
	/// </summary>
	public void AddMouseCostumePurchaseData(GDE_Mouse_Type _type, int _iCostume = 0) {
		if(HasMouseCostume(_type, _iCostume) == true) {
			return;
		}

		List<GDS_ClientDefine.GDS_ShopCloset> temp;
		if(GameData.GetInstance().DB_ShopClosetDataMgr.TryGetValue(_type, out temp) == true) {
			// 채우기
			for(int i = 0; i < temp.Count; i++) {
				if(temp[i].Costume == _iCostume) {
					MouseCostumeData data = new MouseCostumeData();
					data.type = _type;
					data.costume = _iCostume;
					data.dbData = temp[i];
					mouseCostume_PurchaseList.Add(data);
					//버프저장 ( 0.1이 10% )
                    if (_iCostume != 0) {
                        MouseInfo mInfo = GetMouseInfo(_type);
                        if (mInfo != null) {
                            mInfo.iBuffVal += data.dbData.Buff;
                            //실제 물량에 반영 ( 기본 물량 * 0.1f ) +@
                            CalTempData.Clear();
                            CalTempData.Add(mInfo.cPower.GetData());
                            CalTempData.Mul(data.dbData.Buff * 0.001f);
                            mInfo.cPower.Add(CalTempData.GetData());

                            if (_type == GDE_Mouse_Type.GDE_Wheel) {
                                GameData.GetInstance().AddElectricity_PerTap(CalTempData.GetData());
                            } else {
                                GameData.GetInstance().AddElectricity_PerSec(CalTempData.GetData());
                            }
                        }
                    }
					break;
				}
			}
		}
	}

	/// <summary>
	/// Looks only in the GDE_Mouse_Tui shop rows, and returns true as soon as one set row's own
	/// mouse type and costume is owned.
	/// </summary>
	public bool HasSetItemData() {
		List<GDS_ClientDefine.GDS_ShopCloset> temp;
		if(GameData.GetInstance().DB_ShopClosetDataMgr.TryGetValue(GDE_Mouse_Type.GDE_Mouse_Tui, out temp) == true) {
			for(int i = 0; i < temp.Count; i++) {
				if(temp[i].IsSet == 1) {
					if(HasMouseCostume(temp[i].MouseType, temp[i].Costume)) {
						return true;
					}
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Handles only the first set row in the type's shop list, because of the break; the buff is
	/// added only when that costume is new, but TryChangeCostume equips it either way and refreshes
	/// the open window.
	/// </summary>
	public void AddMouseCostumePurchaseData_ForSetItem(GDE_Mouse_Type _type) {
		List<GDS_ClientDefine.GDS_ShopCloset> temp;
		if(GameData.GetInstance().DB_ShopClosetDataMgr.TryGetValue(_type, out temp) == true) {
			// 채우기
			for(int i = 0; i < temp.Count; i++) {
				if(temp[i].IsSet == 1) {
					if(!HasMouseCostume(temp[i].MouseType, temp[i].Costume)) {
						MouseCostumeData data = new MouseCostumeData();
						data.type = _type;
						data.costume = temp[i].Costume;
						data.dbData = temp[i];
						mouseCostume_PurchaseList.Add(data);
						//버프저장 ( 0.1이 10% )
						MouseInfo mInfo = GetMouseInfo(_type);
                        if (mInfo != null) {
                            mInfo.iBuffVal += data.dbData.Buff;
                            //실제 물량에 반영 ( 기본 물량 * 0.1f ) +@
                            CalTempData.Clear();
                            CalTempData.Add(mInfo.cPower.GetData());
                            CalTempData.Mul(data.dbData.Buff * 0.001f);
                            mInfo.cPower.Add(CalTempData.GetData());

                            if (_type == GDE_Mouse_Type.GDE_Wheel) {
                                GameData.GetInstance().AddElectricity_PerTap(CalTempData.GetData());
                            } else {
                                GameData.GetInstance().AddElectricity_PerSec(CalTempData.GetData());
                            }
                        }
					}
					TryChangeCostume(temp[i].MouseType, temp[i].Costume);
					break;
				}
			}
		}
	}

	#endregion

	/// <summary>
	/// IDs 1, 2 and 3 grant ThreeFriends; ID 4 counts only for the no-ads check below.
	/// </summary>
	public bool HasThreeFriendShopEtcPurchaseData() {
		if(0 < ShopEtcData_PurchaseList.Count) {
			for(int i = 0; i < ShopEtcData_PurchaseList.Count; i++) {
				switch(ShopEtcData_PurchaseList[i].Id) {
					case 1:		// 단품1Tier
					case 2:		// 단품1Tier
					case 3:		// 단품2Tier
						return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// IDs 1, 2 and 4 remove ads; an owned ID 3 alone does not.
	/// </summary>
	public bool HasNoADsShopEtcPurchaseData() {
		if(0 < ShopEtcData_PurchaseList.Count) {
			for(int i = 0; i < ShopEtcData_PurchaseList.Count; i++) {
				switch(ShopEtcData_PurchaseList[i].Id) {
					case 1:		// 단품1Tier
					case 2:		// 단품1Tier
					case 4:		// 단품2Tier
						return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Only the first entry with the ID is checked; with _bCheckTier its IsCurrentTier answer is
	/// returned, otherwise owning it is enough.
	/// </summary>
	public bool HasShopEtcPurchaseData(int _iID, bool _bCheckTier) {
		for(int i = 0; i < ShopEtcData_PurchaseList.Count; i++) {
			if(ShopEtcData_PurchaseList[i].Id == _iID) {
				return _bCheckTier ? ShopEtcData_PurchaseList[i].IsCurrentTier() :true;
			}
		}
		return false;
	}

	/// <summary>
	/// Loaded by ref into the list field; it must run before InitPurchaseSetting reads it.
	/// </summary>
	private void LoadShopEtcPurchaseData() {
		MonoSingleton<LocalDataManager>.instance.ShopEtcPurchaseInfo_Get(ref ShopEtcData_PurchaseList);
	}

	/// <summary>
	/// Appends without checking for a duplicate ID and without saving; SaveShopEtcPurchaseData must
	/// be called to keep it.
	/// </summary>
	public void AddShopEtcPurchaseData(int _iID) {
		ShopEtcData data = new ShopEtcData(_iID);
		ShopEtcData_PurchaseList.Add(data);
	}

	public void SaveShopEtcPurchaseData() {
		MonoSingleton<LocalDataManager>.instance.ShopEtcPurchaseInfo_Set(ShopEtcData_PurchaseList);
	}

	#region Interior

	/// <summary>
	/// An empty list gets costume 0 for all four interior types through
	/// AddInteriorCostumePurchaseData, which applies their buffs and events. Otherwise each saved
	/// entry is relinked to its shop row and its Buff is added to the matching sum without firing
	/// events, and a save lacking any Poo or Lamp entry gets costume 0 for that type.
	/// </summary>
	private void LoadInteriorCostumeData() {
		MonoSingleton<LocalDataManager>.instance.InteriorCostumePurchaseInfo_Get(ref interiorCostume_PurchaseList);

		//데이터가 존재하지 않으면 초기화 데이터 생성
		if(interiorCostume_PurchaseList.Count == 0) {
			AddInteriorCostumePurchaseData(GDE_Interior_Type.GDE_Interior_BG);
			AddInteriorCostumePurchaseData(GDE_Interior_Type.GDE_Interior_Bowl);
			AddInteriorCostumePurchaseData(GDE_Interior_Type.GDE_Interior_Poo);
			AddInteriorCostumePurchaseData(GDE_Interior_Type.GDE_Interior_Lamp);
		} else {
			bool hasPoo = false;
			bool hasLamp = false;
			// 아이템이 존재하면 DataMar에서 필요한 정보 가져오기
			for(int i = 0; i < interiorCostume_PurchaseList.Count; i++) {
				switch(interiorCostume_PurchaseList[i].type) {
					case GDE_Interior_Type.GDE_Interior_Poo:
						hasPoo = true;
						break;
					case GDE_Interior_Type.GDE_Interior_Lamp:
						hasLamp = true;
						break;
				}

				List<GDS_ClientDefine.GDS_ShopInterior> temp;
				if(GameData.GetInstance().DB_ShopInteriorDataMgr.TryGetValue(interiorCostume_PurchaseList[i].type, out temp) == true) {
					for(int j = 0; j < temp.Count; j++) {
						if(temp[j].Costume == interiorCostume_PurchaseList[i].costume) {
							interiorCostume_PurchaseList[i].dbData = temp[j];
							switch(temp[j].InteriorType) {
								case GDE_Interior_Type.GDE_Interior_BG:
									bg_buff += interiorCostume_PurchaseList[i].dbData.Buff;
									break;
								case GDE_Interior_Type.GDE_Interior_Bowl:
									bowl_buff += interiorCostume_PurchaseList[i].dbData.Buff;
									break;
								case GDE_Interior_Type.GDE_Interior_Poo:
									poo_buff += interiorCostume_PurchaseList[i].dbData.Buff;
									break;
								case GDE_Interior_Type.GDE_Interior_Lamp:
									lamp_buff += interiorCostume_PurchaseList[i].dbData.Buff;
									break;
							}
						}
					}
				}
			}
			
			// 혹시 데이터 추가되었는데 데이터에 없으면 추가
			if(!hasPoo) {
				AddInteriorCostumePurchaseData(GDE_Interior_Type.GDE_Interior_Poo);
			}
			if(!hasLamp) {
				AddInteriorCostumePurchaseData(GDE_Interior_Type.GDE_Interior_Lamp);
			}
		}
	}

	/// <summary>
	/// Skips an owned pair and any costume missing from the shop table. A non-zero Buff raises the
	/// type's sum; BG then fires the per-second change event and Lamp the per-tap event, if a
	/// handler is set, while Bowl and Poo change only their sums.
	/// </summary>
	public void AddInteriorCostumePurchaseData(GDE_Interior_Type _type, int _iCostume = 0) {
		if(HasInteriorCostume(_type, _iCostume) == true) {
			return;
		}

		List<GDS_ClientDefine.GDS_ShopInterior> temp;
		if(GameData.GetInstance().DB_ShopInteriorDataMgr.TryGetValue(_type, out temp) == true) {
			// 채우기
			for(int i = 0; i < temp.Count; i++) {
				if(temp[i].Costume == _iCostume) {
					InteriorCostumeData data = new InteriorCostumeData();
					data.type = _type;
					data.costume = _iCostume;
					data.dbData = temp[i];

					if(data.dbData.Buff != 0) {
						switch(data.type) {
							case GDE_Interior_Type.GDE_Interior_BG:
								bg_buff += data.dbData.Buff;
								if(GameData.OnEventChangeElectricity_Per_Sec != null) {
									GameData.OnEventChangeElectricity_Per_Sec();
								}
								break;
							case GDE_Interior_Type.GDE_Interior_Bowl:
								bowl_buff += data.dbData.Buff;
								break;
							case GDE_Interior_Type.GDE_Interior_Poo:
								poo_buff += data.dbData.Buff;
								break;
							case GDE_Interior_Type.GDE_Interior_Lamp:
								lamp_buff += data.dbData.Buff;
								if(GameData.OnEventChangeElectricity_Per_Tap != null) {
									GameData.OnEventChangeElectricity_Per_Tap();
								}
								break;
						}
					}

					interiorCostume_PurchaseList.Add(data);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Works on the first set row only; the buff and list entry are added only when that costume is
	/// new, but TryInteriorCostume always equips it, which also saves InteriorDataDic and refreshes
	/// the open window.
	/// </summary>
	public void AddInteriorCostumePurchaseData_ForSetItem(GDE_Interior_Type _type) {

		List<GDS_ClientDefine.GDS_ShopInterior> temp;
		if(GameData.GetInstance().DB_ShopInteriorDataMgr.TryGetValue(_type, out temp) == true) {
			// 채우기
			for(int i = 0; i < temp.Count; i++) {
				if(temp[i].IsSet == 1) {
					if(!HasInteriorCostume(temp[i].InteriorType, temp[i].Costume)) {
						InteriorCostumeData data = new InteriorCostumeData();
						data.type = _type;
						data.costume = temp[i].Costume;
						data.dbData = temp[i];

						if(data.dbData.Buff != 0) {
							switch(data.type) {
								case GDE_Interior_Type.GDE_Interior_BG:
									bg_buff += data.dbData.Buff;
									if(GameData.OnEventChangeElectricity_Per_Sec != null) {
										GameData.OnEventChangeElectricity_Per_Sec();
									}
									break;
								case GDE_Interior_Type.GDE_Interior_Bowl:
									bowl_buff += data.dbData.Buff;
									break;
								case GDE_Interior_Type.GDE_Interior_Poo:
									poo_buff += data.dbData.Buff;
									break;
								case GDE_Interior_Type.GDE_Interior_Lamp:
									lamp_buff += data.dbData.Buff;
									if(GameData.OnEventChangeElectricity_Per_Tap != null) {
										GameData.OnEventChangeElectricity_Per_Tap();
									}
									break;
							}
						}
						interiorCostume_PurchaseList.Add(data);
					}
					TryInteriorCostume(temp[i].InteriorType, temp[i].Costume);
					break;
				}
			}
		}
	}

	#endregion

	/// <summary>
	/// A new entry's power and price stay empty until Calculation_Power and Calculation_Price run;
	/// _bDefault gives level 1 instead of 0.
	/// </summary>
	private void CreateMouseInfo(GDE_Mouse_Type _type, bool _bDefault = false) {
		MouseInfo data = new MouseInfo();
		data.type = _type;
		data.iLv = _bDefault == true ? 1 : 0;
		data.iCostum = 0;
		data.dbData = GameData.GetInstance().GetMouseData(_type);
		mouseDataDic.Add(_type, data);
	}

	/// <summary>
	/// cPower and cCurrency are seeded with the table's base power and price, but Calculation_Power
	/// and Calculation_Price clear and rebuild both during InitMouseData.
	/// </summary>
	private void LoadMouseInfo(MouseData _data) {
		GDS_ClientDefine.GDS_MouseLevel dbData = GameData.GetInstance().GetMouseData(_data.type);
		MouseInfo mouseInfo = new MouseInfo();
		mouseInfo.type = _data.type;
		mouseInfo.iLv = _data.iLv;
		mouseInfo.iCostum = _data.iCostum;
		mouseInfo.cPower.Add(dbData.Power);
		mouseInfo.cCurrency.Add(dbData.Price, dbData.Price_Unit);
		mouseInfo.dbData = dbData;
		mouseDataDic.Add(_data.type, mouseInfo);
	}

	/// <summary>
	/// Only mice above level 0 get an object, so unbought types have no entry in mouseObjDic until
	/// UpGrade_Mouse spawns them.
	/// </summary>
	private void MakeMouseObject() {
		foreach(KeyValuePair<GDE_Mouse_Type, MouseInfo> _data in mouseDataDic) {
			if(_data.Value != null && _data.Value.iLv > 0) {
				LoadMousePrefab(_data.Key, _data.Value.iCostum);
			}
		}
	}

	/// <summary>
	/// Builds InteriorDataDic from the save, or from costume 0 of all four types when the save is
	/// empty, adds Poo and Lamp when they are missing, then shows each chosen costume through
	/// UIManager. A type saved twice makes Dictionary.Add throw.
	/// </summary>
	private void MakeInteriorObject() {
		List<InteriorData> datas = new List<InteriorData>();
		MonoSingleton<LocalDataManager>.instance.InteriorInfo_Get(ref datas);

		//데이터가 존재하지 않으면 초기화 데이터 생성
		if(datas.Count == 0) {
			CreatInteriorData(GDE_Interior_Type.GDE_Interior_BG);
			CreatInteriorData(GDE_Interior_Type.GDE_Interior_Bowl);
			CreatInteriorData(GDE_Interior_Type.GDE_Interior_Poo);
			CreatInteriorData(GDE_Interior_Type.GDE_Interior_Lamp);
		} else {
			bool hasPoo = false;
			bool hasLamp = false;
			for(int i = 0; i < datas.Count; i++) {
				switch(datas[i].type) {
					case GDE_Interior_Type.GDE_Interior_Poo:
						hasPoo = true;
						break;
					case GDE_Interior_Type.GDE_Interior_Lamp:
						hasLamp = true;
						break;
				}
				CreatInteriorData(datas[i].type, datas[i].iCostum);
			}

			// 혹시 데이터 추가되었는데 데이터에 없으면 추가
			if(!hasPoo) {
				CreatInteriorData(GDE_Interior_Type.GDE_Interior_Poo);
			}
			if(!hasLamp) {
				CreatInteriorData(GDE_Interior_Type.GDE_Interior_Lamp);
			}
		}

		//데이터
		foreach(KeyValuePair<GDE_Interior_Type, InteriorData> _info in InteriorDataDic) {
			if(_info.Value != null) {
				switch(_info.Value.type) {
					case GDE_Interior_Type.GDE_Interior_BG:
						UIManager.instance.TryChangeBGCostume(_info.Value.iCostum);
						break;
					case GDE_Interior_Type.GDE_Interior_Bowl:
						UIManager.instance.TryChangeBowlCostume(_info.Value.iCostum);
						break;
					case GDE_Interior_Type.GDE_Interior_Poo:
						UIManager.instance.TryChangePooCostume(_info.Value.iCostum);
						break;
					case GDE_Interior_Type.GDE_Interior_Lamp:
						UIManager.instance.TryChangeLampCostume(_info.Value.iCostum);
						break;
				}
			}
		}
	}

	private void CreatInteriorData(GDE_Interior_Type _eType, int _iCostume = 0) {
		InteriorData data = new InteriorData();
		data.type = _eType;
		data.iCostum = _iCostume;
		InteriorDataDic.Add(data.type, data);
	}
	
	/// <summary>
	/// An unknown type changes nothing but still saves and refreshes the window.
	/// </summary>
	public void TryInteriorCostume(GDE_Interior_Type _eType, int _iCostume) {
		InteriorData _data;
		if(InteriorDataDic.TryGetValue(_eType, out _data)) {
			_data.iCostum = _iCostume;

			switch(_eType) {
				case GDE_Interior_Type.GDE_Interior_BG:
					UIManager.instance.TryChangeBGCostume(_iCostume);
					break;
				case GDE_Interior_Type.GDE_Interior_Bowl:
					UIManager.instance.TryChangeBowlCostume(_iCostume);
					break;
				case GDE_Interior_Type.GDE_Interior_Poo:
					UIManager.instance.TryChangePooCostume(_iCostume);
					break;
				case GDE_Interior_Type.GDE_Interior_Lamp:
					UIManager.instance.TryChangeLampCostume(_iCostume);
					break;
			}
		}
		// 저장
		SaveInteriorData();
		UIManager.instance.WindowRefresh();
	}

	/// <summary>
	/// Writes new objects holding only type and costume, not the dictionary's own entries.
	/// </summary>
	public void SaveInteriorData() {
		List<InteriorData> datas = new List<InteriorData>();
		foreach(KeyValuePair<GDE_Interior_Type, InteriorData> _data in InteriorDataDic) {
			if(_data.Value != null) {
				InteriorData data = new InteriorData();
				data.type = _data.Value.type;
				data.iCostum = _data.Value.iCostum;
				datas.Add(data);
			}
		}
		MonoSingleton<LocalDataManager>.instance.InteriorInfo_Set(datas);
	}


	public void SaveInteriorCostumePurchaseData() {
		MonoSingleton<LocalDataManager>.instance.InteriorCostumePurchaseInfo_Set(interiorCostume_PurchaseList);
	}

	public void SaveMouseCostumePurchaseData() {
		MonoSingleton<LocalDataManager>.instance.MouseCostumePurchaseInfo_Set(mouseCostume_PurchaseList);
	}

	/// <summary>
	/// Only type, level and costume are stored; power, price and buff are rebuilt at the next load.
	/// </summary>
	public void SaveMouseData() {
		if(m_bLoaded == false) {
			return;
		}
		List<MouseData> datas = new List<MouseData>();
		foreach(KeyValuePair<GDE_Mouse_Type, MouseInfo> _data in mouseDataDic) {
			if(_data.Value != null) {
				MouseData data = new MouseData();

				data.type = _data.Value.type;
				data.iLv = _data.Value.iLv;
				data.iCostum = _data.Value.iCostum;

				datas.Add(data);
			}
		}
		MonoSingleton<LocalDataManager>.instance.MouseInfo_Set(datas);
	}

	/// <summary>
	/// GDE_Wheel is drawn by UIManager, so only its costume is passed on. An existing object gets
	/// the new sprite and is put back under Mouse_Root at scale one; otherwise the prefab from
	/// GameData is added as a child of Mouse_Root through NGUITools.AddChild and registered in
	/// mouseObjDic.
	/// </summary>
	private void LoadMousePrefab(GDE_Mouse_Type _type, int _iCustume) {
		if(_type == GDE_Mouse_Type.GDE_Wheel) {
			UIManager.instance.TryChangeWheelCostume(_iCustume);
		} else {
			Mouse oldObj;
			if(mouseObjDic.TryGetValue(_type, out oldObj)) {
				//여기서 코스튬 바꿔줘야함
				oldObj.InitMouseSprite(_type, _iCustume);
				oldObj.transform.parent = Mouse_Root.transform;
				oldObj.transform.localScale = Vector3.one;
			} else {
				oldObj = GameData.GetInstance().GetMousePrefab(_type);
				if(oldObj == null) {
					Debug.LogError(string.Format("MousePrefab Load Error {0}", _type.ToString()));
				}

				oldObj = NGUITools.AddChild(Mouse_Root.gameObject, oldObj.gameObject).GetComponent<Mouse>();
				oldObj.InitMouseSprite(_type, _iCustume);

				oldObj.transform.localScale = Vector3.one;

				mouseObjDic.Add(_type, oldObj);
			}
		}
	}

	#region otherInfo

	//방치 갱신 종목
	private void LoadStockBoughtData() {
		// Loaded by ref; ChangeStockBoughtData saves the list again after every change.
		MonoSingleton<LocalDataManager>.instance.StockBoughtInfo_Get(ref StockBoughtDataList);
	}

	private void SaveStockBoughtData() {
		MonoSingleton<LocalDataManager>.instance.StockBoughtInfo_Set(StockBoughtDataList);
    }

    /// <summary>
    /// Buying an owned id keeps its first timeBought, and selling removes only the first match;
    /// both paths save, even when nothing changed.
    /// </summary>
    public void ChangeStockBoughtData(int _iId, bool _bBuy) {
		if(_bBuy) {
			StockBoughtData data = FindStockBoughtData(_iId);
			if(data == null) {
				data = new StockBoughtData();
				data.Id = _iId;
				data.timeBought = MonoSingleton<TimeManager>.instance.GetRealTime;
				StockBoughtDataList.Add(data);
			}
		} else {
			for(int i = 0; i < StockBoughtDataList.Count; i++ ) {
				if(StockBoughtDataList[i].Id == _iId) {
					StockBoughtDataList.RemoveAt(i);
					break;
				}
			}
		}
		SaveStockBoughtData();
    }

	public StockBoughtData FindStockBoughtData(int _iId) {
		for(int i = 0; i < StockBoughtDataList.Count; i++) {
			if(StockBoughtDataList[i].Id == _iId) {
				return StockBoughtDataList[i];
			}
		}
		return null;
	}

	//발전소
	private void LoadPowerPlantBoughtData() {
		// Rebuilds powerstation_buff from the saved ids; ids that GameData does not know are
		// skipped.
		MonoSingleton<LocalDataManager>.instance.PowerPlantBoughtInfo_Get(ref PowerPlantBoughtDataList);
		for(int i = 0; i < PowerPlantBoughtDataList.Count; i++) {
			GDS_ClientDefine.GDS_PowerStation data = GameData.GetInstance().GetPowerStationData(PowerPlantBoughtDataList[i].Id);
			if(data != null) {
				powerstation_buff += data.Buff;
			}
		}
	}
	private void SavePowerPlantBouthData() {
		MonoSingleton<LocalDataManager>.instance.PowerPlantBoughtInfo_Set(PowerPlantBoughtDataList);
    }

    /// <summary>
    /// A repeat purchase of the same id does nothing. The record is saved before the buff is looked
    /// up, so an id that GameData lacks is still stored but adds no buff.
    /// </summary>
    public void BuyPowerPlant(int _iId) {
		PowerPlantBoughtData data = FindPowerPlantBoughtData(_iId);
		if(data == null) {
			data = new PowerPlantBoughtData();
			data.Id = _iId;
			PowerPlantBoughtDataList.Add(data);
			SavePowerPlantBouthData();
			GDS_ClientDefine.GDS_PowerStation db = GameData.GetInstance().GetPowerStationData(data.Id);
			if(db != null) {
				powerstation_buff += db.Buff;
				if(GameData.OnEventChangeElectricity_Per_Tap != null) {
					GameData.OnEventChangeElectricity_Per_Tap();
				}
			}
		}
    }

	public PowerPlantBoughtData FindPowerPlantBoughtData(int _iId) {
		for(int i = 0; i < PowerPlantBoughtDataList.Count; i++) {
			if(PowerPlantBoughtDataList[i].Id == _iId) {
				return PowerPlantBoughtDataList[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Sets every StartTime to DateTime.MinValue without saving; a later ChangeArbeitData call
	/// saves the list.
	/// </summary>
	public void ArbeitDataTimeChange() {
		for(int i = 0; i < ArbeitDataList.Count; i++) {
			ArbeitDataList[i].StartTime = DateTime.MinValue;
		}
	}

	//알바당 이벤트처리
	private void LoadArbeitData() {
		MonoSingleton<LocalDataManager>.instance.ArbeitInfo_Get(ref ArbeitDataList);
	} 

	private void SaveArbeitData() {
		MonoSingleton<LocalDataManager>.instance.ArbeitInfo_Set(ArbeitDataList);
    }

	/// <summary>
	/// Starting an unknown id creates it with Count 0; starting a known one restarts its StartTime.
	/// Stopping adds 1 to Count only while Doing is true, so a second stop in a row does not count
	/// twice. Every call saves.
	/// </summary>
	public void ChangeArbeitData(int _iId, bool _bStart) {
		ArbeitData data = FindArbeitData(_iId);
		if(_bStart) {
			if(data == null) {
				data = new ArbeitData();
				data.Id = _iId;
				data.StartTime = MonoSingleton<TimeManager>.instance.GetRealTime;
				data.Doing = true;
				data.Count = 0;
				ArbeitDataList.Add(data);
			} else {
				data.StartTime = MonoSingleton<TimeManager>.instance.GetRealTime;
				data.Doing = true;
			}
		} else {
			if(data != null) {
				if(data.Doing) {
					data.Doing = false;
					data.Count++;
				}
			}
		}
		SaveArbeitData();
    }

	public ArbeitData FindArbeitData(int _iId) {
		for(int i = 0; i < ArbeitDataList.Count; i++) {
			if(ArbeitDataList[i].Id == _iId) {
				return ArbeitDataList[i];
			}
		}
		return null;
	}
	#endregion

	#region 마우스 계산

	//레벨 올리기 / 초기 계산
	private long Cal_MulPower(int _iLv) {
		//계산된 총 가격
		long lTotal = 0;

		//레벨이 5이하 일때 연산 압에서 증가 값이 1 미만이 나온다 그래서 바로 증가 값을 곱해서 가격 구함 
		if(_iLv < 6) {
			// Below level 6 the per-level step floor(0.3 × i) + 1 is summed directly: levels 1 to
			// 5 add 1, 1, 1, 2, 2, so level 5 gives 7 and level 0 gives 0.
			for(int i = 1; i < _iLv + 1; i++) {
				//소수점 내림 (int로 형변환)
				lTotal += (long)(i * 0.3) + 1;
			}	//for
		} else {
			//(더 작은 가격을 계산하기 위한)multiple 
			int _iCurTempMul = _iLv % 10;
			// Each constant is the multiplier + 1 at the first level of its residue from 6 to 15,
			// so the count of tens starts at level 6: level 27 gives 2 and the case 7 constant 13.
			// Over the first ten levels from there the multiplier grows by the constant + 30, but
			// for residues 0 to 5 by 1, 2, 3, 4, 6 and 8 less, which those cases take off each ten.
			long _iCurMul = (_iLv - 6) / 10;
			switch(_iCurTempMul) {
				case 0:
					lTotal = Cal_Power(23, _iCurMul) - _iCurMul;
					break;
				case 1:
					lTotal = Cal_Power(27, _iCurMul) - 2 * _iCurMul;
					break;
				case 2:
					lTotal = Cal_Power(31, _iCurMul) - 3 * _iCurMul;
					break;
				case 3:
					lTotal = Cal_Power(35, _iCurMul) - 4 * _iCurMul;
					break;
				case 4:
					lTotal = Cal_Power(40, _iCurMul) - 6 * _iCurMul;
					break;
				case 5:
					lTotal = Cal_Power(45, _iCurMul) - 8 * _iCurMul;
					break;
				case 6:
					lTotal = Cal_Power(10, _iCurMul);
					break;
				case 7:
					lTotal = Cal_Power(13, _iCurMul);
					break;
				case 8:
					lTotal = Cal_Power(16, _iCurMul);
					break;
				case 9:
					lTotal = Cal_Power(19, _iCurMul);
					break;
			}

			// The constants are one above the total, hence the subtraction. Level 16 has residue 6
			// and one ten: Cal_Power(10, 1) = 50, minus 1 gives 49, which is level 10's 22 plus
			// the steps 4, 4, 4, 5, 5, 5 of levels 11 to 16.
			lTotal -= 1;
		}

		return lTotal;
	}

	//레벨 올리기 / 레벨 11부터 계산 레벨 계산을 1에서 부터 합해서 나누면 11레벨 부터 계산이 되서 계산을 했습니다!
	long Cal_Power(long _ulDefine, long _ulVal) {
		// Both branches compute the triangular number n(n + 1) / 2 for n = _ulVal without
		// fractions, so the result is _ulDefine × (n + 1) + 30 × n(n + 1) / 2. Example n = 3: 3 +
		// 2 × 1 + 1 = 6, and with _ulDefine 10 the result is 10 + 30 + 180 = 220.
		long _uliCal = 0;

		// 짝 수
		if(_ulVal % 2 == 0) {
			_uliCal = _ulVal + (_ulVal - 1) * (long)(_ulVal * 0.5);
		} else {
			_uliCal = _ulVal + (_ulVal - 1) * (long)((_ulVal - 1) * 0.5) + (long)((_ulVal - 1) * 0.5);
		}

		//계산식 특정 몬스터는 - 계산식! _ ulVal 이 10 보다 클떄
		return _ulDefine + _ulDefine * _ulVal + 30 * _uliCal;
	}

	//액티브 값 항상 계산
	private IEnumerator Calculation_Power() {
		// For each mouse, iBuffVal is rebuilt from all owned costumes of its type, and cPower from
		// the table power and Cal_MulPower of the level through BigData.Mul. Example: level 5
		// gives the factor 7, and an iBuffVal of 100 then adds a tenth of that power.
		foreach(KeyValuePair<GDE_Mouse_Type, MouseInfo> _info in mouseDataDic) {
			if(_info.Value != null) {
				//버프 값 넣어주기
				_info.Value.iBuffVal = GetMouseCostumeBuffValue(_info.Key);

				//db에 있는 노말 값받아오기
				GDS_ClientDefine.GDS_MouseLevel gData = GameData.GetInstance().GetMouseData(_info.Key);

				//db에 있는 마우스에 현재 값 받아오기
				CalTempData.Clear();
				CalTempData.Add(gData.Power);					//현재 값에 db에 있는 파워 더하기
				long _uilvCal = Cal_MulPower(_info.Value.iLv);			//현재 레벨에 맞는 증가 값 만큼 파워 증가 시키고
				_info.Value.cPower.Clear();
				// A level-0 mouse keeps cPower cleared and skips the buff and GameData steps.
				if(_uilvCal == 0) continue;
				_info.Value.cPower.Mul(CalTempData.GetData(), _uilvCal);

				//버프 값 계산하기
				if(_info.Value.iBuffVal != 0) {
					CalTempData.Clear();
					CalTempData.Add(_info.Value.cPower.GetData());
					CalTempData.Mul(_info.Value.iBuffVal * 0.001f);
					_info.Value.cPower.Add(CalTempData.GetData());
				}

				//여기서 조건 처리 마우스타입 휠이면 탭 증가 값 증가 아니면 자동 증가 값 증가
				if(_info.Value.type == GDE_Mouse_Type.GDE_Wheel) {
					GameData.GetInstance().AddElectricity_PerTap(_info.Value.cPower.GetData());
				} else {
					GameData.GetInstance().AddElectricity_PerSec(_info.Value.cPower.GetData());
				}
			}
		}
		yield return null;
	}
	
	/// <summary>
	/// Returns the power gained by _iUpLv more levels above iLv, with the mouse's costume buff
	/// applied to that gain. Example: iLv 4 with 2 levels steps through levels 5 and 6 and adds 2 +
	/// 2 = 4, the same as Cal_MulPower(6) - Cal_MulPower(4) = 9 - 5.
	/// </summary>
	public BigData Calculation_Power(MouseInfo _mouseInfo, int _iUpLv) {
		power.Clear();

		CalTempData.Clear();
		CalTempData.Add(_mouseInfo.dbData.Power);	//현재 값에 db에 있는 파워 더하기
		long _uilvCal = 0;									//현재 레벨에 맞는 증가 값 만큼 파워 증가 시키고
		// More than 9 levels uses the difference of two cumulative values. Fewer levels step per
		// level through iLv + 1 to iLv + _iUpLv, with Cal_MulPower's index, which starts at 1.
		if(_iUpLv > 9) {
			_uilvCal = Cal_MulPower(_mouseInfo.iLv + _iUpLv) - Cal_MulPower(_mouseInfo.iLv);
		}
		else {
			for(int i = _mouseInfo.iLv + 1; i <= (_mouseInfo.iLv + _iUpLv); i++) {
				//소수점 내림
				_uilvCal += (long)(i * 0.3) + 1;
			}
		}

		// With no gain, power stays cleared and the buff step adds nothing.
		if(_uilvCal != 0) {
			power.Mul(CalTempData.GetData(), _uilvCal);
		}

		//버프 값 계산하기
		if(_mouseInfo.iBuffVal != 0) {
			CalTempData.Clear();
			CalTempData.Add(power.GetData());
			CalTempData.Mul(_mouseInfo.iBuffVal * 0.001f);
			power.Add(CalTempData.GetData());
		}


		return power;
	}

	//가격 계산
	private IEnumerator Calculation_Price() {
		// Sets each mouse's cCurrency to the price of the single next level from its current
		// level, level 0 included.
		foreach(KeyValuePair<GDE_Mouse_Type, MouseInfo> _info in mouseDataDic) {
			if(_info.Value != null) {
				_info.Value.cCurrency.Clear();
				_info.Value.cCurrency.Add(Calculation_Price(_info.Value, _info.Value.iLv, 1).GetData());
            }
		}
		yield return null;
	}

	/// <summary>
	/// Total price of _iTotalUpLv levels from the mouse's current level, held in allPrice rather
	/// than in price.
	/// </summary>
	public BigData Calculation_AllPrice(MouseInfo _mouseinfo, int _iTotalUpLv) {
		allPrice.Clear();
		allPrice.Add(Calculation_Price(_mouseinfo, _mouseinfo.iLv, _iTotalUpLv).GetData());
		
		return allPrice;
	}

	/// <summary>
	/// Returns the price of _iUpLv levels starting at _iCurLv. CalTempData first gets a per-step
	/// rate: for GDE_Wheel the truncated int of Price × PriceUp_Ratio × 0.001, so 100 and 50 give
	/// 5; for other types Price one Price_Unit lower, times the truncated PriceUp_Ratio / 10, so a
	/// ratio of 25 gives 2.
	/// </summary>
	public BigData Calculation_Price(MouseInfo _mouseinfo, int _iCurLv, int _iUpLv = 1) {
		CalTempData.Clear();
		if(_mouseinfo.type == GDE_Mouse_Type.GDE_Wheel) {
			CalTempData.Add((int)((float)_mouseinfo.dbData.Price * (float)_mouseinfo.dbData.PriceUp_Ratio * 0.001f));	//2개의 값 곱하기! cCurrency * db에서 받아온 값
		} else {
			CalTempData.Add(_mouseinfo.dbData.Price, (_mouseinfo.dbData.Price_Unit - 1));
			CalTempData.Mul((int)(_mouseinfo.dbData.PriceUp_Ratio * 0.1f));
		}
		long temp = 0;
		// Both branches give c(c - 1) / 2 for c = _iCurLv, so _uilCurCal is the triangular number
		// c(c + 1) / 2: level 4 gives 6 + 4 = 10, level 3 gives 3 + 3 = 6, and level 0 gives 0.
		if(_iCurLv % 2 == 0) {
			temp = (_iCurLv - 1) * (long)(_iCurLv * 0.5);
		} else {
			temp = (_iCurLv - 1) * (long)((_iCurLv - 1) * 0.5) + (long)((_iCurLv - 1) * 0.5);
		}
		long _uilCurCal = _iCurLv + temp;
		// With k = _iUpLv - 1, _uilUpSum becomes k(k + 1)(k + 2) / 6 by pairing the terms j × (k +
		// 1 - j) from both ends, with the odd case adding the middle term ((k + 1) / 2)²;
		// _uilUpSum2 is k(k + 1) / 2. Example k = 3: 2 × 3 + 4 = 10, and _uilUpSum2 is 6.
		if(_iUpLv > 1) {
			long _uilUpSum = 0;
			int _iUpTemp = _iUpLv - 1;
			long _uilUpSum2 = 0;
			if(_iUpTemp % 2 == 0) {
				for(int i = 0; i < _iUpTemp * 0.5f; i++) {
					_uilUpSum += (i + 1) * (_iUpTemp - i);
                }
				_uilUpSum *= 2;
				_uilUpSum2 = (_iUpTemp - 1) * (long)(_iUpTemp * 0.5) + _iUpTemp;
			} else {
				for(int i = 0; i < (_iUpTemp - 1) * 0.5f; i++) {
					_uilUpSum += (i + 1) * (_iUpTemp - i);
				}
				_uilUpSum *= 2;
				_uilUpSum += (long)(0.25f * _iUpTemp * (_iUpTemp + 2f) + 0.25f);
				_uilUpSum2 = (_iUpTemp - 1) * (long)((_iUpTemp - 1) * 0.5) + (long)((_iUpTemp - 1) * 0.5) + _iUpTemp;
			}
			// The result equals the sum of the triangular counts of every level paid for, from
			// _iCurLv to _iCurLv + _iUpLv - 1. Example: level 2 with 3 levels gives 3 × 2 + 4 + 3
			// × 3 = 19 = 3 + 6 + 10.
			long _iCalResult = _uilUpSum2 * _iCurLv + _uilUpSum + _iUpLv * _uilCurCal;
			
			price.Clear();
			// The base price is counted once per level bought.
			price.Add((long)_mouseinfo.dbData.Price * _iUpLv, _mouseinfo.dbData.Price_Unit);
			price.Mul(CalTempData.GetData(), _iCalResult);
		} else {
			price.Clear();
			price.Add(_mouseinfo.dbData.Price, _mouseinfo.dbData.Price_Unit);
			price.Mul(CalTempData.GetData(), _uilCurCal);
		}
		return price;
	}

	#endregion

	/// <summary>
	/// Sums Buff over all owned costumes of the type, costume 0 included; an entry without a linked
	/// shop row logs an error and adds nothing.
	/// </summary>
	private int GetMouseCostumeBuffValue(GDE_Mouse_Type _eType) {
		int iBuff = 0;
		for(int i = 0; i < mouseCostume_PurchaseList.Count; i++) {
			if(mouseCostume_PurchaseList[i].type == _eType) {
				if(mouseCostume_PurchaseList[i].dbData == null) {
					Debug.LogError("GetMouseCostomBuffValue _ GDE_ShopCloset is null");
				}
				else {
					iBuff += mouseCostume_PurchaseList[i].dbData.Buff;
				}
			}
		}
		return iBuff;
	}

	/// <summary>
	/// Returns null for a type not in the dictionary.
	/// </summary>
	public MouseInfo GetMouseInfo(GDE_Mouse_Type _eType) {
		MouseInfo info = null;
		mouseDataDic.TryGetValue(_eType, out info);
		return info;
	}

	public InteriorData GetInteriorInfo(GDE_Interior_Type _eType) {
		InteriorData info = null;
		InteriorDataDic.TryGetValue(_eType, out info);
		return info;
	}

	/// <summary>
	/// Returns null for GDE_Wheel and for types with no spawned object.
	/// </summary>
	public Mouse GetMouseObj(GDE_Mouse_Type _eType) {
		Mouse obj = null;
		mouseObjDic.TryGetValue(_eType, out obj);
		return obj;
	}

	/// <summary>
	/// Each spawned mouse is rolled on its own, so 300 permil gives each a 30 percent chance; the
	/// list is cleared first, and the result tells whether any was picked.
	/// </summary>
	public bool GetMouseObjListFromProbability(int _iPermil, ref List<Mouse> _list) {
		_list.Clear();
		foreach(KeyValuePair<GDE_Mouse_Type, Mouse> _obj in mouseObjDic) {
			if(null != _obj.Value) {
				int pro = UnityEngine.Random.Range(0, 1000);
				if(pro < _iPermil) {
					_list.Add(_obj.Value);
				}
			}
		}
		return 0 < _list.Count;
	}

	public Mouse GetRandomMouseObj() {
		// Random.Range with int bounds excludes the upper bound, so every object can be picked;
		// with no objects ElementAt throws, so callers need at least one spawned mouse.
		int iIdx = UnityEngine.Random.Range(0, mouseObjDic.Count);
		return mouseObjDic.ElementAt(iIdx).Value;
	}

	/// <summary>
	/// Counts spawned objects only, which leaves out GDE_Wheel and unbought types.
	/// </summary>
	public int GetMouseObjCount() {
		return mouseObjDic.Count;
	}

	//구매

	//해당 마우스 업글하기
	public bool OnProcessUpGrade(GDE_Mouse_Type _eType, int _iUpgradeLv) {
		// Refuses at the level cap or when fewer levels remain than requested. A level-0 special
		// mouse without ThreeFriends is paid in SunSeed, with a shop popup when short, and
		// UpGrade_Mouse still calls MoneyPay with the regular price; any other case needs money
		// for all requested levels, where an equal amount passes since only Low is refused.
		// Returns true only when UpGrade_Mouse ran.
		MouseInfo info = null;
		if(mouseDataDic.TryGetValue(_eType, out info)) {
			int iRemainLv = GameData.GetInstance().constant_MAX_Level - info.iLv;
			if(iRemainLv <= 0) {
				return false;
			} else if(iRemainLv < _iUpgradeLv) {
				return false;
			}

			if(info.iLv == 0 && !MonoSingleton<MouseManager>.instance.ThreeFriends && GameDefine.IsSpecialMouse(info.type)) {
				if(GameData.GetInstance().CompareWithCurrencyData(CurrencyDataType.SunSeed, (ulong)GameDefine.GetSpecialMousePrice(info.type)) != ECompareType.Low) {
					if(GameData.GetInstance().SubData(CurrencyDataType.SunSeed, GameDefine.GetSpecialMousePrice(info.type))) {
						UpGrade_Mouse(ref info, _iUpgradeLv);
						return true;
					}
				} else {
					UIManager.instance.TryOpenPopUp(PopUpBtnType.TwoBtn, Localization.Get("NotEnoughCurrency"), Localization.Get("NotEnoughCurrency_Explain"), UIManager.instance.Btn_Shop);
				}
			} else {
				if(GameData.GetInstance().CompareWithCurrentMoney(Calculation_AllPrice(info, _iUpgradeLv).GetData()) != ECompareType.Low) {
					UpGrade_Mouse(ref info, _iUpgradeLv);
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Callback handed to SubtitleEvent when a new mouse is first bought; it does nothing unless a
	/// mouse is pending.
	/// </summary>
	void MeetFriendsEvent() {
		if(eventMouseType != GDE_Mouse_Type.GDE_Wheel) {
			UIManager.instance.PopUpMgr.OpenCostume(eventMouseType, 0);
			eventMouseType = GDE_Mouse_Type.GDE_Wheel;
		}
	}

	//해당 마우스 업글 진행     _iUp는 한 번에 몇 레벨 업 시킬지 체크
	private void UpGrade_Mouse(ref MouseInfo _info, int _iUp) {
		// A first purchase plays the mouse's meet event once, if it has one and GameData still
		// needs it, then spawns its object. Price and power gain are taken from the old iLv, so
		// iLv must rise only after both, and cCurrency is rebuilt afterwards for the new level.
		if(_info.iLv == 0) {
			EEvent eventType = GameDefine.GetMouseEventType(_info.type);
			if(eventType != EEvent.End) {
				if(GameData.GetInstance().NeedEvent(eventType)) {
					eventMouseType = _info.type;
					GameManager.instance.SubtitleEvent(_info.type, MeetFriendsEvent);
					GameData.GetInstance().SaveEventInfo(eventType);
				}
			}
			LoadMousePrefab(_info.type, _info.iCostum);
		}

		//최종 값 합계 계산
		int iRemainLv = GameData.GetInstance().constant_MAX_Level - _info.iLv;
		// Clamps to the levels left under constant_MAX_Level: level 98 with a cap of 100 and a
		// request of 10 gives 2.
		int _iCal = (iRemainLv < _iUp) ? iRemainLv : _iUp;

		//돈 소모
		GameData.GetInstance().MoneyPay(Calculation_AllPrice(_info, _iCal).GetData());

		//여기서 조건 처리 마우스타입 휠이면 탭 증가 값 증가 아니면 자동 증가 값 증가
		upgradeTemp.Clear();
		upgradeTemp.Add(Calculation_Power(_info, _iCal).GetData());
		_info.cPower.Add(upgradeTemp.GetData());
		if(_info.type == GDE_Mouse_Type.GDE_Wheel) {
			GameData.GetInstance().AddElectricity_PerTap(upgradeTemp.GetData());
		} else {
			GameData.GetInstance().AddElectricity_PerSec(upgradeTemp.GetData());
		}

		_info.iLv += _iCal;

		//가격 새로 갱신
		_info.cCurrency.Clear();
		_info.cCurrency.Add(Calculation_Price(_info, _info.iLv, 1).GetData());

		//일단 앞의 테스트라 이벤트 코드는 일단 넣어놓습니다
		if(_info.type == GDE_Mouse_Type.GDE_Wheel) {

			// At most one tutorial or event fires per upgrade, the first in this chain whose level
			// threshold is met and whose event is still needed; the rest wait for a later upgrade.
			if(GameData.GetInstance().constant_StartPowerPlantLv <= _info.iLv && GameData.GetInstance().NeedEvent(EEvent.buy_PowerStation)) {
				GameManager.instance.SubtitleEvent(EventSubtitle.EventOther.BuyPowerStation, null);
				GameData.GetInstance().SaveEventInfo(EEvent.buy_PowerStation);
			}
			else if(GameData.GetInstance().constant_StartTutorial_TuiLevelUp <= _info.iLv && GameData.GetInstance().NeedEvent(EEvent.Tutorial_LevelUp_Tui)) {
				GameManager.instance.SubtitleEvent(EventSubtitle.EventOther.LevelUp_Tui);
				GameData.GetInstance().SaveEventInfo(EEvent.Tutorial_LevelUp_Tui);
			}
			else if(GameData.GetInstance().constant_StartCatTutorial <= _info.iLv && GameData.GetInstance().NeedEvent(EEvent.Tutorial_Cat_Appear)) {
				GameManager.instance.SubtitleEvent(EventSubtitle.EventOther.Cat_Appear);
				GameData.GetInstance().SaveEventInfo(EEvent.Tutorial_Cat_Appear);
			}
			else if(GameData.GetInstance().constant_StartBowlTutorial <= _info.iLv && GameData.GetInstance().NeedEvent(EEvent.bowl)) {
				GameManager.instance.SubtitleEvent(EventSubtitle.EventOther.Bowl, GameData.GetInstance().ForceTutorialBuff);
				GameData.GetInstance().SaveEventInfo(EEvent.bowl);
			}
		} else {
			// The landmark, farm and arbeit checks use the level of whichever non-Wheel mouse was
			// upgraded; the type-specific checks below are reached only when none of these three
			// fires.
			if(GameData.GetInstance().constant_StartLandmarkLv <= _info.iLv && GameData.GetInstance().NeedEvent(EEvent.buy_Landmark)) {
				GameManager.instance.SubtitleEvent(EventSubtitle.EventOther.BuyLandmark, null);
				GameData.GetInstance().SaveEventInfo(EEvent.buy_Landmark);
			}
			else if(GameData.GetInstance().constant_StartFactoryLv <= _info.iLv && GameData.GetInstance().NeedEvent(EEvent.buy_Farm)) {
				GameManager.instance.SubtitleEvent(EventSubtitle.EventOther.BuyFarm, null);
				GameData.GetInstance().SaveEventInfo(EEvent.buy_Farm);
			}
			else if(GameData.GetInstance().constant_StartArbeitLv <= _info.iLv && GameData.GetInstance().NeedEvent(EEvent.can_Arbeit)) {
				GameManager.instance.SubtitleEvent(EventSubtitle.EventOther.Arbeit, null);
				GameData.GetInstance().SaveEventInfo(EEvent.can_Arbeit);
			}
			else if(_info.type == GDE_Mouse_Type.GDE_Mouse_Tui) {
				if(GameData.GetInstance().constant_StartMakeFriendsTutorial <= _info.iLv && GameData.GetInstance().NeedEvent(EEvent.Tutorial_Make_Friends)) {
					GameManager.instance.SubtitleEvent(EventSubtitle.EventOther.Make_Friends);
					GameData.GetInstance().SaveEventInfo(EEvent.Tutorial_Make_Friends);
				}
				else if(GameData.GetInstance().constant_StartGachaTutorial <= _info.iLv && GameData.GetInstance().NeedEvent(EEvent.Tutorial_Costume)) {
					GameManager.instance.SubtitleEvent(EventSubtitle.EventOther.Costume);
					GameData.GetInstance().SaveEventInfo(EEvent.Tutorial_Costume);
				}
			}
			else if(_info.type == GDE_Mouse_Type.GDE_Mouse_Rui) {
				if(GameData.GetInstance().constant_StartSpiderTutorial <= _info.iLv && GameData.GetInstance().NeedEvent(EEvent.Tutorial_Spider_Appear)) {
					GameManager.instance.SubtitleEvent(EventSubtitle.EventOther.Spider_Appear);
					GameData.GetInstance().SaveEventInfo(EEvent.Tutorial_Spider_Appear);
				}
			}
			else if(_info.type == GDE_Mouse_Type.GDE_Mouse_GuineaPig) {
				if(GameData.GetInstance().constant_StartRequestAssessment <= _info.iLv && GameData.GetInstance().NeedEvent(EEvent.Request_Assessment)) {
					UIManager.instance.PopUpMgr.OpenRequestAssessment();
					GameData.GetInstance().SaveEventInfo(EEvent.Request_Assessment);
				}
			}
		}
	}

	//임시로 변경 
	public bool IsMouseLock(GDE_Mouse_Type _eType) {
		// Each type unlocks once the type before it in this chain reaches
		// constant_EnableLvForMeetNewChar; GDE_Wheel is never locked, and GDE_Mouse_Tui stays
		// locked while its level-up tutorial is still needed.
		MouseInfo temp = null;
		switch(_eType) {
			case GDE_Mouse_Type.GDE_Wheel:
				return false;
			case GDE_Mouse_Type.GDE_Mouse_Tui:
				return GameData.GetInstance().NeedEvent(EEvent.Tutorial_LevelUp_Tui);
			case GDE_Mouse_Type.GDE_Mouse_Rui:
				temp = GetMouseInfo(GDE_Mouse_Type.GDE_Mouse_Tui);
				break;
			case GDE_Mouse_Type.GDE_Mouse_Squirrel:
				temp = GetMouseInfo(GDE_Mouse_Type.GDE_Mouse_Rui);
				break;
			case GDE_Mouse_Type.GDE_Mouse_GoldenHamster:
				temp = GetMouseInfo(GDE_Mouse_Type.GDE_Mouse_Squirrel);
				break;
			case GDE_Mouse_Type.GDE_Mouse_GuineaPig:
				temp = GetMouseInfo(GDE_Mouse_Type.GDE_Mouse_GoldenHamster);
				break;
			case GDE_Mouse_Type.GDE_Mouse_Mice:
				temp = GetMouseInfo(GDE_Mouse_Type.GDE_Mouse_GuineaPig);
				break;
			case GDE_Mouse_Type.GDE_Mouse_DwarfHamster:
				temp = GetMouseInfo(GDE_Mouse_Type.GDE_Mouse_Mice);
				break;
			case GDE_Mouse_Type.GDE_Mouse_Roboroboski:
				temp = GetMouseInfo(GDE_Mouse_Type.GDE_Mouse_DwarfHamster);
				break;
			case GDE_Mouse_Type.GDE_Mouse_Hedgehog:
				temp = GetMouseInfo(GDE_Mouse_Type.GDE_Mouse_Roboroboski);
				break;
			case GDE_Mouse_Type.GDE_Mouse_Gerbil:
				temp = GetMouseInfo(GDE_Mouse_Type.GDE_Mouse_Hedgehog);
				break;
			case GDE_Mouse_Type.GDE_Mouse_FlyingSquirrel:
				temp = GetMouseInfo(GDE_Mouse_Type.GDE_Mouse_Gerbil);
				break;
			case GDE_Mouse_Type.GDE_Mouse_Rabbit:
				temp = GetMouseInfo(GDE_Mouse_Type.GDE_Mouse_FlyingSquirrel);
				break;
		}

		// Types not listed, or a previous mouse with no info, count as locked.
		if(temp == null) return true;

		return temp.iLv < GameData.GetInstance().constant_EnableLvForMeetNewChar;
	}

	/// <summary>
	/// Linear search over the owned list, also used to block duplicate purchases.
	/// </summary>
	public bool HasMouseCostume(GDE_Mouse_Type _eType, int _iCostume) {
		for(int i = 0; i < mouseCostume_PurchaseList.Count; i++) {
			if(mouseCostume_PurchaseList[i].type == _eType && mouseCostume_PurchaseList[i].costume == _iCostume) {
				return true;
			}
		}
		return false;
	}

	//해당 타입 코스튬 얼마나 구매했는가
	public int HasMouseCostumeCount(GDE_Mouse_Type _eType) {
		// Costume 0 default entries are counted too.
		int iCount = 0;
		for(int i = 0; i < mouseCostume_PurchaseList.Count; i++) {
			if(mouseCostume_PurchaseList[i].type == _eType) {
				iCount++;
			}
		}
		return iCount;
	}

	public void MouseCostumeData_Get(GDE_Mouse_Type _eType, ref List<MouseCostumeData> _list) {
		// The caller's list is cleared and gets the same entry objects, so changes to them also
		// change this class's list.
		_list.Clear();
		for(int i = 0; i < mouseCostume_PurchaseList.Count; i++) {
			if(mouseCostume_PurchaseList[i].type == _eType) {
				_list.Add(mouseCostume_PurchaseList[i]);
			}
		}
	}

	public bool HasInteriorCostume(GDE_Interior_Type _eType, int _iCostume) {
		for(int i = 0; i < interiorCostume_PurchaseList.Count; i++) {
			if(interiorCostume_PurchaseList[i].type == _eType && interiorCostume_PurchaseList[i].costume == _iCostume) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Changes iCostum without saving, so SaveMouseData must run to keep it. A non-Wheel mouse with
	/// no spawned object, such as one still at level 0, only logs an error, though iCostum is still
	/// set.
	/// </summary>
	public void TryChangeCostume(GDE_Mouse_Type _type, int _costume) {
		MouseInfo mInfo = GetMouseInfo(_type);
		if(mInfo != null) {
			mInfo.iCostum = _costume;
			if(_type != GDE_Mouse_Type.GDE_Wheel) {
				Mouse obj = GetMouseObj(_type);
				if(null != obj) {
					obj.InitMouseSprite(_type, _costume);
				} else {
					Debug.LogErrorFormat("ERROR MouseObj is not exist : {0}", _type.ToString());
				}
			} else {
				UIManager.instance.TryChangeWheelCostume(_costume);
			}

			// 현재 열려있는 창 리프레쉬
			UIManager.instance.WindowRefresh();
		}
	}

	/// <summary>
	/// Applies to spawned objects only, so GDE_Wheel is not affected.
	/// </summary>
	public void TryMouseFear(bool _bFear) {
		foreach(KeyValuePair<GDE_Mouse_Type, Mouse> _data in mouseObjDic) {
			if(null != _data.Value) {
				_data.Value.Fear(_bFear);
			}
		}
	}

	/// <summary>
	/// The sound plays once for any buff type but None, and every spawned mouse jumps either way.
	/// </summary>
	public void TryMouseJump(EBuffType eBuffType) {
		if(eBuffType != EBuffType.None) {
			SoundManager.instance.PlayFx(Sound_Fx.farm_sprout);
		}
		foreach(KeyValuePair<GDE_Mouse_Type, Mouse> _data in mouseObjDic) {
			if(null != _data.Value) {
				_data.Value.Jump(eBuffType);
			}
		}
	}

}

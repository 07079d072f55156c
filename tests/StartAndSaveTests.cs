/*
 * Checks the start-up and save path of the game. It covers what a new game holds, and what a saved
 * game brings back, including buffs and defaults for missing interiors. It also covers how the
 * per-second charge runs over frames under fever and debuff. The offline payout is checked in both
 * orders in which the game and time managers can start. Quitting must save only after the load has
 * run.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Xunit;

public class StartAndSaveTests : GameTest {

	[Fact]
	public void NewGame_StartsWheelAndTuiAtLevelOne() {
		StartGame();

		Assert.True(Mice.IsLoaded());
		Assert.True(GameManager.instance.InGame());
		// Every mouse type, Wheel included, starts with costume 0 as its only costume and a price
		// above zero. Only Wheel and Tui start at level 1.
		foreach(GDE_Mouse_Type type in Enum.GetValues(typeof(GDE_Mouse_Type))) {
			MouseInfo info = Mice.GetMouseInfo(type);
			Assert.Equal(type == GDE_Mouse_Type.GDE_Wheel || type == GDE_Mouse_Type.GDE_Mouse_Tui ? 1 : 0, info.iLv);
			Assert.True(Mice.HasMouseCostume(type, 0));
			Assert.Equal(1, Mice.HasMouseCostumeCount(type));
			Assert.True(info.cCurrency.CompareTo(new BigData()) > 0);
		}
		foreach(GDE_Interior_Type type in Enum.GetValues(typeof(GDE_Interior_Type))) {
			Assert.True(Mice.HasInteriorCostume(type, 0));
			Assert.Equal(0, Mice.GetInteriorInfo(type).iCostum);
		}
		// Only Tui has a mouse object, placed under Mouse_Root. Wheel has none.
		Assert.Equal(1, Mice.GetMouseObjCount());
		Assert.Null(Mice.GetMouseObj(GDE_Mouse_Type.GDE_Wheel));
		Assert.Equal("Mouse_Root", Mice.GetMouseObj(GDE_Mouse_Type.GDE_Mouse_Tui).transform.parent.gameObject.name);
		Assert.Equal("1", Data.Electricity_PerTap.ToString());
		Assert.Equal("10", Data.Electricity_PerSec.ToString());
		// Tui: 1A and 10 x (1 + 0 + ... ) for level 1; Rui at level 0: its base price, 3A.
		Assert.Equal("1.01A", Mice.GetMouseInfo(GDE_Mouse_Type.GDE_Mouse_Tui).cCurrency.ToString());
		Assert.Equal("3A", Mice.GetMouseInfo(GDE_Mouse_Type.GDE_Mouse_Rui).cCurrency.ToString());
		Assert.Equal("0", Data.Electricity.ToString());
	}

	[Fact]
	public void SavedGame_ComesBackWithItsBuffs() {
		StartGame();
		AddMoney(1, 5);
		Assert.True(Mice.OnProcessUpGrade(GDE_Mouse_Type.GDE_Mouse_Tui, 2));
		Assert.True(Mice.OnProcessUpGrade(GDE_Mouse_Type.GDE_Mouse_Rui, 1));
		Mice.AddMouseCostumePurchaseData(GDE_Mouse_Type.GDE_Mouse_Tui, 1);
		Mice.TryChangeCostume(GDE_Mouse_Type.GDE_Mouse_Tui, 1);
		Mice.SaveMouseCostumePurchaseData();
		Mice.AddInteriorCostumePurchaseData(GDE_Interior_Type.GDE_Interior_BG, 1);
		Mice.AddInteriorCostumePurchaseData_ForSetItem(GDE_Interior_Type.GDE_Interior_BG);
		Mice.SaveInteriorCostumePurchaseData();
		Mice.AddShopEtcPurchaseData(1);
		Mice.SaveShopEtcPurchaseData();
		// Stocks, plants and jobs get no save call here, yet they come back through the quit that
		// Restart sends.
		Mice.ChangeStockBoughtData(5, true);
		Mice.BuyPowerPlant(1);
		Mice.BuyPowerPlant(2);
		Mice.ChangeArbeitData(7, true);
		// The total is read before the restart so the reloaded total can be compared with it.
		string strPerSec = Data.Electricity_PerSec.ToString();

		Restart();

		Assert.Equal(3, Mice.GetMouseInfo(GDE_Mouse_Type.GDE_Mouse_Tui).iLv);
		Assert.Equal(1, Mice.GetMouseInfo(GDE_Mouse_Type.GDE_Mouse_Rui).iLv);
		Assert.Equal(2, Mice.GetMouseObjCount());
		// Tui: 10 x 3 at level 3, +10 % for costume 1; Rui 40.
		Assert.Equal("33", Mice.GetMouseInfo(GDE_Mouse_Type.GDE_Mouse_Tui).cPower.ToString());
		// 73 is Tui's 33 plus Rui's 40.
		Assert.Equal("73", strPerSec);
		Assert.Equal(strPerSec, Data.Electricity_PerSec.ToString());
		Assert.Equal("GDE_Mouse_Tui_1", Mice.GetMouseObj(GDE_Mouse_Type.GDE_Mouse_Tui).SpriteName);
		Assert.Equal(300, Mice.BG_Buff);
		Assert.Equal(2, Mice.GetInteriorInfo(GDE_Interior_Type.GDE_Interior_BG).iCostum);
		// Plants 1 and 2 together give a buff of 300.
		Assert.Equal(300, Mice.PowerStation_Buff);
		// Shop item 1 turns on both ThreeFriends and the no-banner mode after the load.
		Assert.True(Mice.ThreeFriends);
		Assert.True(GameManager.instance.NoBanner);
		Assert.NotNull(Mice.FindStockBoughtData(5));
		Assert.True(Mice.FindArbeitData(7).Doing);
	}

	[Fact]
	public void SavedGame_WithoutPooOrLampGetsTheirDefaults() {
		StartGame();
		Mice.AddInteriorCostumePurchaseData(GDE_Interior_Type.GDE_Interior_Bowl, 1);
		Mice.TryInteriorCostume(GDE_Interior_Type.GDE_Interior_Bowl, 1);
		List<InteriorData> interiors = new List<InteriorData>();
		LocalDataManager.instance.InteriorInfo_Get(ref interiors);
		// Removes Poo, Lamp and any later interior type from the stored info and purchases, so the
		// load must fill in costume 0, owned and worn, for them. This relies on the enum order:
		// Bowl is before Poo and is kept.
		interiors.RemoveAll(delegate(InteriorData _data) { return _data.type >= GDE_Interior_Type.GDE_Interior_Poo; });
		LocalDataManager.instance.InteriorInfo_Set(interiors);
		Mice.SaveInteriorCostumePurchaseData();
		List<InteriorCostumeData> costumes = new List<InteriorCostumeData>();
		LocalDataManager.instance.InteriorCostumePurchaseInfo_Get(ref costumes);
		costumes.RemoveAll(delegate(InteriorCostumeData _data) { return _data.type >= GDE_Interior_Type.GDE_Interior_Poo; });
		LocalDataManager.instance.InteriorCostumePurchaseInfo_Set(costumes);

		Restart();

		Assert.Equal(1, Mice.GetInteriorInfo(GDE_Interior_Type.GDE_Interior_Bowl).iCostum);
		Assert.Equal(100, Mice.Bowl_Buff);
		Assert.Equal(0, Mice.GetInteriorInfo(GDE_Interior_Type.GDE_Interior_Poo).iCostum);
		Assert.Equal(0, Mice.GetInteriorInfo(GDE_Interior_Type.GDE_Interior_Lamp).iCostum);
		Assert.True(Mice.HasInteriorCostume(GDE_Interior_Type.GDE_Interior_Poo, 0));
		Assert.True(Mice.HasInteriorCostume(GDE_Interior_Type.GDE_Interior_Lamp, 0));
	}

	[Fact]
	public void PerSecondCharge_FollowsFeverAndDebuff() {
		StartGame();

		// The argument is in seconds. At 10 a second, 3 s pay 30, and each payout shows a "+10"
		// effect.
		Program.RunFrames(m_Root, 3);
		Assert.Equal("30", Data.Electricity.ToString());
		UIManager.StringEffect effect = UIManager.instance.StringEffectList[UIManager.instance.StringEffectList.Count - 1];
		Assert.Equal("+10", effect.text);

		// Half a second later the effect has risen 25 units; after a full second it is gone from
		// the list.
		Program.RunFrames(m_Root, 0.5f);
		Assert.Equal(25, effect.position.y, 3);
		Program.RunFrames(m_Root, 0.5f);
		Assert.DoesNotContain(effect, UIManager.instance.StringEffectList);

		Mice.SetFever(true);
		// The money is cleared before each phase so each total stands alone. Under fever, 2.4 s
		// pay 60, against 10 a second in normal play.
		Data.Electricity.Clear();
		Program.RunFrames(m_Root, 2.4f);
		Assert.Equal("60", Data.Electricity.ToString());

		// Debuff wins over fever; turning fever off clears it.
		Mice.SetDebuff(true);
		Data.Electricity.Clear();
		// Under debuff, 3.2 s pay only 20. With fever off, 3 s pay 30 again.
		Program.RunFrames(m_Root, 3.2f);
		Assert.Equal("20", Data.Electricity.ToString());
		Mice.SetFever(false);
		Data.Electricity.Clear();
		Program.RunFrames(m_Root, 3);
		Assert.Equal("30", Data.Electricity.ToString());
	}

	[Fact]
	public void OfflinePayout_AtOnceOrOnDoneEvent() {
		StartGame();
		UIManager.instance.TryCreateRandomPoos(3);
		m_Root.SendMessage("OnApplicationQuit");

		// The time is ready first: paid during the start.
		LocalDataManager.instance.SaveTime_Set(DateTime.UtcNow.AddSeconds(-600.5));
		BuildScene();
		// BuildScene replaces the GameData instance, so the poo chance must be set after it. At
		// 1000 per mille, each offline tick drops a poo.
		Data.constant_PooChancePermil = 1000;
		Send(TimeManager.instance, "Start");
		Send(GameManager.instance, "Start");
		Assert.Equal("6A", Data.Electricity.ToString());
		// 3 left on the floor, and one a tick of 60 s for Tui.
		Assert.Equal(13, UIManager.instance.GetRemainPooCount());

		// The time comes later: paid on TimeManager.DoneEvent, once.
		LocalDataManager.instance.SaveTime_Set(DateTime.UtcNow.AddSeconds(-100.5));
		BuildScene();
		Send(GameManager.instance, "Start");
		// The game manager pays nothing until the time manager has started. The time manager's
		// first Start pays 1A and its second pays nothing, so the payout is used once.
		Assert.Equal("0", Data.Electricity.ToString());
		Send(TimeManager.instance, "Start");
		Assert.Equal("1A", Data.Electricity.ToString());
		Send(TimeManager.instance, "Start");
		Assert.Equal("1A", Data.Electricity.ToString());
	}

	[Fact]
	public void Quit_SavesMiceTimeAndPoosOnlyAfterTheLoad() {
		BuildScene();
		// Before Start the load has not run, so quitting writes no mouse list.
		m_Root.SendMessage("OnApplicationQuit");
		List<MouseData> saved = new List<MouseData>();
		LocalDataManager.instance.MouseInfo_Get(ref saved);
		Assert.Empty(saved);

		m_Root.SendMessage("Start");
		// Wheel's first upgrade costs 60, as in the upgrade tests.
		AddMoney(60);
		Mice.OnProcessUpGrade(GDE_Mouse_Type.GDE_Wheel, 1);
		UIManager.instance.TryCreateRandomPoos(4);
		m_Root.SendMessage("OnApplicationQuit");

		LocalDataManager.instance.MouseInfo_Get(ref saved);
		// After the load, quitting writes the mice, the four poos and a save time within the last
		// 5 s.
		Assert.Equal(13, saved.Count);
		Assert.Equal(2, saved.Find(delegate(MouseData _data) { return _data.type == GDE_Mouse_Type.GDE_Wheel; }).iLv);
		Assert.Equal(4, LocalDataManager.instance.RemainPooCount_Get());
		Assert.InRange((DateTime.UtcNow - LocalDataManager.instance.SaveTime_Get()).TotalSeconds, 0, 5);

		StartGame();
		Assert.Equal(2, Mice.GetMouseInfo(GDE_Mouse_Type.GDE_Wheel).iLv);
		Assert.Equal(4, UIManager.instance.GetRemainPooCount());
	}
}

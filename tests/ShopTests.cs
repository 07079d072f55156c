/*
 * Exercises the shop side of the mouse manager: mouse and interior costumes, set items, one-off
 * shop items, stocks, power plants and part-time jobs. Each test starts a new game and buys
 * through the manager. It then checks the buffs, sprites and per-second or per-tap totals that
 * follow. Costumes, interiors and shop items are saved by an explicit call before the restart;
 * stocks, plants and jobs are not. Each test then restarts to see its state come back from the
 * test's save folder.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Xunit;

public class ShopTests : GameTest {

	[Fact]
	public void MouseCostume_BuyWearAndSetItem() {
		StartGame();
		Mice.AddMouseCostumePurchaseData(GDE_Mouse_Type.GDE_Mouse_Tui, 1);
		// The second purchase of costume 1 adds nothing. The count is 2, for the default costume 0
		// and costume 1, and Tui's power of 10 gains 10 % once, to 11.
		Mice.AddMouseCostumePurchaseData(GDE_Mouse_Type.GDE_Mouse_Tui, 1);
		Assert.Equal("11", Mice.GetMouseInfo(GDE_Mouse_Type.GDE_Mouse_Tui).cPower.ToString());
		Assert.Equal("11", Data.Electricity_PerSec.ToString());
		Assert.Equal(2, Mice.HasMouseCostumeCount(GDE_Mouse_Type.GDE_Mouse_Tui));
		List<MouseCostumeData> costumes = new List<MouseCostumeData>();
		Mice.MouseCostumeData_Get(GDE_Mouse_Type.GDE_Mouse_Tui, ref costumes);
		Assert.Equal(2, costumes.Count);

		Mice.TryChangeCostume(GDE_Mouse_Type.GDE_Mouse_Tui, 1);
		// The worn sprite is named after the type and the costume number.
		Assert.Equal("GDE_Mouse_Tui_1", Mice.GetMouseObj(GDE_Mouse_Type.GDE_Mouse_Tui).SpriteName);
		// Wheel has no mouse object, so its costume goes to the UI instead.
		Mice.TryChangeCostume(GDE_Mouse_Type.GDE_Wheel, 1);
		Assert.Equal(1, UIManager.instance.WheelCostume);

		Assert.False(Mice.HasSetItemData());
		// The set item both grants costume 3 and puts it on: the sprite changes without a
		// TryChangeCostume call, and the per-second total follows.
		Mice.AddMouseCostumePurchaseData_ForSetItem(GDE_Mouse_Type.GDE_Mouse_Tui);
		Assert.True(Mice.HasSetItemData());
		Assert.Equal("GDE_Mouse_Tui_3", Mice.GetMouseObj(GDE_Mouse_Type.GDE_Mouse_Tui).SpriteName);
		Assert.Equal("14", Data.Electricity_PerSec.ToString());

		Mice.SaveMouseCostumePurchaseData();
		Restart();
		Assert.True(Mice.HasMouseCostume(GDE_Mouse_Type.GDE_Mouse_Tui, 3));
		Assert.Equal("GDE_Mouse_Tui_3", Mice.GetMouseObj(GDE_Mouse_Type.GDE_Mouse_Tui).SpriteName);
		Assert.Equal("14", Data.Electricity_PerSec.ToString());
	}

	[Fact]
	public void Interior_BuyApplyAndSetItem() {
		StartGame();
		int iPerSecCalls = 0;
		int iPerTapCalls = 0;
		Action onPerSec = delegate { iPerSecCalls++; };
		Action onPerTap = delegate { iPerTapCalls++; };
		// The events are static and outlive this test's scene, so the handlers are removed in the
		// finally block. Five purchases over four interiors raise each event only once.
		GameData.OnEventChangeElectricity_Per_Sec += onPerSec;
		GameData.OnEventChangeElectricity_Per_Tap += onPerTap;
		try {
			Mice.AddInteriorCostumePurchaseData(GDE_Interior_Type.GDE_Interior_BG, 1);
			Mice.AddInteriorCostumePurchaseData(GDE_Interior_Type.GDE_Interior_BG, 1);
			Mice.AddInteriorCostumePurchaseData(GDE_Interior_Type.GDE_Interior_Bowl, 1);
			Mice.AddInteriorCostumePurchaseData(GDE_Interior_Type.GDE_Interior_Poo, 1);
			Mice.AddInteriorCostumePurchaseData(GDE_Interior_Type.GDE_Interior_Lamp, 1);
		} finally {
			GameData.OnEventChangeElectricity_Per_Sec -= onPerSec;
			GameData.OnEventChangeElectricity_Per_Tap -= onPerTap;
		}
		Assert.Equal(1, iPerSecCalls);
		Assert.Equal(1, iPerTapCalls);
		Assert.Equal(100, Mice.BG_Buff);
		Assert.Equal(100, Mice.Bowl_Buff);
		Assert.Equal(50, Mice.Poo_Buff);
		Assert.Equal(100, Mice.Lamp_Buff);
		// The BG buff is paid on top of each per-second payout.
		Assert.Equal("+11", Data.GetString_ChargePerSec());

		// The BG set item grants costume 2, applies it to the UI and raises BG_Buff from 100 to
		// 300.
		Mice.AddInteriorCostumePurchaseData_ForSetItem(GDE_Interior_Type.GDE_Interior_BG);
		Assert.True(Mice.HasInteriorCostume(GDE_Interior_Type.GDE_Interior_BG, 2));
		Assert.Equal(300, Mice.BG_Buff);
		Assert.Equal(2, UIManager.instance.BGCostume);
		Mice.TryInteriorCostume(GDE_Interior_Type.GDE_Interior_Lamp, 1);
		Assert.Equal(1, UIManager.instance.LampCostume);

		Mice.SaveInteriorCostumePurchaseData();
		Restart();
		Assert.True(Mice.HasInteriorCostume(GDE_Interior_Type.GDE_Interior_Lamp, 1));
		// The reload brings back the worn BG costume, not only its ownership.
		Assert.Equal(2, Mice.GetInteriorInfo(GDE_Interior_Type.GDE_Interior_BG).iCostum);
		Assert.Equal(1, UIManager.instance.LampCostume);
		Assert.Equal(300, Mice.BG_Buff);
	}

	[Fact]
	public void ShopItems_CountByIdAndTier() {
		StartGame();
		// The flag picks a tier. Item 3 counts for false but not for true, while item 1 counts for
		// true.
		Assert.False(Mice.HasShopEtcPurchaseData(3, false));
		Mice.AddShopEtcPurchaseData(3);
		Assert.True(Mice.HasThreeFriendShopEtcPurchaseData());
		Assert.False(Mice.HasNoADsShopEtcPurchaseData());
		Assert.True(Mice.HasShopEtcPurchaseData(3, false));
		Assert.False(Mice.HasShopEtcPurchaseData(3, true));
		Mice.AddShopEtcPurchaseData(1);
		Assert.True(Mice.HasShopEtcPurchaseData(1, true));

		Mice.SaveShopEtcPurchaseData();
		Restart();
		Assert.True(Mice.HasShopEtcPurchaseData(1, true));
		Assert.False(Mice.HasShopEtcPurchaseData(4, false));
		Mice.AddShopEtcPurchaseData(4);
		Assert.True(Mice.HasNoADsShopEtcPurchaseData());
	}

	[Fact]
	public void Stocks_BuyKeepsTheFirstTimeAndSellRemoves() {
		StartGame();
		// A second buy of stock 5 keeps the time of the first buy: the test stamps a fixed time on
		// the record before buying again. Selling stock 6 removes its record outright.
		Mice.ChangeStockBoughtData(5, true);
		StockBoughtData stock = Mice.FindStockBoughtData(5);
		stock.timeBought = new DateTime(2026, 1, 1);
		Mice.ChangeStockBoughtData(5, true);
		Mice.ChangeStockBoughtData(6, true);
		Mice.ChangeStockBoughtData(6, false);
		Assert.Null(Mice.FindStockBoughtData(6));

		Restart();
		Assert.Equal(new DateTime(2026, 1, 1), Mice.FindStockBoughtData(5).timeBought);
		Assert.Null(Mice.FindStockBoughtData(6));
	}

	[Fact]
	public void PowerPlants_BuffOnceAndTellPerTapListeners() {
		StartGame();
		int iPerTapCalls = 0;
		Action onPerTap = delegate { iPerTapCalls++; };
		GameData.OnEventChangeElectricity_Per_Tap += onPerTap;
		try {
			// Plant 3 bought twice, then plant 99: the per-tap event fires once and the buff stays
			// at 500, yet plant 99 is still recorded.
			Mice.BuyPowerPlant(3);
			Mice.BuyPowerPlant(3);
			Mice.BuyPowerPlant(99);
		} finally {
			GameData.OnEventChangeElectricity_Per_Tap -= onPerTap;
		}
		Assert.Equal(1, iPerTapCalls);
		Assert.Equal(500, Mice.PowerStation_Buff);
		Assert.NotNull(Mice.FindPowerPlantBoughtData(99));
	}

	[Fact]
	public void Arbeit_StartStopAndCount() {
		StartGame();
		// Stopping a job that was never started creates no record.
		Mice.ChangeArbeitData(2, false);
		Assert.Null(Mice.FindArbeitData(2));
		Mice.ChangeArbeitData(2, true);
		Mice.ChangeArbeitData(2, false);
		Mice.ChangeArbeitData(2, false);
		ArbeitData arbeit = Mice.FindArbeitData(2);
		Assert.False(arbeit.Doing);
		// Start, stop, stop leaves Count at 1, so the repeated stop adds nothing.
		Assert.Equal(1, arbeit.Count);
		Mice.ChangeArbeitData(2, true);
		// The held record changes in place, and starting the job again does not raise Count.
		Assert.True(arbeit.Doing);
		Assert.Equal(1, arbeit.Count);
		// ArbeitDataTimeChange resets the start time of the job records to DateTime.MinValue.
		Mice.ArbeitDataTimeChange();
		Assert.Equal(DateTime.MinValue, arbeit.StartTime);

		Restart();
		Assert.True(Mice.FindArbeitData(2).Doing);
		Assert.Equal(1, Mice.FindArbeitData(2).Count);
	}
}

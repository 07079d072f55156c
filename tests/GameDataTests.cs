/*
 * These tests check BigData's carries, borrows, truncating multiply, comparison and display. They
 * also check GameData's refusal of short payments and that a recorded event stays done after
 * Restart.
 */
using UnityEngine;
using System;
using Xunit;

public class GameDataTests : GameTest {

	[Fact]
	public void BigData_CarriesAcrossUnits() {
		BigData data = Big(999);
		// 999 + 1 sets unit 0 to 0 and carries 1 into unit 1. The fraction "00" is trimmed away,
		// so it shows as 1A.
		data.Add(1);
		Assert.Equal("1A", data.ToString());
		data.Add(Big(229));
		Assert.Equal("1.22A", data.ToString());
		data.Mul(Big(1, 1), 2);
		Assert.Equal("3.22A", data.ToString());
		// 229 - 230 borrows, giving unit 0 = 999 and unit 1 = 3 - 1 = 2.
		data.Sub(Big(230));
		Assert.Equal("2.99A", data.ToString());
		Assert.Equal("45.6B", Big(45600, 1).ToString());
		Assert.Equal("123C", Big(123456, 2).ToString());
		Assert.Equal("950", Big(950).ToString());
	}

	[Fact]
	public void BigData_MulCarriesFractionsDown() {
		BigData data = Big(1, 1);
		// The top unit gives 1 x 0.5 = 0.5. The 0.5 moves down as 500, and unit 1 becomes 0.
		data.Mul(0.5f);
		Assert.Equal(0, data.CompareTo(Big(500)));
		data.Mul(0.1f);
		Assert.Equal(0, data.CompareTo(Big(50)));
		data.Mul(0.01f);
		// 50 x 0.01 gives 0.5, which is dropped. With no units left, ToString shows GetUnit(0),
		// which is 0.
		Assert.Equal("0", data.ToString());
		data = Big(15, 1);
		data.Mul(10);
		Assert.Equal(0, data.CompareTo(Big(150, 1)));
	}

	[Fact]
	public void BigData_ComparesByTheTopUnit() {
		BigData data = Big(1, 2);
		// 1,000,000 - 1 borrows through units 0 and 1, giving 999,999 with a zero top unit.
		// CompareTo still handles that zero unit.
		data.Sub(Big(1));
		Assert.True(data.CompareTo(Big(1, 2)) < 0);
		Assert.True(data.CompareTo(Big(998, 1)) > 0);
		data.Sub(Big(999, 1));
		Assert.Equal(0, data.CompareTo(Big(999)));
	}

	[Fact]
	public void Payments_AreRefusedWhenShort() {
		StartGame();
		AddMoney(50);
		Assert.False(Data.MoneyPay(Big(51)));
		Assert.Equal("50", Data.Electricity.ToString());
		Assert.Equal(ECompareType.Same, Data.CompareWithCurrentMoney(Big(50)));
		Assert.True(Data.MoneyPay(Big(50)));
		Assert.Equal("0", Data.Electricity.ToString());

		Data.SunSeed = 10;
		Assert.Equal(ECompareType.Low, Data.CompareWithCurrencyData(CurrencyDataType.SunSeed, 11));
		Assert.False(Data.SubData(CurrencyDataType.SunSeed, 11));
		Assert.Equal(10, Data.SunSeed);
		Assert.Equal(ECompareType.High, Data.CompareWithCurrencyData(CurrencyDataType.SunSeed, 9));
		Assert.True(Data.SubData(CurrencyDataType.SunSeed, 10));
		Assert.Equal(0, Data.SunSeed);
	}

	[Fact]
	public void Events_RunOnceAcrossStarts() {
		StartGame();
		Assert.True(Data.NeedEvent(EEvent.Tutorial_Cat_Appear));
		Data.SaveEventInfo(EEvent.Tutorial_Cat_Appear);
		Restart();
		Assert.False(Data.NeedEvent(EEvent.Tutorial_Cat_Appear));
		Assert.True(Data.NeedEvent(EEvent.bowl));
	}
}

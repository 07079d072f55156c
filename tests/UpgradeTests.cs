/*
 * Checks OnProcessUpGrade and its price and power math. It covers payment and refusal, the level
 * cap, and the tutorials and first-meet events a level raises. It also covers the SunSeed price of
 * special mice. The predicted price and power must match what an upgrade takes and gives. Power
 * built level by level must equal power rebuilt by a reload. The lock order of the mice is checked
 * last.
 */
using UnityEngine;
using System;
using Xunit;

public class UpgradeTests : GameTest {

	[Fact]
	public void Upgrade_PaysAddsPowerAndPlaysEachTutorialOnce() {
		StartGame();
		MouseInfo wheel = Mice.GetMouseInfo(GDE_Mouse_Type.GDE_Wheel);
		// With no money the upgrade is refused and the level stays at 1.
		Assert.False(Mice.OnProcessUpGrade(GDE_Mouse_Type.GDE_Wheel, 1));
		Assert.Equal(1, wheel.iLv);

		// 70 pays the 60 for Wheel's level 2 and leaves 10. The next level then costs 120, and
		// each tap pays 2.
		AddMoney(70);
		Assert.True(Mice.OnProcessUpGrade(GDE_Mouse_Type.GDE_Wheel, 1));
		Assert.Equal("10", Data.Electricity.ToString());
		Assert.Equal(2, wheel.iLv);
		Assert.Equal("2", Data.Electricity_PerTap.ToString());
		Assert.Equal("120", wheel.cCurrency.ToString());
		Assert.False(Data.NeedEvent(EEvent.Tutorial_LevelUp_Tui));

		// One tutorial an upgrade: the cat at level 5, then the bowl, whose reward makes the mice jump.
		AddMoney(1, 4);
		Mouse tui = Mice.GetMouseObj(GDE_Mouse_Type.GDE_Mouse_Tui);
		// Subtitles are written to the console, which CaptureLog reads. Eight levels take Wheel
		// from 2 to 10, past the cat's level 5.
		Assert.Contains("Subtitle Cat_Appear", CaptureLog(delegate { Mice.OnProcessUpGrade(GDE_Mouse_Type.GDE_Wheel, 8); }));
		Assert.Equal(EBuffType.None, tui.JumpBuff);
		Assert.Contains("Subtitle Bowl", CaptureLog(delegate { Mice.OnProcessUpGrade(GDE_Mouse_Type.GDE_Wheel, 1); }));
		Assert.Equal(EBuffType.Bowl, tui.JumpBuff);
		Assert.DoesNotContain("Subtitle", CaptureLog(delegate { Mice.OnProcessUpGrade(GDE_Mouse_Type.GDE_Wheel, 1); }));

		// Wheel is at 12 here. 89 more would pass 100, and the whole upgrade is refused. 88
		// reaches exactly 100, and no level goes beyond it.
		Assert.False(Mice.OnProcessUpGrade(GDE_Mouse_Type.GDE_Wheel, 89));
		Assert.True(Mice.OnProcessUpGrade(GDE_Mouse_Type.GDE_Wheel, 88));
		Assert.Equal(100, wheel.iLv);
		Assert.False(Mice.OnProcessUpGrade(GDE_Mouse_Type.GDE_Wheel, 1));
	}

	[Fact]
	public void Upgrade_FirstLevelSpawnsAndMeetsTheMouse() {
		StartGame();
		MouseInfo guineaPig = Mice.GetMouseInfo(GDE_Mouse_Type.GDE_Mouse_GuineaPig);
		AddMoney(999, 3);
		BigData money = Data.Electricity.GetData();
		// The expected balance is the money minus Calculation_AllPrice for five levels. Equality
		// below shows the upgrade takes exactly the predicted price.
		money.Sub(Mice.Calculation_AllPrice(guineaPig, 5));

		string strLog = CaptureLog(delegate { Assert.True(Mice.OnProcessUpGrade(GDE_Mouse_Type.GDE_Mouse_GuineaPig, 5)); });

		Assert.Equal(0, money.CompareTo(Data.Electricity));
		Assert.Equal(5, guineaPig.iLv);
		// The first level spawns the mouse in costume 0, plays its meet subtitle, marks
		// Meet_GuineaPig done and sets the costume popup.
		Assert.Equal("GDE_Mouse_GuineaPig_0", Mice.GetMouseObj(GDE_Mouse_Type.GDE_Mouse_GuineaPig).SpriteName);
		Assert.Contains("Subtitle GDE_Mouse_GuineaPig", strLog);
		Assert.False(Data.NeedEvent(EEvent.Meet_GuineaPig));
		Assert.Equal(GDE_Mouse_Type.GDE_Mouse_GuineaPig, UIManager.instance.PopUpMgr.CostumeType);
		// Level 5 of the guinea pig asks for an assessment, after the costume popup.
		Assert.Equal("RequestAssessment", UIManager.instance.PopUpMgr.OpenPopUp);
	}

	[Fact]
	public void Upgrade_SpecialMouseCostsSunSeedUnlessThreeFriends() {
		StartGame();
		// Hedgehog is paid in SunSeed. With none, the refusal shows a popup whose OK opens the
		// shop.
		Assert.False(Mice.OnProcessUpGrade(GDE_Mouse_Type.GDE_Mouse_Hedgehog, 1));
		Assert.Equal("Not enough SunSeed", UIManager.instance.PopUpTitle);
		Assert.Equal("This friend comes for SunSeed. Get more in the shop?", UIManager.instance.PopUpText);
		UIManager.instance.PopUpOk();
		Assert.Equal("Shop", UIManager.instance.OpenWindow);

		Data.SunSeed = 40;
		// 40 SunSeed buy level 1, and 30 are taken.
		Assert.True(Mice.OnProcessUpGrade(GDE_Mouse_Type.GDE_Mouse_Hedgehog, 1));
		Assert.Equal(10, Data.SunSeed);
		Assert.Equal(1, Mice.GetMouseInfo(GDE_Mouse_Type.GDE_Mouse_Hedgehog).iLv);

		// With ThreeFriends set, FlyingSquirrel is paid in electricity instead. It is refused with
		// no money, then paid with exactly 6 in unit 3, and the SunSeed stays at 10.
		Mice.ThreeFriends = true;
		Assert.False(Mice.OnProcessUpGrade(GDE_Mouse_Type.GDE_Mouse_FlyingSquirrel, 1));
		AddMoney(6, 3);
		Assert.True(Mice.OnProcessUpGrade(GDE_Mouse_Type.GDE_Mouse_FlyingSquirrel, 1));
		Assert.Equal(10, Data.SunSeed);
		Assert.Equal("0", Data.Electricity.ToString());
	}

	[Fact]
	public void PriceAndPowerForNLevels_AreWhatTheUpgradeTakesAndGives() {
		StartGame();
		MouseInfo tui = Mice.GetMouseInfo(GDE_Mouse_Type.GDE_Mouse_Tui);
		// The price of one level equals the price shown in cCurrency.
		Assert.Equal(0, Mice.Calculation_AllPrice(tui, 1).CompareTo(tui.cCurrency));
		// The single-level prices summed: 1A a level, and 10 x the sum of L(L+1)/2 over the
		// levels from 1: 1+3, 1+3+6, 1+3+6+10.
		Assert.Equal("2.04A", Mice.Calculation_AllPrice(tui, 2).ToString());
		Assert.Equal("3.1A", Mice.Calculation_AllPrice(tui, 3).ToString());
		Assert.Equal("4.2A", Mice.Calculation_AllPrice(tui, 4).ToString());
		// Ten levels or more: 10 x (26 - 1), the multipliers of levels 11 and 1.
		Assert.Equal("250", Mice.Calculation_Power(tui, 10).ToString());

		// The expected per-second total is the current one plus the predicted power of four
		// levels. The money given is exactly the predicted price, so both predictions are checked
		// against the real upgrade.
		BigData gain = Mice.Calculation_Power(tui, 4).GetData();
		BigData perSec = Data.Electricity_PerSec.GetData();
		perSec.Add(gain);
		Data.Electricity.Add(Mice.Calculation_AllPrice(tui, 4));
		Assert.True(Mice.OnProcessUpGrade(GDE_Mouse_Type.GDE_Mouse_Tui, 4));
		Assert.Equal("0", Data.Electricity.ToString());
		Assert.Equal(0, perSec.CompareTo(Data.Electricity_PerSec));
	}

	[Fact]
	public void PowerAfterEachUpgrade_EqualsPowerAfterReload() {
		StartGame();
		// Each of 24 single upgrades, to levels 2 through 25, is followed by a reload. The power
		// added step by step must equal the power rebuilt from the saved level.
		for(int iLv = 2; iLv <= 25; iLv++) {
			AddMoney(1, 3);
			Assert.True(Mice.OnProcessUpGrade(GDE_Mouse_Type.GDE_Mouse_Tui, 1));
			BigData power = Mice.GetMouseInfo(GDE_Mouse_Type.GDE_Mouse_Tui).cPower.GetData();
			Restart();
			Assert.Equal(power.ToString(), Mice.GetMouseInfo(GDE_Mouse_Type.GDE_Mouse_Tui).cPower.ToString());
		}
		// 10 x the sum of floor(0.3 i) + 1 for i = 1 to 25.
		Assert.Equal("1.11A", Mice.GetMouseInfo(GDE_Mouse_Type.GDE_Mouse_Tui).cPower.ToString());
	}

	[Fact]
	public void MouseLock_OpensWithTheTutorialAndThePreviousMouse() {
		StartGame();
		// Wheel is open from the start, and Tui opens once Wheel is upgraded.
		Assert.False(Mice.IsMouseLock(GDE_Mouse_Type.GDE_Wheel));
		Assert.True(Mice.IsMouseLock(GDE_Mouse_Type.GDE_Mouse_Tui));
		AddMoney(1, 4);
		Mice.OnProcessUpGrade(GDE_Mouse_Type.GDE_Wheel, 1);
		Assert.False(Mice.IsMouseLock(GDE_Mouse_Type.GDE_Mouse_Tui));

		Mice.OnProcessUpGrade(GDE_Mouse_Type.GDE_Mouse_Tui, 8);
		// Tui at level 9 keeps Rui locked.
		Assert.True(Mice.IsMouseLock(GDE_Mouse_Type.GDE_Mouse_Rui));
		Mice.OnProcessUpGrade(GDE_Mouse_Type.GDE_Mouse_Tui, 1);
		// Tui at level 10 opens Rui, while Squirrel and Rabbit stay locked.
		Assert.False(Mice.IsMouseLock(GDE_Mouse_Type.GDE_Mouse_Rui));
		Assert.True(Mice.IsMouseLock(GDE_Mouse_Type.GDE_Mouse_Squirrel));
		Assert.True(Mice.IsMouseLock(GDE_Mouse_Type.GDE_Mouse_Rabbit));
	}
}

/*
 * Checks that the mouse manager's group reactions reach every spawned mouse. The test buys three
 * more mice and restarts, then draws mice by probability, scares them, and makes them jump with
 * and without a buff. It ends with a draw that returns nothing.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Xunit;

public class MouseReactionTests : GameTest {

	[Fact]
	public void Reactions_ReachEverySpawnedMouse() {
		StartGame();
		AddMoney(1, 4);
		Mice.OnProcessUpGrade(GDE_Mouse_Type.GDE_Mouse_Rui, 1);
		Mice.OnProcessUpGrade(GDE_Mouse_Type.GDE_Mouse_Squirrel, 1);
		Mice.OnProcessUpGrade(GDE_Mouse_Type.GDE_Mouse_GoldenHamster, 1);
		Restart();

		List<Mouse> mice = new List<Mouse>();
		// A probability of 1000 draws all four mice: Tui from the new game plus the three bought.
		// A probability of 0, at the end, returns false and leaves the list empty.
		Assert.True(Mice.GetMouseObjListFromProbability(1000, ref mice));
		Assert.Equal(4, mice.Count);
		// Two picks, with replacement, for four mice.
		Assert.InRange(mice.FindAll(delegate(Mouse _mouse) { return _mouse.IsRandomPlay; }).Count, 1, 2);
		Assert.Contains(Mice.GetRandomMouseObj(), mice);

		Mice.TryMouseFear(true);
		Assert.True(mice.TrueForAll(delegate(Mouse _mouse) { return _mouse.IsFear; }));
		Assert.Contains("Sound farm_sprout", CaptureLog(delegate { Mice.TryMouseJump(EBuffType.Bowl); }));
		Assert.True(mice.TrueForAll(delegate(Mouse _mouse) { return _mouse.JumpBuff == EBuffType.Bowl; }));
		// Jumping with no buff plays no sound, while the bowl jump above plays one.
		Assert.DoesNotContain("Sound", CaptureLog(delegate { Mice.TryMouseJump(EBuffType.None); }));

		Assert.False(Mice.GetMouseObjListFromProbability(0, ref mice));
		Assert.Empty(mice);
	}
}

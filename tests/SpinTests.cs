/*
 * xUnit checks of whole spins on scenes from Program.BuildScene. The helper builds the reels,
 * resets the saved game, runs one frame so Start loads the settings, then clicks Spin. Strips of a
 * single symbol fix the outcome whatever stop Random picks. The theory drives the effect choice
 * directly by setting the win and the line counters. Tests share static singletons, PlayerPrefs
 * and the scene list, so parallel runs are turned off.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SpinTests
{
    static void Spin(params string[] strips)
    {
        Program.BuildScene(strips);
        // Reset comes before the frame so that Start loads the 5000000-coin default, not an
        // earlier test's balance.
        Game.Reset();
        Engine.Step();
        GUIManager.instance.gameObject.SendMessage("SpinButtonClicked");
    }

    [Fact]
    public void ReelsOfOneSymbolWinOnEveryLineAndGiveTheSpinButtonBack()
    {
        Spin("AAA", "AAA", "AAA", "AAA", "AAA");
        Assert.All(LineManager.instance.lineItemScripts, line => Assert.Equal(5, line.count));
        // Each line has five As: pays[2] = 100 times 100 per line, over three lines is 30000.
        Assert.Equal(3 * 100 * (300 / 3), SlotManager.instance.currentSpinWinningAmount);
        Assert.Equal(5000000 - 300 + 30000, Game.noOfCoinsLeft);
        Assert.Equal("jackPotEffect", Program.ShownEffect());
        Assert.Equal(200, ((Rank)Object.FindObjectOfType(typeof(Rank))).points);
        // Still hidden right after the spin; it must come back once the two-second effect ends.
        Assert.False(GUIManager.instance.spinButton.activeSelf);
        Engine.Step(100);
        Assert.Null(Program.ShownEffect());
        Assert.True(GUIManager.instance.spinButton.activeSelf);
    }

    [Fact]
    public void ASpinThatWinsNothingGivesTheSpinButtonBack()
    {
        // The B on the second reel stops every line at a run of one, so nothing pays.
        Spin("AAA", "BBB", "AAA", "AAA", "AAA");
        Assert.Equal(0, SlotManager.instance.currentSpinWinningAmount);
        Assert.Null(Program.ShownEffect());
        // Even with no effect shown, the button must be back within 100 frames.
        Engine.Step(100);
        Assert.True(GUIManager.instance.spinButton.activeSelf);
    }

    [Theory]
    [InlineData(25000, 0, 0, false, "jackPotEffect")]
    [InlineData(16000, 0, 0, false, "superBigWinEffect")]
    [InlineData(11000, 0, 0, false, "bigWinEffect")]
    [InlineData(0, 5, 0, false, "spacialWinEffect")]
    [InlineData(5000, 0, 0, false, "win5XEffect")]
    [InlineData(4000, 0, 0, false, "win4XEffect")]
    [InlineData(3000, 0, 0, false, "win3XEffect")]
    [InlineData(2000, 0, 0, false, "win2XEffect")]
    [InlineData(1000, 0, 0, false, "bigWinEffect")]
    [InlineData(0, 0, 3, false, "bonusPopupEffect")]
    [InlineData(0, 0, 3, true, null)]
    public void EachTotalShowsItsTier(int win, int count, int bonusItems, bool freeSpin, string effect)
    {
        // No spin runs here: the win and the middle line's counters are set by hand on a 1000 bet.
        // The rows expect 25000 to give the jackpot, 16000 super big and 11000 big, 5000 to 2000
        // their multiplier, and 1000 a big win. Five in a row with no win should give the special
        // win, and three bonus items the bonus popup unless free spins are on.
        Program.BuildScene("A", "A", "A", "A", "A");
        SlotManager.instance.totalBetAmount = 1000;
        SlotManager.instance.currentSpinWinningAmount = win;
        LineManager.instance.lineItemScripts[1].count = count;
        LineManager.instance.lineItemScripts[1].bonusSlotItemCount = bonusItems;
        GameOperations.instance.isFreeSpinEnable = freeSpin;
        LineManager.instance.CheckForSpecialEffect();
        Assert.Equal(effect, Program.ShownEffect());
        // bonusinFreeSpin must follow the free-spin flag in every row.
        Assert.Equal(freeSpin, SlotManager.instance.bonusinFreeSpin);
    }

    [Fact]
    public void LineManagerTintsEveryChildOfALineWithItsColour()
    {
        Program.BuildScene("A", "A", "A", "A", "A");
        // The check follows one frame, so every script's Start has run.
        Engine.Step();
        for (int i = 0; i < 3; i++)
        {
            Transform gfx = LineManager.instance.lineItemScripts[i].lineGfx.transform;
            for (int j = 0; j < gfx.childCount; j++)
            {
                Assert.Equal(LineColors.instance.lineColors[i], gfx.GetChild(j).GetComponent<Renderer>().material.GetColor("_TintColor"));
            }
        }
    }
}

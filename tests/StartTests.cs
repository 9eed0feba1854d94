/*
 * xUnit checks of the parts outside a spin: paging and closing the pay table, the ray rotation,
 * one symbol's highlight sound, and saving and loading Game's settings through PlayerPrefs. Each
 * test uses Engine.Step for Start and for timed work, at 0.02 s per frame.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void PayTablePagesThroughItsThreePagesAndCloses()
    {
        Program.BuildScene("A", "A", "A", "A", "A");
        Engine.Step();
        PayTablePopupScript popup = PayTablePopupScript.instance;
        // The iTween stub's MoveTo lands at its target at once, so the position is final after one
        // frame.
        Assert.Equal(new Vector3(50, 0, -4), popup.transform.position);
        Assert.False(popup.PreviousUiButtonGo.activeSelf);
        string pages = "";
        foreach (string button in new[] { "Next", "Next", "Next", "Previous", "Previous", "Previous" })
        {
            popup.gameObject.SendMessage(button + "ButtonClicked");
            pages += System.Array.FindIndex(popup.payTableInfo, page => page.activeSelf);
            pages += popup.PreviousUiButtonGo.activeSelf ? "P" : "";
            pages += popup.NextUiButtonGo.activeSelf ? "N " : " ";
        }
        // Each entry is the page index, then P if Previous shows and N if Next shows. Next stops
        // at page 2 and hides itself; Previous stops at page 0 and hides itself.
        Assert.Equal("1PN 2P 2P 1PN 0N 0N ", pages);

        popup.gameObject.SendMessage("CloseButtonClicked");
        Assert.True(SoundFxManager.instance.buttonTapSound.isPlaying);
        // The static instance is cleared at once on Close, while the object lives on for 49 more
        // frames.
        Assert.Null(PayTablePopupScript.instance);
        Assert.True(TutorialScriptGamePlay.instance.tutorialHint.activeSelf);
        // The popup must survive 49 frames and be destroyed on the 50th, one second after Close.
        Engine.Step(49);
        Assert.True(popup);
        Engine.Step();
        Assert.False(popup);
    }

    [Fact]
    public void RaysTurnSpeedTimesDeltaTimeAboutZEachStep()
    {
        // No strips: BuildScene still makes every other object, and only the rays matter here.
        Program.BuildScene();
        var rays = (RayRotationScript)Object.FindObjectOfType(typeof(RayRotationScript));
        Engine.Step(10);
        // Ten frames at 150 degrees a second and 0.02 s each give 30 degrees about z.
        Assert.Equal(new Vector3(0, 0, 150 * 0.02f * 10), rays.transform.eulerAngles);
    }

    [Theory]
    [InlineData(0, 0)]
    [InlineData(1, 1)]
    [InlineData(2, 2)]
    [InlineData(0, 3)]
    public void HighlightPlaysTheItemsSoundUnlessItsIndexIsPastTheEnd(int val, int animationIndex)
    {
        Program.BuildScene("A");
        SlotItemEffects effects = SlotManager.instance.reels[0].GetChild(0).GetComponent<SlotItemEffects>();
        effects.mySlotItemScript.animationIndex = animationIndex;
        // The sound follows the item's animationIndex, not val; index 3 is past the three clips,
        // so nothing plays and clip stays null, yet highlighting is still reported.
        effects.Highlight(val);
        AudioSource source = effects.GetComponent<AudioSource>();
        Assert.Equal(animationIndex < 3, source.isPlaying);
        Assert.Equal(animationIndex < 3 ? effects.mySlotItemScript.audios[animationIndex] : null, source.clip);
        Assert.True(effects.isHighlighting);
        effects.UnHighlight();
        Assert.False(effects.isHighlighting);
    }

    [Fact]
    public void SavedSettingsComeBackAndResetClearsThem()
    {
        // PlayerPrefs is a static dictionary shared by all tests, so it is cleared first.
        PlayerPrefs.DeleteAll();
        Game.noOfCoinsLeft = 123;
        Game.isAllThemeUnlocked = 1;
        // With nothing saved, loading leaves 123 and 1 in place.
        Game.LoadGameSettings();
        Assert.Equal((123, 1), (Game.noOfCoinsLeft, Game.isAllThemeUnlocked));
        Game.SaveGameSettings();
        Game.noOfCoinsLeft = 7;
        Game.isAllThemeUnlocked = 0;
        Game.LoadGameSettings();
        Assert.Equal((123, 1), (Game.noOfCoinsLeft, Game.isAllThemeUnlocked));

        Game.Reset();
        Game.noOfCoinsLeft = 7;
        Game.LoadGameSettings();
        // After Reset, loading gives 5000000 coins and 0, whatever was in memory.
        Assert.Equal((5000000, 0), (Game.noOfCoinsLeft, Game.isAllThemeUnlocked));
    }
}

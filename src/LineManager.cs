/*
 * Keeps one scene-wide LineManager that drives the first noOfLinesSelected entries of
 * lineItemScripts, so that count must not exceed the array length. At start it tints each line's
 * graphics with a colour of the same index. After a spin, CheckForSpecialEffect picks one
 * celebration tier from the traced lines and the spin's winnings, and most tiers also add rank
 * points. When nothing is won, the spin-complete callback runs after two seconds.
 */
using UnityEngine;

public class LineManager : MonoBehaviour
{

    /// <summary>
    /// Assigned in Awake, so other scripts can reach it only after this object has woken.
    /// </summary>
    public static LineManager instance;

    internal bool isBonusRoundEnable = false;

    public LineItem[] lineItemScripts;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // Line i takes lineColors[i], so LineColors needs at least as many colours as there are
        // line items, and every child of lineGfx needs a Renderer.
        for (int i = 0; i < lineItemScripts.Length; i++)
        {
            for (int j = 0; j < lineItemScripts[i].lineGfx.transform.childCount; j++)
            {
                lineItemScripts[i].lineGfx.transform.GetChild(j).GetComponent<Renderer>().material.SetColor("_TintColor", LineColors.instance.lineColors[i]);
            }
        }
    }

    internal void SetLinesItems()
    {
        for (int i = 0; i < SlotManager.instance.noOfLinesSelected; i++)
        {
            lineItemScripts[i].SetCurrentLineItems();
            // Each line keeps its own position in the array.
            lineItemScripts[i].lineNumberIndex = i;
        }
    }

    internal void TraceForCombinations()
    {
        for (int i = 0; i < SlotManager.instance.noOfLinesSelected; i++)
        {
            lineItemScripts[i].TraceForCombinations();
        }
    }

    #region checking for specials
    /// <summary>
    /// Tiers are tested from highest to lowest, and only the first one that returns true shows its
    /// effect.
    /// </summary>
    internal void CheckForSpecialEffect()
    {
        // Example: with a bet of 1000 and winnings of 25000 but no line at multiplier 250, the
        // jackpot test still passes, because 25000 is at least 10 times the bet and above 20000.
        if (CheckForBonusWin()) GameEffects.instance.ShowBonusPopupEffect();
        else if (CheckForJackPot()) GameEffects.instance.ShowJeckPotEffect();
        else if (CheckForSuperBigWin()) GameEffects.instance.ShowSuperBigWinEffect();
        else if (CheckForBigWin()) GameEffects.instance.ShowBigWinEffect();
        else if (CheckForSpacialWin()) GameEffects.instance.ShowSpacialWinEffect();
        else if (SlotManager.instance.currentSpinWinningAmount > 0) _CheckForWin_NX();
        else Invoke("SetControlEnable", 2.0f);
    }

    void SetControlEnable()
    {
        GUIManager.instance.OnSpinComplete();
    }

    /// <summary>
    /// Jackpot when any selected line reaches multiplier 250, or when the total win is at least 10
    /// times the bet and above 20000. The break and the !result guard make sure 200 rank points are
    /// added only once.
    /// </summary>
    bool CheckForJackPot()
    {
        bool result = false;
        for (int i = 0; i < SlotManager.instance.noOfLinesSelected; i++)
        {
            if (lineItemScripts[i].winingMultiplyer >= 250)
            {
                result = true;

                //rank update added 
                Rank rank = FindObjectOfType(typeof(Rank)) as Rank;
                rank.AddRankPoints(200);
                break;
            }
        }
        int betamount = SlotManager.instance.totalBetAmount;
        if (!result && SlotManager.instance.currentSpinWinningAmount >= betamount * 10 && SlotManager.instance.currentSpinWinningAmount > 20000)
        {
            result = true;

            //rank update added 
            Rank rank = FindObjectOfType(typeof(Rank)) as Rank;
            rank.AddRankPoints(200);
        }
        return result;
    }

    /// <summary>
    /// Same pattern as the jackpot test, for multipliers 150 to 249, or a win of at least 8 times
    /// the bet and above 15000. It adds 500 points.
    /// </summary>
    bool CheckForSuperBigWin()
    {
        bool result = false;
        for (int i = 0; i < SlotManager.instance.noOfLinesSelected; i++)
        {
            if ((lineItemScripts[i].winingMultiplyer >= 150) && (lineItemScripts[i].winingMultiplyer < 250))
            {
                result = true;

                //rank update added 
                Rank rank = FindObjectOfType(typeof(Rank)) as Rank;
                rank.AddRankPoints(500);
                break;
            }
        }
        int betamount = SlotManager.instance.totalBetAmount;
        if (!result && SlotManager.instance.currentSpinWinningAmount >= betamount * 8 && SlotManager.instance.currentSpinWinningAmount > 15000)
        {
            result = true;
            //rank update added 
            Rank rank = FindObjectOfType(typeof(Rank)) as Rank;
            rank.AddRankPoints(500);
        }
        return result;
    }

    /// <summary>
    /// Multipliers 50 to 149, or a win of at least 6 times the bet and above 10000, give a big win
    /// and 250 points.
    /// </summary>
    bool CheckForBigWin()
    {
        bool result = false;
        for (int i = 0; i < SlotManager.instance.noOfLinesSelected; i++)
        {
            if ((lineItemScripts[i].winingMultiplyer >= 50) && (lineItemScripts[i].winingMultiplyer < 150))
            {
                result = true;

                //rank update added 
                Rank rank = FindObjectOfType(typeof(Rank)) as Rank;
                rank.AddRankPoints(250);
                break;
            }
        }
        int betamount = SlotManager.instance.totalBetAmount;
        if (!result && SlotManager.instance.currentSpinWinningAmount >= betamount * 6 && SlotManager.instance.currentSpinWinningAmount > 10000)
        {
            result = true;
            //rank update added 
            Rank rank = FindObjectOfType(typeof(Rank)) as Rank;
            rank.AddRankPoints(250);
        }
        return result;
    }

    /// <summary>
    /// True when any selected line has a count of exactly 5. It adds no rank points and does not
    /// look at the bet.
    /// </summary>
    bool CheckForSpacialWin()
    {
        bool result = false;
        for (int i = 0; i < SlotManager.instance.noOfLinesSelected; i++)
        {
            if (lineItemScripts[i].count == 5)
            {
                result = true;
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// The first line with three or more bonus items decides. During free spins it only sets
    /// bonusinFreeSpin and returns false, so the lower tiers are still tested.
    /// </summary>
    bool CheckForBonusWin()
    {
        bool result = false;
        for (int i = 0; i < SlotManager.instance.noOfLinesSelected; i++)
        {
            if (lineItemScripts[i].bonusSlotItemCount >= 3)
            {
                if (!GameOperations.instance.isFreeSpinEnable)
                {
                    result = true;

                    //rank update added 
                    Rank rank = FindObjectOfType(typeof(Rank)) as Rank;
                    rank.AddRankPoints(500);
                }
                else
                {
                    SlotManager.instance.bonusinFreeSpin = true;
                }
                break;
            }
        }
        return result;
    }
    #endregion

    /// <summary>
    /// Reached only for positive winnings that passed no higher tier. Example: a bet of 100 and a
    /// win of 350 fail the 5x and 4x tests, then show the 3X effect and add 200 points.
    /// </summary>
    void _CheckForWin_NX()
    {
        if (SlotManager.instance.currentSpinWinningAmount >= SlotManager.instance.totalBetAmount * 5)
        {
            GameEffects.instance.Show_5X_Win();

            //rank update added 
            Rank rank = FindObjectOfType(typeof(Rank)) as Rank;
            rank.AddRankPoints(250);
        }
        else if (SlotManager.instance.currentSpinWinningAmount >= SlotManager.instance.totalBetAmount * 4)
        {
            GameEffects.instance.Show_4X_Win();

            //rank update added 
            Rank rank = FindObjectOfType(typeof(Rank)) as Rank;
            rank.AddRankPoints(250);
        }
        else if (SlotManager.instance.currentSpinWinningAmount >= SlotManager.instance.totalBetAmount * 3)
        {
            GameEffects.instance.Show_3X_Win();

            //rank update added 
            Rank rank = FindObjectOfType(typeof(Rank)) as Rank;
            rank.AddRankPoints(200);
        }
        else if (SlotManager.instance.currentSpinWinningAmount >= SlotManager.instance.totalBetAmount * 2 && SlotManager.instance.currentSpinWinningAmount < SlotManager.instance.totalBetAmount * 3)
        {
            GameEffects.instance.Show_2X_Win();
            //rank update added 
            Rank rank = FindObjectOfType(typeof(Rank)) as Rank;
            rank.AddRankPoints(100);
        }
        else
        {
            SoundFxManager.instance.WinSound.Play();
            GameEffects.instance.ShowBigWinEffect();
        }
    }

    /// <summary>
    /// Like the other per-line loops, this touches only the currently selected lines; unselected
    /// ones keep their state.
    /// </summary>
    internal void ResetAllLines()
    {
        for (int i = 0; i < SlotManager.instance.noOfLinesSelected; i++)
        {
            lineItemScripts[i].Reset();
        }
    }

    internal void ShowEabledLine(bool enable)
    {
        for (int i = 0; i < SlotManager.instance.noOfLinesSelected; i++)
        {
            lineItemScripts[i].EnableLine(enable);
        }
    }
}

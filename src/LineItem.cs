/*
 * SetCurrentLineItems picks the symbol this line crosses on each reel from SlotManager's reel
 * stops. TraceForCombinations then scores the run of matching symbols from the left and adds it to
 * the spin's win. Reset un-highlights and clears the counters before the next spin.
 * SetCurrentLineItems must run after reelStops is filled and before TraceForCombinations.
 */
using UnityEngine;

/// <summary>
/// One payline across the reels.
/// </summary>
public class LineItem : MonoBehaviour
{
    public GameObject lineGfx;
    /// <summary>The row this line crosses on each reel, from the left.</summary>
    public int[] rows;

    internal int lineNumberIndex;
    internal int count;
    internal int bonusSlotItemCount;
    internal int winingMultiplyer;

    SlotItem[] currentItems;

    internal void SetCurrentLineItems()
    {
        currentItems = new SlotItem[rows.Length];
        for (int i = 0; i < rows.Length; i++)
        {
            Transform reel = SlotManager.instance.reels[i];
            // Wraps with modulo: a stop of 5 on a six-item reel with row 2 gives child (5+2)%6 =
            // 1.
            currentItems[i] = reel.GetChild((SlotManager.instance.reelStops[i] + rows[i]) % reel.childCount).GetComponent<SlotItem>();
        }
    }

    internal void TraceForCombinations()
    {
        count = 1;
        while (count < currentItems.Length && currentItems[count].itemId == currentItems[0].itemId)
        {
            count++;
        }
        // A run of 3 reads pays[0] and a run of 5 reads pays[2]; shorter runs pay 0.
        winingMultiplyer = count >= 3 ? currentItems[0].pays[count - 3] : 0;
        foreach (SlotItem item in currentItems)
        {
            // Bonus symbols count anywhere on the line, and the count builds up until Reset.
            if (item.isBonusItem) bonusSlotItemCount++;
        }
        // Integer division: a bet of 300 on 3 lines is 100 per line, so five As (pay 100) add
        // 10000.
        SlotManager.instance.currentSpinWinningAmount += winingMultiplyer * (SlotManager.instance.totalBetAmount / SlotManager.instance.noOfLinesSelected);
        if (winingMultiplyer > 0)
        {
            EnableLine(true);
            for (int i = 0; i < count; i++)
            {
                currentItems[i].GetComponent<SlotItemEffects>().Highlight(currentItems[i].animationIndex);
            }
        }
    }

    internal void Reset()
    {
        // Un-highlights only on a winning line, the same items TraceForCombinations highlighted.
        for (int i = 0; i < count && winingMultiplyer > 0; i++)
        {
            currentItems[i].GetComponent<SlotItemEffects>().UnHighlight();
        }
        count = 0;
        bonusSlotItemCount = 0;
        winingMultiplyer = 0;
    }

    internal void EnableLine(bool enable)
    {
        lineGfx.SetActive(enable);
    }
}

/*
 * Runs a whole spin in one call. It clears the lines, charges totalBetAmount, picks a random stop
 * per reel, has each line read and score its symbols, pays the win into Game.noOfCoinsLeft, saves,
 * and lets LineManager choose an effect. Settings load in Start, so spins must follow the first
 * frame.
 */
using UnityEngine;

public class SlotManager : MonoBehaviour
{
    public static SlotManager instance;

    public int noOfLinesSelected;
    public int totalBetAmount;
    /// <summary>Each reel's children are its SlotItems in strip order.</summary>
    public Transform[] reels;
    /// <summary>The strip index shown in the top row of each reel.</summary>
    internal int[] reelStops;
    internal int currentSpinWinningAmount;
    internal bool bonusinFreeSpin;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        Game.LoadGameSettings();
    }

    internal void Spin()
    {
        LineManager.instance.ResetAllLines();
        LineManager.instance.ShowEabledLine(false);
        currentSpinWinningAmount = 0;
        Game.noOfCoinsLeft -= totalBetAmount;
        reelStops = new int[reels.Length];
        for (int i = 0; i < reels.Length; i++)
        {
            // The upper bound is exclusive, so stops run from 0 to childCount-1.
            reelStops[i] = Random.Range(0, reels[i].childCount);
        }
        LineManager.instance.SetLinesItems();
        LineManager.instance.TraceForCombinations();
        // The win is added after the charge, so a 10000 win on a 300 bet nets 9700.
        Game.noOfCoinsLeft += currentSpinWinningAmount;
        Game.SaveGameSettings();
        LineManager.instance.CheckForSpecialEffect();
    }
}

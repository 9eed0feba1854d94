/*
 * Sums the points handed to AddRankPoints; nothing here resets them.
 */
using UnityEngine;

public class Rank : MonoBehaviour
{
    internal int points;

    internal void AddRankPoints(int points)
    {
        this.points += points;
    }
}

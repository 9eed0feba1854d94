/*
 * Singleton holding one colour per payline, index for index with the lines.
 */
using UnityEngine;

public class LineColors : MonoBehaviour
{
    public static LineColors instance;

    public Color[] lineColors;

    void Awake()
    {
        instance = this;
    }
}

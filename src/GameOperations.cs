/*
 * Singleton that holds the free-spin flag, set directly by SpinTests.
 */
using UnityEngine;

public class GameOperations : MonoBehaviour
{
    public static GameOperations instance;

    internal bool isFreeSpinEnable;

    void Awake()
    {
        instance = this;
    }
}

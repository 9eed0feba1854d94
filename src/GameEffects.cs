/*
 * Each public Show method hands its own field to Show, which records it, activates it and queues
 * HideEffect by name through Invoke. HideEffect later deactivates the recorded object and calls
 * GUIManager.OnSpinComplete, which brings back the spin button that a click hid.
 */
using UnityEngine;

/// <summary>
/// Shows one effect object at a time; two seconds later it is hidden and the spin is complete.
/// </summary>
public class GameEffects : MonoBehaviour
{
    public static GameEffects instance;

    public GameObject bonusPopupEffect, jackPotEffect, superBigWinEffect, bigWinEffect, spacialWinEffect;
    public GameObject win5XEffect, win4XEffect, win3XEffect, win2XEffect;

    GameObject shownEffect;

    void Awake()
    {
        instance = this;
    }

    internal void ShowBonusPopupEffect()
    {
        Show(bonusPopupEffect);
    }

    internal void ShowJeckPotEffect()
    {
        Show(jackPotEffect);
    }

    internal void ShowSuperBigWinEffect()
    {
        Show(superBigWinEffect);
    }

    internal void ShowBigWinEffect()
    {
        Show(bigWinEffect);
    }

    internal void ShowSpacialWinEffect()
    {
        Show(spacialWinEffect);
    }

    internal void Show_5X_Win()
    {
        Show(win5XEffect);
    }

    internal void Show_4X_Win()
    {
        Show(win4XEffect);
    }

    internal void Show_3X_Win()
    {
        Show(win3XEffect);
    }

    internal void Show_2X_Win()
    {
        Show(win2XEffect);
    }

    void Show(GameObject effect)
    {
        shownEffect = effect;
        effect.SetActive(true);
        // Invoke finds the method by this string, so if HideEffect were renamed without it, the
        // effect would stay up and the spin button hidden.
        Invoke("HideEffect", 2.0f);
    }

    void HideEffect()
    {
        shownEffect.SetActive(false);
        GUIManager.instance.OnSpinComplete();
    }
}

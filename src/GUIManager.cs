/*
 * Holds the spin button: a click plays the tap sound, hides the button and spins at once, and
 * OnSpinComplete shows the button again.
 */
using UnityEngine;

public class GUIManager : MonoBehaviour
{
    public static GUIManager instance;

    public GameObject spinButton;

    void Awake()
    {
        instance = this;
    }

    void SpinButtonClicked()
    {
        SoundFxManager.instance.buttonTapSound.Play();
        spinButton.SetActive(false);
        SlotManager.instance.Spin();
    }

    internal void OnSpinComplete()
    {
        spinButton.SetActive(true);
    }
}

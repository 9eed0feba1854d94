/*
 * Shows a pay-table popup that slides down into view on start and pages through payTableInfo with
 * next and previous buttons. On close it slides back up and destroys itself once the one-second
 * tween ends. The page counter runs from 0 to 2, so payTableInfo needs at least three entries,
 * with page 0 assumed to start visible.
 */
using UnityEngine;

public class PayTablePopupScript : MonoBehaviour
{

    public static PayTablePopupScript instance;

    public GameObject[] payTableInfo;
    public GameObject NextUiButtonGo;
    public GameObject PreviousUiButtonGo;
    int counter;
	// Use this for initialization
    void Awake()
    {
        instance = this;
    }

	void Start ()
    {
        // iTween.Defaults is shared, so later tweens that set no ease type of their own also use
        // this ease.
        iTween.Defaults.easeType = iTween.EaseType.easeOutExpo;
        transform.position = new Vector3(50, 0, -4);
        // The popup is placed at the fixed spot and then animated from 7 units higher down to it
        // over one second.
        iTween.MoveFrom(this.gameObject, transform.position + new Vector3(0, 7, 0), 1);
        PreviousUiButtonGo.SetActive(false);
	}

	void CloseButtonClicked()
	{
        if (TutorialScriptGamePlay.instance) TutorialScriptGamePlay.instance.EnableTutorail();
        SoundFxManager.instance.buttonTapSound.Play();
        // The static reference is cleared at once, so other code treats the popup as gone while it
        // is still sliding out.
        instance = null;
        iTween.Defaults.easeType = iTween.EaseType.easeOutExpo;
        iTween.MoveTo(this.gameObject, transform.position + new Vector3(0, 7, 0), 1);
		// The one-second delay matches the slide-out tween.
		Destroy(this.gameObject, 1);
	}

    void NextButtonClicked()
    {
        SoundFxManager.instance.buttonTapSound.Play();
        // Only pages 0 to 2 are reachable; on the last page the next button is hidden.
        if (counter < 2)
        {
            payTableInfo[counter].SetActive(false);
            counter++;
            payTableInfo[counter].SetActive(true);
            PreviousUiButtonGo.SetActive(true);
        }
        if (counter == 2)
        {
            NextUiButtonGo.SetActive(false);
        }
    }

    void PreviousButtonClicked()
    {
        SoundFxManager.instance.buttonTapSound.Play();
        if (counter > 0)
        {
            payTableInfo[counter].SetActive(false);
            counter--;
            payTableInfo[counter].SetActive(true);
            NextUiButtonGo.SetActive(true);
        }
        if (counter == 0)
        {
            PreviousUiButtonGo.SetActive(false);
        }
    }
}

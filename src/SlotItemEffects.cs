/*
 * Plays a slot item's sound and a scale animation when the item is highlighted, and tracks the
 * highlight state in a flag.
 */
using UnityEngine;

public class SlotItemEffects : MonoBehaviour
{
    public SlotItem mySlotItemScript;

    internal bool isHighlighting = false;

	void Start ()
    {
	
	}

    internal void Highlight(int val)
    {
        isHighlighting = true;
        int audioIndex = mySlotItemScript.animationIndex;
        // animationIndex selects the audio clip; an index past the end of audios skips the sound.
        if (audioIndex < mySlotItemScript.audios.Length)
        {
            mySlotItemScript.GetComponent<AudioSource>().clip = mySlotItemScript.audios[audioIndex];
            mySlotItemScript.GetComponent<AudioSource>().Play();
        }
        // 0 punches the scale, 1 grows the width from zero and 2 grows the height from zero; any
        // other value only plays the sound.
        if (val == 0)
        {
            iTween.Defaults.easeType = iTween.EaseType.easeInExpo;
            iTween.PunchScale(gameObject, new Vector3(0.2f, 0.2f, 0.2f), 2);
        }
        else if (val == 1)
        {
            iTween.Defaults.easeType = iTween.EaseType.easeOutExpo;
            iTween.ScaleFrom(this.gameObject, new Vector3(0, transform.localScale.y, transform.localScale.z), 1);
        }
        else if (val == 2)
        {
            iTween.Defaults.easeType = iTween.EaseType.easeOutExpo;
            iTween.ScaleFrom(this.gameObject, new Vector3(transform.localScale.x, 0, transform.localScale.z), 1);
        }
    }

    void DoAnimation()
    {
        iTween.Defaults.easeType = iTween.EaseType.linear;
        iTween.RotateFrom(gameObject, new Vector3(0, 90, 0), 0.5f);
    }

    internal void UnHighlight()
    {
        // Stops any pending scheduled DoAnimation call before clearing the flag.
        CancelInvoke("DoAnimation");
        isHighlighting = false;
    }
}

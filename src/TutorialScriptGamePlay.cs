/*
 * Singleton around the tutorial hint; EnableTutorail only shows it, and nothing here hides it.
 */
using UnityEngine;

public class TutorialScriptGamePlay : MonoBehaviour
{
    public static TutorialScriptGamePlay instance;

    public GameObject tutorialHint;

    void Awake()
    {
        instance = this;
    }

    internal void EnableTutorail()
    {
        tutorialHint.SetActive(true);
    }
}

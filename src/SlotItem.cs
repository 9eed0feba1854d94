using UnityEngine;

/// <summary>
/// One symbol on a reel. Its AudioSource sits on the same object.
/// </summary>
public class SlotItem : MonoBehaviour
{
    public int itemId;
    public bool isBonusItem;
    /// <summary>The pay for 3, 4 and 5 in a row.</summary>
    public int[] pays = new int[3];
    public int animationIndex;
    public AudioClip[] audios = new AudioClip[0];
}

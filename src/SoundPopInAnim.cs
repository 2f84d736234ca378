/*
 * Plays the named sound through DCUtility.soundPopAtOrigin and holds no state.
 */
using UnityEngine;

public class SoundPopInAnim : MonoBehaviour
{
    public void SoundPop(string name)
    {
        DCUtility.soundPopAtOrigin(name);
    }
}

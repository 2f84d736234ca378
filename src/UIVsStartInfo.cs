/*
 * Declares a back-button handler whose body does nothing when called.
 */
using UnityEngine;

public class UIVsStartInfo : MonoBehaviour
{
    public void ButtonAct_Back()
    {
        
    }
}

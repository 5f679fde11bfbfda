/*
 * Exposes a method that wipes every stored PlayerPrefs key and value.
 */
using UnityEngine;

public class PlayerPrefDelete : MonoBehaviour
{

    public void Pref()
    {
        PlayerPrefs.DeleteAll();
    }

}

using Assets.Source.Game.Race;
using UnityEngine;

public class Secondchance : MonoBehaviour
{
    public static Secondchance instance;

    public void Awake()
    {
        instance = this;
    }

    /// <summary> The crash ends the race </summary>
    public void CrashEnable()
    {
        RaceMaster.instance.IsGameOn = false;
    }
}

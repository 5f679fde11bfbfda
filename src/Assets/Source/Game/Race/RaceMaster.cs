/*
 * Tracks the race state. Start turns IsGameOn on, and each Update while it stays on adds the
 * player car's raw speed times the frame time to DistanceTraveled. At the default scroll speed of
 * 30, a 1/30 s frame adds 1 and a second adds 30. TotalScore sums the four score parts, and
 * Secondchance.CrashEnable turns IsGameOn off, which stops the distance from growing.
 */
using Assets.Source.Vehicles.Base;
using UnityEngine;

namespace Assets.Source.Game.Race
{
    public class RaceMaster : MonoBehaviour
    {
        public static RaceMaster instance;

        public BasePlayerCar playerCarReference;

        public bool IsGameOn { get; set; }
        public float DistanceTraveled { get; private set; }
        public int CloseOvertakes { get; private set; }
        public int OvertakesScore { get; private set; }
        public int DistanceScore { get; private set; }
        public int HighSpeedScore { get; private set; }
        public int OppositeDirScore { get; private set; }
        public float OppositeDirTime { get; private set; }

        public int TotalScore
        {
            get { return OvertakesScore + DistanceScore + HighSpeedScore + OppositeDirScore; }
        }

        public void Awake()
        {
            instance = this;
        }

        public void Start()
        {
            IsGameOn = true;
        }

        public void Update()
        {
            if (IsGameOn)
            {
                DistanceTraveled += playerCarReference.RawDrivingSpeed * Time.deltaTime;
            }
        }
    }
}

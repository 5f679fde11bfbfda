using UnityEngine;

namespace Assets.Source.DataControl.GameData
{
    public class GameDataContainer : MonoBehaviour
    {
        public static GameDataContainer instance;

        /// <summary> Real speed is raw speed times this </summary>
        public float rawToRealSpeedMultiplier = 2.5f;
        /// <summary> The road's scroll speed in raw units a second </summary>
        public float tilesMoveSpeed = 30f;
        /// <summary> The largest real speed difference of a hit that does not crash </summary>
        public float allowedMaximumOfSpeedDifference = 20f;

        public void Awake()
        {
            instance = this;
        }
    }
}

using Assets.Source.DataControl.CarsData.Components;
using Assets.Source.DataControl.GameData;
using Assets.Source.Game.Race;
using UnityEngine;

namespace Assets.Source.Vehicles.Base
{
    /// <summary>
    /// The player's car stays in place and the road moves under it, so its raw speed is the road's
    /// scroll speed.
    /// </summary>
    public class BasePlayerCar : MonoBehaviour
    {
        public static event onPlayer onPlayerRef;

        public CarDashBoard carDashboard;

        private bool _isHit;
        private float _hitSpeed;

        public int CurrentRealGear { get; set; }

        public float RawDrivingSpeed
        {
            get { return GameDataContainer.instance.tilesMoveSpeed; }
        }

        public void Start()
        {
            if (onPlayerRef != null) onPlayerRef(this);
            else Debug.LogWarning("No listeners found for event 'onPlayerRef'");
        }

        public void Update()
        {
            carDashboard.actualRealSpeed = (ushort)(RawDrivingSpeed * GameDataContainer.instance.rawToRealSpeedMultiplier);
            if (_isHit && RaceMaster.instance.IsGameOn)
            {
                transform.Translate(new Vector3(0f, 0f, -_hitSpeed * Time.deltaTime), Space.World);
            }
        }

        /// <summary> The hit carries the car along -z at that speed until it resumes </summary>
        public void initializeHitAccident(float speed)
        {
            _hitSpeed = speed;
            _isHit = true;
        }

        public void initializeHitAccidentResume()
        {
            _isHit = false;
        }
    }
}

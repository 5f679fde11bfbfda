/*
 * Serializable wheel setup: a list of axles plus a wheel turn angle.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Source.Vehicles.Components
{
    [System.Serializable]
    public struct CarWheels
    {
        [SerializeField]
        public List<Axle> axles;
        public float wheelTurnAngle;
    }
}

/*
 * Serializable body settings for a vehicle: its Transform, MeshRenderer and paint Color.
 */
using UnityEngine;

namespace Assets.Source.Vehicles.Components
{
    [System.Serializable]
    public struct CarBody
    {
        public Transform vehicleBodyTransform;
        public MeshRenderer vehicleMesh;
        public Color paintColor;
    }
}

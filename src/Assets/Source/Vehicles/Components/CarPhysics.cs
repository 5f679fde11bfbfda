/*
 * Serializable vehicle physics settings: mass plus forward and side tilt amounts.
 */
namespace Assets.Source.Vehicles.Components
{
    [System.Serializable]
    public struct CarPhysics
    {
        public float vehicleMass;
        public float forwardTiltAmount;
        public float sideTiltAmount;
    }
}

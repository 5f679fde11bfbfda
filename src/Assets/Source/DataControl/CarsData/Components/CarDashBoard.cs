/*
 * Holds three ushort readings for one car: speed, distance and score, each limited to 0 to 65535.
 */
namespace Assets.Source.DataControl.CarsData.Components
{
    [System.Serializable]
    public struct CarDashBoard
    {
        public ushort actualRealSpeed;
        public ushort distanceTravelled;
        public ushort score;
    }
}

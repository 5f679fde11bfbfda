namespace Assets.Source.DataControl.CarsData.Components
{
    /// <summary> Pairs a car's specifications with its garage car object </summary>
    [System.Serializable]
    public struct CarDataSlot
    {
        public CarSpecifications carSpecs;
        public CarObject carObject;
    }
}

namespace Assets.Source.DataControl.CarsData.Components
{
    /// <summary> Pairs a paint's specifications with its garage paint object </summary>
    [System.Serializable]
    public struct PaintDataSlot
    {
        public PaintSpecifications paintSpecs;
        public PaintObject paintObject;
    }
}

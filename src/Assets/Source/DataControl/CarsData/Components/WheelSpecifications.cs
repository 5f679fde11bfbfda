namespace Assets.Source.DataControl.CarsData.Components
{
    /// <summary> A class, so an unlock made through a reference stands in the slot </summary>
    [System.Serializable]
    public class WheelSpecifications
    {
        public ushort price;
        public bool isUnlocked;
    }
}

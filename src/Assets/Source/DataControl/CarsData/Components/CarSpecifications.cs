/*
 * A serializable car specification with no fields, carried by each CarDataSlot.
 */
namespace Assets.Source.DataControl.CarsData.Components
{
    [System.Serializable]
    public class CarSpecifications
    {
    }
}

/*
 * A serializable struct with no fields, so it carries no data.
 */
namespace Assets.Source.Vehicles.Components
{
    [System.Serializable]
    public struct Axle
    {
    }
}

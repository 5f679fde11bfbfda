/*
 * Declares a player callback that receives a single untyped object value.
 */
namespace Assets.Source.Vehicles.Base
{
    public delegate void onPlayer(object val);
}

/*
 * Declares the purchase callback, which receives a single untyped object value.
 */
namespace Assets.Source.GarageSystem
{
    public delegate void onPurchase(object val);
}

/*
 * Declares a purchase callback that receives an array of untyped arguments.
 */
namespace Assets.Source.UI
{
    public delegate void onPurchase(object[] args);
}

/*
 * A parameterless start callback and a car callback taking one untyped value.
 */
namespace Assets.Source.UI.Master
{
    public delegate void onStart();
    public delegate void onCar(object val);
}

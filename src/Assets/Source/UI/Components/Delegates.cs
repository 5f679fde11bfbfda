/*
 * Confirm and cancel callback signatures, each passing one untyped object.
 */
namespace Assets.Source.UI.Components
{
    public delegate void onConfirm(object val);
    public delegate void onCancel(object val);
}

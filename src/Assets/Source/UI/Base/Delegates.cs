/*
 * Button, multi-argument button and panel callback signatures, all taking untyped objects.
 */
namespace Assets.Source.UI.Base
{
    public delegate void onButton(object data);
    public delegate void onButtonExt(object[] datas);
    public delegate void onPanel(object val);
}

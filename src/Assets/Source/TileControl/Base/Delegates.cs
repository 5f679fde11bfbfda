/*
 * Declares a tile callback that receives a single untyped object value.
 */
namespace Assets.Source.TileControl.Base
{
    public delegate void onTile(object val);
}

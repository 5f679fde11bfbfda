/*
 * Declares a trigger callback that receives the BaseTile involved.
 */
using Assets.Source.TileControl.Base;

namespace Assets.Source.TileControl.Components
{
    public delegate void onTrigger(BaseTile tile);
}

/*
 * Contract for a tile to expose the Transform it connects at.
 */
using Assets.Source.TileControl.Master;
using UnityEngine;

namespace Assets.Source.TileControl.Components
{
    public interface ITile
    {
        Transform getTileConnectionPoint();
    }
}

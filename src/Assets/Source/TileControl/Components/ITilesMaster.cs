/*
 * Contract for a tiles master that holds a spawner and a motor and builds its modules.
 */
using Assets.Source.TileControl.System;

namespace Assets.Source.TileControl.Components
{
    public interface ITilesMaster
    {
        TilesSpawner tilesSpawner { get; set; }
        TilesMotor tilesMotor { get; set; }
        void createTileModules();
    }
}

/*
 * Contract for a tile module: it holds a TilesMaster, is initialized with one and has an update
 * call.
 */
using Assets.Source.TileControl.Master;

namespace Assets.Source.TileControl.Components
{
    public interface ITilesModule
    {
        TilesMaster tilesMaster { get; set; }
        void initializeTilesModule(TilesMaster master);
        void updateTilesModule();
    }
}

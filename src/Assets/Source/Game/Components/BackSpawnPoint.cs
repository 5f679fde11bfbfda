/*
 * A spawn point whose direction is always BACK, used for oncoming lanes.
 */
using Assets.Source.Game.Components.Base;

namespace Assets.Source.Game.Components
{
    public class BackSpawnPoint : BaseSpawnPoint
    {
        public override DIRECTION direction
        {
            get { return DIRECTION.BACK; }
        }
    }
}

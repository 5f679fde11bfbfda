/*
 * A spawn point whose direction is always FORWARD, used for same-way lanes.
 */
using Assets.Source.Game.Components.Base;

namespace Assets.Source.Game.Components
{
    public class ForwardSpawnPoint : BaseSpawnPoint
    {
        public override DIRECTION direction
        {
            get { return DIRECTION.FORWARD; }
        }
    }
}

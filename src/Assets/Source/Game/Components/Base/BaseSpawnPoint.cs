using UnityEngine;

namespace Assets.Source.Game.Components.Base
{
    /// <summary> A lane's spawn point; its kind tells which way the lane's traffic drives </summary>
    public abstract class BaseSpawnPoint : MonoBehaviour
    {
        public enum DIRECTION { FORWARD, BACK }

        public abstract DIRECTION direction { get; }

        /// <summary> The spawn point as its own kind </summary>
        public BaseSpawnPoint childObject
        {
            get { return this; }
        }
    }
}

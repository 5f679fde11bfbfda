/*
 * An empty MonoBehaviour that defines no fields or methods at all.
 */
using UnityEngine;

namespace Assets.Source.TileControl.System
{
    public class TilesSpawner : MonoBehaviour
    {
    }
}

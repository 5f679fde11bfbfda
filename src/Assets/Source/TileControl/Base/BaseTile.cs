/*
 * An empty MonoBehaviour with no fields or methods of its own.
 */
using UnityEngine;

namespace Assets.Source.TileControl.Base
{
    public class BaseTile : MonoBehaviour
    {
    }
}

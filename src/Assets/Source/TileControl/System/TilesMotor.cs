/*
 * An empty MonoBehaviour with no members, fields or methods defined.
 */
using UnityEngine;

namespace Assets.Source.TileControl.System
{
    public class TilesMotor : MonoBehaviour
    {
    }
}

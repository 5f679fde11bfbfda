/*
 * An empty MonoBehaviour that adds no fields or behaviour of its own.
 */
using UnityEngine;

namespace Assets.Source.TileControl.Master
{
    public class TilesMaster : MonoBehaviour
    {
    }
}

/*
 * An empty MonoBehaviour with no fields or methods of its own.
 */
using UnityEngine;

namespace Assets.Source.GarageSystem.Components
{
    public class GarageWheel : MonoBehaviour
    {
    }
}

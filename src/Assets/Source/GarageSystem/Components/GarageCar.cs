/*
 * An empty component that marks the car object GarageMaster instantiates and destroys.
 */
using UnityEngine;

namespace Assets.Source.GarageSystem.Components
{
    public class GarageCar : MonoBehaviour
    {
    }
}

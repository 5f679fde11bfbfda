/*
 * Holds the car and paint slot arrays, exposed through a static instance that GarageMaster and
 * PaintButton index into, so their indexes must be in range.
 */
using Assets.Source.DataControl.CarsData.Components;
using UnityEngine;

namespace Assets.Source.DataControl.VehiclesData
{
    public class CarsResourcesContainer : MonoBehaviour
    {
        public static CarsResourcesContainer instance;

        public CarDataSlot[] carDataSlots;
        public PaintDataSlot[] paintDataSlots;

        public void Awake()
        {
            instance = this;
        }
    }
}

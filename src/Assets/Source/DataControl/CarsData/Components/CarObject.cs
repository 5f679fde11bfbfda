/*
 * Serializable holder for the GarageCar prefab that represents one car.
 */
using UnityEngine;
using Assets.Source.GarageSystem.Components;

namespace Assets.Source.DataControl.CarsData.Components
{
    [System.Serializable]
    public struct CarObject
    {
        public GarageCar garageCarPrefab;
    }
}

/*
 * Pairs a GarageWheel prefab with a Sprite for its icon, serializable for inspector editing.
 */
using UnityEngine;
using Assets.Source.GarageSystem.Components;

namespace Assets.Source.DataControl.CarsData.Components
{
    [System.Serializable]
    public struct WheelObjects
    {
        public GarageWheel garageWheelPrefab;
        public Sprite wheelIconSprite;
    }
}

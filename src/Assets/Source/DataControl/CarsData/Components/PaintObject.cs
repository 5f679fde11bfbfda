/*
 * Pairs a GaragePaint prefab with a Color, serializable so both can be set in the inspector.
 */
using UnityEngine;
using Assets.Source.GarageSystem.Components;

namespace Assets.Source.DataControl.CarsData.Components
{
    [System.Serializable]
    public struct PaintObject
    {
        public GaragePaint garagePaintPrefab;
        public Color garagePaintColor;
    }
}

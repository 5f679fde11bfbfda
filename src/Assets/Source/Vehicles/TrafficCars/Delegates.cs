/*
 * Declares a traffic car callback that receives one untyped object.
 */
using UnityEngine;
using Assets.Source.GarageSystem.Components;

namespace Assets.Source.Vehicles.TrafficCars
{
    public delegate void onTrafficCarRef(object val);
}

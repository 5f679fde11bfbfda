/*
 * Callback signatures for a trigger being enabled, fired and disabled; the disable callback passes
 * the traffic car.
 */
using UnityEngine;

namespace Assets.Source.Game.Components
{
    public delegate void onEnableTrigger();
    public delegate void onTrigger();
    public delegate void onDisableTrigger(GameObject trafficCar);
}

using UnityEngine;

namespace Assets.Source.Vehicles.Components
{
    /// <summary> Serializable, so each wheel's transform is set per car in the inspector </summary>
    [System.Serializable]
    public struct WheelObject
    {
        public Transform wheelTransform;

        /// <summary> Turns the wheel about its axle by the way driven this frame, for a wheel of radius 1 </summary>
        public void spinWheel(float rawSpeed)
        {
            wheelTransform.Rotate(rawSpeed * Time.deltaTime * Mathf.Rad2Deg, 0f, 0f);
        }
    }
}

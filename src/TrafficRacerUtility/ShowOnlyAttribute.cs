using UnityEngine;

namespace TrafficRacerUtility
{
    /// <summary> Shows a field in the inspector without letting it be edited </summary>
    public class ShowOnlyAttribute : PropertyAttribute
    {
    }
}

/*
 * Raises onConfirmAddCash with a null argument, or logs a warning when no one listens, and then
 * destroys the pop-up object it was given either way.
 */
using UnityEngine;

namespace Assets.Source.UI.Components
{
    public class ConfirmButton : MonoBehaviour
    {
        public static event onConfirm onConfirmAddCash;

        /// <summary> The pop-up that the button sits on </summary>
        public GameObject popUp;

        public void confirmAddCash()
        {
            if (onConfirmAddCash != null) onConfirmAddCash(null);
            else Debug.LogWarning("No listeners found for event 'onConfirmAddCash'");
            Destroy(popUp);
        }
    }
}

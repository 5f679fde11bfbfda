using UnityEngine;

namespace Assets.Source.UI.Components
{
    public class CancelButton : MonoBehaviour
    {
        public static event onCancel onCancelClose;

        /// <summary> The pop-up that the button sits on </summary>
        public GameObject popUp;

        public void cancelClose()
        {
            if (onCancelClose != null) onCancelClose(null);
            else Debug.LogWarning("No listeners found for event 'onCancelClose'");
            Destroy(popUp);
        }
    }
}

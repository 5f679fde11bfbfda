using UnityEngine;

namespace Assets.Source.UI.Base
{
    /// <summary> A garage UI panel; each panel overrides what it needs </summary>
    public class BasePanel : MonoBehaviour
    {
        public GameObject panel;
        public GameObject slotButton;
        public string panelType;

        public virtual void initializePanel()
        {
        }

        public virtual void spawnSlotButtons()
        {
        }

        public virtual void reportActive(object val)
        {
        }
    }
}

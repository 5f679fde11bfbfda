/*
 * Holds the garage UI's three prefabs, the add-cash pop-up, the buy pop-up and the paint slot
 * button, exposed through a static instance.
 */
using UnityEngine;

namespace Assets.Source.DataControl.UI
{
    public class UiDataContainer : MonoBehaviour
    {
        public static UiDataContainer instance;

        [Header("Prefabs")]
        public GameObject popUpAddCashPanel;
        public GameObject popUpPanel;
        public GameObject paintSlotButton;

        public void Awake()
        {
            instance = this;
        }
    }
}

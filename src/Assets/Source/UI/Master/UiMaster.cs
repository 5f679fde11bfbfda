/*
 * Drives the garage menu: at Start it hides every listed panel and shows the garage panel, then
 * reacts to static events raised by other UI and shop classes. A failed purchase spawns an
 * add-cash pop-up, a paint purchase spawns a purchase pop-up, and confirming add-cash opens the
 * add-cash panel. The _wasPopUpPanelSpawned flag keeps a second add-cash pop-up from spawning
 * until a confirm or cancel event clears it. Handlers are attached in OnEnable and detached in
 * OnDisable, and switchCar and startGame pass button presses on as the static onCarSwitch and
 * onStartGame events.
 */
using System.Collections.Generic;
using Assets.Source.DataControl;
using Assets.Source.DataControl.Profile;
using Assets.Source.DataControl.SceneManagement;
using Assets.Source.DataControl.UI;
using Assets.Source.DataControl.VehiclesData;
using Assets.Source.GarageSystem;
using Assets.Source.UI.Base;
using Assets.Source.UI.Components;
using Assets.Source.Utilities;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Source.UI.Master
{
    public class UiMaster : MonoBehaviour, IMessaging
    {
        public GameObject rootPanel;
        public GameObject garagePanel;


        /// <summary>
        /// Start deactivates every panel in this list, and openAddCashPanel searches it for an
        /// AddCashPanel.
        /// </summary>
        public List<BasePanel> panels;

        private bool _wasPopUpPanelSpawned;

        public static event onCar onCarSwitch;

        public static event onStart onStartGame;

        public void OnEnable()
        {
            subscribe();
        }
        public void OnDisable()
        {
            unsubscribe();
        }
        
        public void Awake()
        {
            initializeObejcts();
        }
        
        public void Start()
        {
            loadPanels();
        }

        private void initializeObejcts()
        {
            // An empty list only logs an error; nothing else stops, and Start still runs
            // loadPanels.
            if (panels.Count == 0)
            {
                Debug.LogError("Panels are null");
                return;
            }
        }


        /// <summary>
        /// Order matters: if garagePanel is also in panels, activating it after the mass hide
        /// leaves it as the one visible panel.
        /// </summary>
        private void loadPanels()
        {
            //Close all UI panels first
            panels.ForEach(p => p.gameObject.SetActive(false));
            //Open first panel
            garagePanel.SetActive(true);
        }

        private void spawnPopUpPanel(object info)
        {
            // While the flag is set, further failed purchases spawn nothing;
            // resetPopUpPanelSpawnCondition clears it on confirm or cancel.
            if (!_wasPopUpPanelSpawned)
            {
                _wasPopUpPanelSpawned = true;
                PopUpAddCash popUpAddCash = spawnPopUp(UiDataContainer.instance.popUpAddCashPanel).GetComponent<PopUpAddCash>();
                popUpAddCash.setPanelData(info);
            }
        }

        private void spawnPurchasePopUp(object paintIndex)
        {
            PopUpPanel popUpPanel = spawnPopUp(UiDataContainer.instance.popUpPanel).GetComponent<PopUpPanel>();
            // The (byte) cast unboxes, so the event payload must be a boxed byte, since a boxed
            // int would throw InvalidCastException; the byte then indexes paintDataSlots.
            popUpPanel.setPanelData(CarsResourcesContainer.instance.paintDataSlots[(byte)paintIndex].paintSpecs);
        }

        private GameObject spawnPopUp(GameObject popUpObj)
        {
            Vector3 spawnPosition = Vector3.zero;
            Quaternion spawnRotation = Quaternion.identity;
            GameObject instantiatedPopUp = Instantiate(popUpObj, spawnPosition, spawnRotation);
            // Instantiate appends "(Clone)" to the name; this restores the prefab's name.
            instantiatedPopUp.name = popUpObj.name;
            // worldPositionStays false keeps the prefab's local layout relative to rootPanel
            // instead of keeping its world position at the origin.
            instantiatedPopUp.GetComponent<RectTransform>().SetParent(rootPanel.transform, false);
            return instantiatedPopUp;
        }

        private void openAddCashPanel(object val)
        {
            foreach (BasePanel panel in panels)
            {
                if (panel is AddCashPanel && !panel.gameObject.activeSelf)
                {
                    panel.gameObject.SetActive(true);
                }
            }
            
        }

        private void resetPopUpPanelSpawnCondition(object val)
        {
            _wasPopUpPanelSpawned = false;
        }

        public void switchCar(int dir)
        {
            // The direction is passed on as the button gave it; with no subscribers the press is
            // only logged.
            if (onCarSwitch != null) onCarSwitch(dir);
            else Debug.LogWarning("No listeners found for event 'onCarSwitch'");
        }

        public void startGame()
        {
            if (onStartGame != null) onStartGame();
            else Debug.LogWarning("No listeners found for event 'onStartGame'");
        }

        public void subscribe()
        {
            GarageMerchant.onPurchaseFailed += spawnPopUpPanel;
            ConfirmButton.onConfirmAddCash += openAddCashPanel;
            //Policy only one panel!
            ConfirmButton.onConfirmAddCash += resetPopUpPanelSpawnCondition;
            CancelButton.onCancelClose += resetPopUpPanelSpawnCondition;
            PaintButton.onBuyPaint += spawnPurchasePopUp;
        }

        public void unsubscribe()
        {
            GarageMerchant.onPurchaseFailed -= spawnPopUpPanel;
            ConfirmButton.onConfirmAddCash -= openAddCashPanel;
            ConfirmButton.onConfirmAddCash -= resetPopUpPanelSpawnCondition;
            CancelButton.onCancelClose -= resetPopUpPanelSpawnCondition;
            PaintButton.onBuyPaint -= spawnPurchasePopUp;
        }
    }
}

/*
 * Builds the paint selection panel. On Start it reads the paint slots from CarsResourcesContainer,
 * spawns one PaintButton per slot, colours each button with its slot's garage colour and sets the
 * lock icons. Buttons and slots share an index, so button i stands for slot i. Update rechecks the
 * lock state every 10 frames and raises onActive with panelType every 30 frames, while OnEnable
 * raises onEnable.
 */
using System.Collections.Generic;
using Assets.Source.DataControl.CarsData.Components;
using Assets.Source.DataControl.VehiclesData;
using Assets.Source.DataControl.UI;
using Assets.Source.UI.Base;
using Assets.Source.UI.Components;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Source.UI
{
    public class PaintPanel : BasePanel
    {
        public static event onPanel onEnable;

        public static event onPanel onActive;
        
        
        /// <summary>
        /// Both lists are filled in slot order by addButtons, and updateLockedButtons indexes them
        /// with slot indexes.
        /// </summary>
        List<Button> paintButtonsObjs = new List<Button>();
        List<PaintButton> paintButtons = new List<PaintButton>();
        
        PaintDataSlot[] paintSlotsObjects;

        /// <summary>
        /// Frame countdowns for the lock refresh (counterMax) and for the onActive report
        /// (repeatCounterMax).
        /// </summary>
        private int counter;
        private int repeatCounter;
        private int counterMax = 10;
        private int repeatCounterMax = 30;

        public void OnEnable()
        {
            reportPanelEnable();
        }

        public void Start()
        {
            // This must run first, because spawnSlotButtons and the two later steps use the panel,
            // slotButton and paintSlotsObjects set here.
            initializePanel();
            spawnSlotButtons();
            setButtonsAppearance();
            updateLockedButtons();
        }

        public void Update()
        {
            counter--;
            repeatCounter--;
            if (counter <= 0)
            {
                counter = counterMax;
                updateLockedButtons();
            }

            if (repeatCounter <= 0)
            {
                repeatCounter = repeatCounterMax;
                reportActive(panelType);
            }
        }

        public override void initializePanel()
        {
            panel = gameObject;
            slotButton = UiDataContainer.instance.paintSlotButton;
            paintSlotsObjects = CarsResourcesContainer.instance.paintDataSlots;
            
            counter = counterMax;
            repeatCounter = repeatCounterMax;
        }

        public override void spawnSlotButtons()
        {
            byte index = 0;
            for (int i = 0; i < paintSlotsObjects.Length; i++)
            {
                // The button gets its slot index as a byte, which covers slot positions 0 to 255.
                index = (byte)i;
                GameObject instantiatedSlotButton = Instantiate(slotButton, Vector3.zero, Quaternion.identity);
                instantiatedSlotButton.name = "PaintSlotButton";
                // Passing false keeps the button's prefab local layout inside the panel.
                instantiatedSlotButton.transform.SetParent(panel.transform, false);
                instantiatedSlotButton.GetComponent<PaintButton>().initializeButton(index);
                addButtons(instantiatedSlotButton.GetComponent<Button>(), instantiatedSlotButton.GetComponent<PaintButton>());
            }
        }

        #region Policy Conditions
        private void updateLockedButtons()
        {
            for (int i = 0; i < paintSlotsObjects.Length; i++)
            {
                // The lock icon follows isUnlocked: shown for locked slots, hidden for unlocked
                // ones, and SetActive is called only when the icon's state differs.
                if (paintSlotsObjects[i].paintSpecs.isUnlocked != true)
                {
                    if (paintButtonsObjs[i].GetComponent<PaintButton>().lockImage.activeSelf != true)
                    {
                        paintButtonsObjs[i].GetComponent<PaintButton>().lockImage.SetActive(true);
                    }
                }
                else if (paintButtonsObjs[i].GetComponent<PaintButton>().lockImage.activeSelf == true)
                {
                    paintButtonsObjs[i].GetComponent<PaintButton>().lockImage.SetActive(false);
                }
            }
        }
        #endregion

        private void addButtons(Button button, PaintButton paintButton)
        {
            paintButtonsObjs.Add(button);
            paintButtons.Add(paintButton);
        }

        private void setButtonsAppearance()
        {
            for (int i = 0; i < paintButtons.Count; i++)
            {
                // Relies on paintButtons and paintSlotsObjects lining up one to one, as
                // spawnSlotButtons creates them.
                paintButtons[i].paintImage.color = paintSlotsObjects[i].paintObject.garagePaintColor;
            }
        }

        public override void reportActive(object val)
        {
            if (onActive != null) onActive(val);
        }

        private void reportPanelEnable()
        {
            // Raised with null as the payload each time the panel is enabled.
            if (onEnable != null) onEnable(null);
            else Debug.LogWarning("No listeners found for event 'onEnable'");
        }
    }
}

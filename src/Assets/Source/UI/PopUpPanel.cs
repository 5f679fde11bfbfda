/*
 * Purchase confirmation pop-up: setPanelData keeps the offered item and, for paint or wheel
 * specifications, writes a question with the item's price. confirmPurchase raises
 * onPurchaseConfirm with that item and then destroys the pop-up.
 */
using System;
using Assets.Source.DataControl.CarsData.Components;
using Assets.Source.DataControl.Profile;
using Assets.Source.GarageSystem;
using Assets.Source.UI.Base;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Source.UI
{
    public class PopUpPanel : BasePanel
    {
        public CarSpecifications carDataSlot;
        public WheelSpecifications wheelDataSlot;
        public PaintSpecifications paintDataSlot;
        public ushort itemPrice;
        public Button confirmButton;
        public Text popUpMessageText;

        public static event onPurchase onPurchaseConfirm;

        private String message = String.Empty;
        private object _item;

        public void setPanelData(object args)
        {
            // The payload is stored before the type checks, so any payload is passed on at
            // confirm, even one for which no message is written.
            _item = args;
            if (args is PaintSpecifications)
            {
                paintDataSlot = (PaintSpecifications)args;
                message = String.Format("Do you really want to buy paint for {0}?!", paintDataSlot.price);
                popUpMessageText.text = message;
            }
            // This is a separate if rather than an else-if, so the two types are checked
            // independently.
            if (args is WheelSpecifications)
            {
                wheelDataSlot = (WheelSpecifications)args;
                message = String.Format("Do you really want to buy wheels for {0}?!", wheelDataSlot.price);
                popUpMessageText.text = message;
            }
        }

        /// <summary> Asks for the item that the pop-up offers, then closes it </summary>
        public void confirmPurchase()
        {
            // The item goes out as the only element of an object array.
            if (onPurchaseConfirm != null) onPurchaseConfirm(new object[] { _item });
            else Debug.LogWarning("No listeners found for event 'onPurchaseConfirm'");
            // This runs whether or not anyone listened, so the pop-up closes on every confirm.
            Destroy(gameObject);
        }
    }
}

/*
 * Fills the add-cash pop-up with how much cash the player lacks for an item: the item price
 * arrives as an object, is converted with Convert.ToInt32, and the user's current cash is
 * subtracted from it.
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
    public class PopUpAddCash : BasePanel
    {
        public Button confirmButton;
        public Text popUpMessageText;
        private int moneyToAdd = 0;
        private int itemPrice = 0;
        private int moneyPresent = 0;
        private String message = String.Empty;
        public void setPanelData(object args)
        {

            moneyPresent = ProfileDataContainer.instance.getUserCash();
            itemPrice = Convert.ToInt32(args);
            // Example: a price of 5000 with 3200 cash gives 1800, which is shown in red at size 25
            // through rich-text tags.
            moneyToAdd = itemPrice - moneyPresent;
            message = String.Format("You still need <size=25><color=red>{0}</color></size> cash to get this.\nWould you like to buy more cash?", moneyToAdd);

            popUpMessageText.text = message;
        }
    }
}

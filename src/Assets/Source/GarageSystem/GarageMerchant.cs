/*
 * Handles PopUpPanel's purchase confirmations while enabled. The first argument is taken as either
 * a paint's or a wheel's specification, and its price is checked against the profile's cash. On
 * success the cash drops by the price and the flag is set on that specification object itself, so
 * the slot holding it sees the unlock. Otherwise the price goes to onPurchaseFailed, or a warning
 * is logged when no one listens.
 */
using Assets.Source.DataControl.CarsData.Components;
using Assets.Source.DataControl.Profile;
using Assets.Source.UI;
using Assets.Source.Utilities;
using UnityEngine;

namespace Assets.Source.GarageSystem
{
    /// <summary> Sells what the buy pop-up confirms </summary>
    public class GarageMerchant : MonoBehaviour, IMessaging
    {
        public static event onPurchase onPurchaseFailed;

        public void OnEnable()
        {
            subscribe();
        }

        public void OnDisable()
        {
            unsubscribe();
        }

        /// <summary> With enough cash the price is taken and the item unlocked, else the price is reported </summary>
        private void purchase(object[] args)
        {
            PaintSpecifications paint = args[0] as PaintSpecifications;
            WheelSpecifications wheel = args[0] as WheelSpecifications;
            ushort price = paint != null ? paint.price : wheel.price;
            // Example: with 1000 cash, an item priced 800 leaves 200 and is unlocked, while one
            // priced 2500 changes nothing and reports 2500.
            if (ProfileDataContainer.instance.getUserCash() >= price)
            {
                ProfileDataContainer.instance.addUserCash(-price);
                if (paint != null) paint.isUnlocked = true;
                else wheel.isUnlocked = true;
            }
            else if (onPurchaseFailed != null) onPurchaseFailed(price);
            else Debug.LogWarning("No listeners found for event 'onPurchaseFailed'");
        }

        public void subscribe()
        {
            PopUpPanel.onPurchaseConfirm += purchase;
        }

        public void unsubscribe()
        {
            PopUpPanel.onPurchaseConfirm -= purchase;
        }
    }
}

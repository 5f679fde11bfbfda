/*
 * Holds the player's cash, exposed through the static instance set in Awake; addUserCash also
 * takes negative amounts, which GarageMerchant uses to spend.
 */
using UnityEngine;

namespace Assets.Source.DataControl.Profile
{
    public class ProfileDataContainer : MonoBehaviour
    {
        public static ProfileDataContainer instance;

        public int userCash;

        public void Awake()
        {
            instance = this;
        }

        public int getUserCash()
        {
            return userCash;
        }

        public void addUserCash(int amount)
        {
            userCash += amount;
        }
    }
}

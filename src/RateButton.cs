/*
 * Shows and handles a rate prompt through PlayerPrefs flags. On Start it hides both buttons once
 * the game is rated; otherwise it shows the first button and, on the second counted start, the
 * second. Pressing rate sets the first unset key from VehicleBuyed2 to VehicleBuyed7, marks the
 * game rated, opens the store page, resets AdsEnter and adds 1000 cash.
 */
using System.Collections;
using UnityEngine;
using Assets.Source.DataControl;
using Assets.Source.DataControl.Profile;
using Assets.Source.DataControl.GameData;

public class RateButton : MonoBehaviour {
	
	public GameObject RateButton0;
	public GameObject RateButton1;
	
	private int GameCount;
	private int amountToAdd;
	
	void Start(){
		
		// GetInt returns 0 for a missing key, so a fresh install shows the first button.
		if(PlayerPrefs.GetInt("Ratebtn") ==0)
		{
			RateButton0.SetActive(true);
		}else if(PlayerPrefs.GetInt("Ratebtn")==1){
			
			RateButton0.SetActive (false);
			RateButton1.SetActive (false);
			
		}
		
		StartCoroutine(DownloadCounter());
		// GameCount starts at 0 and is set to 1 below, so this component counts only its first
		// Start; the stored count becomes 1 on the first counted start and 2 on the second.
		if(GameCount == 0)
		{
			int storedGameCount = PlayerPrefs.GetInt("GameCount");
			storedGameCount++;
			PlayerPrefs.SetInt("GameCount", storedGameCount);
			// The second button shows only when the stored count is exactly 2 and the game is not
			// rated yet.
			if(storedGameCount==2 && PlayerPrefs.GetInt("Ratebtn")==0)
			{
				RateButton1.SetActive (true);
			}
			GameCount = 1;
		}
	}

    public IEnumerator DownloadCounter() {
		if(PlayerPrefs.GetInt("SendedDownloadEvent")==1)
		{}else{}

		yield break;
	}
	
	public void RateButtonPrees()
	{
        // Only the first key still at 0 is set per press; once all six are 1, none change.
        if (PlayerPrefs.GetInt("VehicleBuyed2") == 0)
        {
            PlayerPrefs.SetInt("VehicleBuyed2", 1);
        }
        else if(PlayerPrefs.GetInt("VehicleBuyed3") == 0)
        {
            PlayerPrefs.SetInt("VehicleBuyed3", 1);
        }
        else if (PlayerPrefs.GetInt("VehicleBuyed4") == 0)
        {
            PlayerPrefs.SetInt("VehicleBuyed4", 1);
        }
        else if (PlayerPrefs.GetInt("VehicleBuyed5") == 0)
        {
            PlayerPrefs.SetInt("VehicleBuyed5", 1);
        }
        else if (PlayerPrefs.GetInt("VehicleBuyed6") == 0)
        {
            PlayerPrefs.SetInt("VehicleBuyed6", 1);
        }
        else if (PlayerPrefs.GetInt("VehicleBuyed7") == 0)
        {
            PlayerPrefs.SetInt("VehicleBuyed7", 1);
        }
        PlayerPrefs.SetInt ("Ratebtn", 1);
		Application.OpenURL ("market://details?id=" + Application.identifier);
		RateButton0.SetActive (false);
		RateButton1.SetActive (false);
		PlayerPrefs.SetInt ("AdsEnter", 0);
        amountToAdd = 1000;
        ProfileDataContainer.instance.addUserCash(amountToAdd);
    }
	public void ClosePanel()
	{
		RateButton1.SetActive (false);
	}
}

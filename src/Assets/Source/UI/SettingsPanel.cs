/*
 * Settings panel that reads and writes SettingsDataContainer.instance: each frame Update mirrors
 * the input type, the quality level and both volumes into the texts and fill images, and the
 * button methods step the volumes by soundIncrementValue, cycle the quality level and toggle the
 * controls.
 */
using Assets.Source.DataControl.CarsData.Components;
using Assets.Source.DataControl.Profile;
using Assets.Source.DataControl.SettingsData;
using Assets.Source.GarageSystem;
using Assets.Source.UI.Base;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Source.UI
{
    public class SettingsPanel : BasePanel
    {
        public Image musicLevelFillImage;
        public Image soundLevelFillImage;
        public Text controlsButtonText;
        public Text qualityButtonText;
        /// <summary>
        /// Volume change per button press; with 0.1, a volume of 0.5 goes to 0.6.
        /// </summary>
        public float soundIncrementValue = 0.1f;
        private float currentMusicVolume = 0;
        private float currentSoundFxVolume = 0;

        
        public void Start()
        {
            // Start runs the first time the object is active, so the panel hides itself after that
            // first activation and applies the saved quality level.
            if (gameObject.activeSelf) gameObject.SetActive(false);
            SettingsDataContainer.instance.applyQuality(SettingsDataContainer.instance.QualityLevel);
        }

        public void Update()
        {
            controlsButtonText.text = SettingsDataContainer.instance.inputType.ToString();
            qualityButtonText.text = SettingsDataContainer.instance.QualityLevel.ToString();
            // Cached for the Rise and Lower guards, which read these values from the last Update
            // rather than from the container.
            currentMusicVolume = SettingsDataContainer.instance.musicVolume;
            currentSoundFxVolume = SettingsDataContainer.instance.soundEffectsVolume;

            // fillAmount is set only when it differs from the stored volume.
            if (soundLevelFillImage.fillAmount != currentSoundFxVolume)
                soundLevelFillImage.fillAmount = currentSoundFxVolume;
            if (musicLevelFillImage.fillAmount != currentMusicVolume)
                musicLevelFillImage.fillAmount = currentMusicVolume;

        }

        public void switchQuality()
        {
            // Cycles upward through the enum and wraps from HIGH back to LOW, relying on the
            // levels being declared in ascending order.
            if (SettingsDataContainer.instance.QualityLevel != SettingsDataContainer.QUALITY_LEVEL.HIGH)
                SettingsDataContainer.instance.QualityLevel++;
            else
                SettingsDataContainer.instance.QualityLevel = SettingsDataContainer.QUALITY_LEVEL.LOW;
        }

        public void SoundFxRise()
        {
            // The guard uses the cached volume: below 1 it adds one step, so 0.9 becomes 1.0.
            if(currentSoundFxVolume < 1f)
                SettingsDataContainer.instance.soundEffectsVolume += soundIncrementValue;
        }

        public void SoundFxLower()
        {
            // Above 0 it subtracts one step, so 0.3 becomes 0.2.
            if (currentSoundFxVolume > 0)
                SettingsDataContainer.instance.soundEffectsVolume -= soundIncrementValue;
        }

        public void MusicRise()
        {
            if (currentMusicVolume < 1f)
                SettingsDataContainer.instance.musicVolume += soundIncrementValue;
        }

        public void MusicLower()
        {
            if (currentMusicVolume > 0)
                SettingsDataContainer.instance.musicVolume -= soundIncrementValue;
        }
        
        public void switchControl()
        {
            // Only TILT and BUTTONS swap; any other input type is left as it is.
            if (SettingsDataContainer.instance.inputType == SettingsDataContainer.INPUT_TYPE.TILT)
                SettingsDataContainer.instance.inputType = SettingsDataContainer.INPUT_TYPE.BUTTONS;
            else if (SettingsDataContainer.instance.inputType == SettingsDataContainer.INPUT_TYPE.BUTTONS)
                SettingsDataContainer.instance.inputType = SettingsDataContainer.INPUT_TYPE.TILT;
        }
    }
}

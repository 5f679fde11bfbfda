/*
 * Keeps the player's input type, quality level, and music and effects volumes, exposed through the
 * static instance set in Awake. The QualityLevel setter both stores and applies the level, and the
 * volume setters clamp, so setting 1.4 stores 1 and -0.2 stores 0. Values written straight into
 * the serialized fields skip both steps.
 */
using UnityEngine;

namespace Assets.Source.DataControl.SettingsData
{
    public class SettingsDataContainer : MonoBehaviour
    {
        public enum QUALITY_LEVEL { LOW, HIGH }

        public enum INPUT_TYPE { TILT, BUTTONS }

        public static SettingsDataContainer instance;

        public INPUT_TYPE inputType;

        [SerializeField]
        private QUALITY_LEVEL qualityLevel;
        [SerializeField]
        private float _musicVolume = 1f;
        [SerializeField]
        private float _soundEffectsVolume = 1f;

        /// <summary> Applied whenever it is set </summary>
        public QUALITY_LEVEL QualityLevel
        {
            get { return qualityLevel; }
            set
            {
                qualityLevel = value;
                applyQuality(value);
            }
        }

        /// <summary> From 0 to 1 </summary>
        public float musicVolume
        {
            get { return _musicVolume; }
            set { _musicVolume = Mathf.Clamp01(value); }
        }

        /// <summary> From 0 to 1 </summary>
        public float soundEffectsVolume
        {
            get { return _soundEffectsVolume; }
            set { _soundEffectsVolume = Mathf.Clamp01(value); }
        }

        public void Awake()
        {
            instance = this;
        }

        public void applyQuality(QUALITY_LEVEL level)
        {
            // The enum value serves as the quality index, so LOW selects level 0 and HIGH selects
            // level 1.
            QualitySettings.SetQualityLevel((int)level);
        }
    }
}

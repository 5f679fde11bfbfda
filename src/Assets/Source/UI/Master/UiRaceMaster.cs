/*
 * Shows the race HUD. It keeps one static instance and takes the player car from the
 * BasePlayerCar.onPlayerRef event. Every tenth frame it copies speed, gear, distance and score
 * values from RaceMaster.instance and the car into the dashboard texts. Each frame it also opens
 * the game-over panel once RaceMaster reports the game is no longer on, and it shows or hides two
 * indicator objects from PlayerPrefs flags. setPause toggles the pause menu and Time.timeScale,
 * and the subscription follows OnEnable and OnDisable.
 */
using Assets.Source.Game.Race;
using Assets.Source.Utilities;
using Assets.Source.Vehicles.Base;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Source.UI.Master
{
    public class UiRaceMaster : MonoBehaviour, IMessaging
    {
        /// <summary>
        /// Set by the first instance to wake; later copies destroy themselves in Awake.
        /// </summary>
        public static UiRaceMaster instance;

        [Header("Dashboard UI components")]
        public Text totalScoreText;
        public Text speedText;
        public Text highSpeedScoreText;
        public Text distanceText;
        public Text distanceScoreText;
        public Text closeOvertakes;
        public Text overtakesScore;
        public Text oppositeDirScore;
        public Text oppositeDirTime;
        public Text scoreText;
        public Text gear;

        [Header("Pause menu elements")]
        public GameObject pauseMenuPanel;
        public GameObject pauseMenuButton;

        [Header("Game over UI components")] 
        public GameObject gameOverPanel;

        [Header("Other race UI panels")]
        public GameObject controlsPanel;
        public GameObject dashboardPanel;
        [Header("Checkl Enable False")]
        public GameObject HihgScore;
        public GameObject WrongLane;

        [Header("Other references")]
        public BasePlayerCar playerCar;
        
        /// <summary>
        /// Overwritten every frame from RaceMaster.instance.IsGameOn in updateGameOverScreen.
        /// </summary>
        private bool _isGameOverScreenSpawned;
        /// <summary>
        /// Starts false, so the first setPause call pauses and the next one resumes.
        /// </summary>
        private bool _isPaused;
        
        /// <summary>
        /// Frames left until the next dashboard refresh; it is 10 at start and after each refresh.
        /// </summary>
        private int _counter = 10;

        private void Awake()
        {
            if (instance != null)
            {
                // DestroyImmediate removes the duplicate during Awake, and return keeps it from
                // replacing the existing instance.
                DestroyImmediate(gameObject);
                return;
            }
            
            instance = this;
        }

        public void OnEnable()
        {
            subscribe();
        }

        public void OnDisable()
        {
            unsubscribe();
        }

        public void Update()
        {
            // Counts frames, not seconds: at 60 fps the dashboard refreshes six times a second.
            // Update keeps running while Time.timeScale is 0, so the HUD still updates during
            // pause.
            _counter--;
            if (_counter <= 0)
            {
                updateDashboardUi();
                _counter = 10;
            }
            updateGameOverScreen();
            // GetInt returns 0 for a missing key, so the object is shown unless the key was saved
            // with a nonzero value.
            if(PlayerPrefs.GetInt("HighSpeedEnable") == 0)
            {
                HihgScore.SetActive(true);
            }
            else
            {
                HihgScore.SetActive(false);
            }
            if (PlayerPrefs.GetInt("WrongLaneEnable") == 0)
            {
                WrongLane.SetActive(true);
            }
            else
            {
                WrongLane.SetActive(false);
            }
        }


        private void updateDashboardUi()
        {
            // playerCar is null until onPlayerRef delivers the car, and until then the texts keep
            // their old values.
            if (playerCar == null) return;

            // Each text is written only when the new string differs, so unchanged UI text is not
            // rebuilt.
            if (speedText.text != playerCar.carDashboard.actualRealSpeed.ToString())
            {
                speedText.text = playerCar.carDashboard.actualRealSpeed.ToString();
            }

            if (gear.text != playerCar.CurrentRealGear.ToString())
            {
                gear.text = playerCar.CurrentRealGear.ToString();
            }

            if (distanceText.text != RaceMaster.instance.DistanceTraveled.ToString())
            {
                distanceText.text = RaceMaster.instance.DistanceTraveled.ToString();
            }
            
            
            if (closeOvertakes.text != RaceMaster.instance.CloseOvertakes.ToString())
            {
                closeOvertakes.text = RaceMaster.instance.CloseOvertakes.ToString();
            }

            if (overtakesScore.text != RaceMaster.instance.OvertakesScore.ToString())
            {
                overtakesScore.text = RaceMaster.instance.OvertakesScore.ToString();
            }
            
            if (distanceScoreText.text != RaceMaster.instance.DistanceScore.ToString())
            {
                distanceScoreText.text = RaceMaster.instance.DistanceScore.ToString();
            }

            if (totalScoreText.text != RaceMaster.instance.TotalScore.ToString())
            {
                totalScoreText.text = RaceMaster.instance.TotalScore.ToString();
            }

            if (highSpeedScoreText.text != RaceMaster.instance.HighSpeedScore.ToString())
            {
                highSpeedScoreText.text = RaceMaster.instance.HighSpeedScore.ToString();
            }

            if (oppositeDirScore.text != RaceMaster.instance.OppositeDirScore.ToString())
            {
                oppositeDirScore.text = RaceMaster.instance.OppositeDirScore.ToString();
            }
            
            if (oppositeDirTime.text != RaceMaster.instance.OppositeDirTime.ToString())
            {
                oppositeDirTime.text = RaceMaster.instance.OppositeDirTime.ToString();
            }
        }

        private void updateGameOverScreen()
        {
            // While IsGameOn is true nothing happens; once it is false, showGameOverScreen runs on
            // every later frame but activates the panel only the first time.
            _isGameOverScreenSpawned = RaceMaster.instance.IsGameOn;
            if (!_isGameOverScreenSpawned)
            {
                showGameOverScreen();
                _isGameOverScreenSpawned = true;
            }
        }

        private void showGameOverScreen()
        {
            if (!gameOverPanel.activeSelf)
            {
                gameOverPanel.SetActive(true);
            }
        }

        public void setPause()
        {
            _isPaused = !_isPaused;
            // A timeScale of 0 halts physics and scaled time, and 1 restores normal speed; the
            // pause button hides while the menu shows, and the other way round.
            Time.timeScale = _isPaused ? 0 : 1;
            pauseMenuPanel.SetActive(_isPaused);
            pauseMenuButton.SetActive(!_isPaused);
        }

        private void receivePlayerRef(object player)
        {
            // This is a direct cast, so a payload that is not a BasePlayerCar throws
            // InvalidCastException.
            playerCar = (BasePlayerCar)player;
        }

        public void subscribe()
        {
            BasePlayerCar.onPlayerRef += receivePlayerRef;
        }

        public void unsubscribe()
        {
            BasePlayerCar.onPlayerRef -= receivePlayerRef;
        }
    }
}

/*
 * Loads the scene named by raceSceneName whenever UiMaster raises onStartGame. It subscribes on
 * enable and unsubscribes on disable, so a disabled loader no longer reacts. With the default
 * name, Program's startGame call moves the game from the Garage scene to the Race scene.
 */
using Assets.Source.UI.Master;
using Assets.Source.Utilities;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Assets.Source.DataControl.SceneManagement
{
    /// <summary> Loads the race when the garage's Start is pressed </summary>
    public class SceneLoader : MonoBehaviour, IMessaging
    {
        public string raceSceneName = "Race";

        public void OnEnable()
        {
            subscribe();
        }

        public void OnDisable()
        {
            unsubscribe();
        }

        private void loadRace()
        {
            SceneManager.LoadScene(raceSceneName);
        }

        public void subscribe()
        {
            UiMaster.onStartGame += loadRace;
        }

        public void unsubscribe()
        {
            UiMaster.onStartGame -= loadRace;
        }
    }
}

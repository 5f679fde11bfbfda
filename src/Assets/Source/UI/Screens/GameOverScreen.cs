/*
 * Holds references and result values for the game-over screen; on Awake it only checks that the
 * panel reference is assigned.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Source.UI.Screens
{
    public class GameOverScreen : MonoBehaviour
    {
        public GameObject gameOverPanel;
        public int score;
        public int closeOvertakes;
        public int oppositeDirection;
        public int cashAmountEarned;
        public Button mainMenuButton;
        public Button garageButton;
        public Button restartButton;
        public Button doubleCashButton;

        public void Awake()
        {
            if (gameOverPanel == null)
            {
                // This only logs, and the component keeps running with the null reference.
                Debug.LogError("Game over panel is null");
            }
        }
    }
}

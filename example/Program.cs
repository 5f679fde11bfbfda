// The start: does the host's part. It loads the garage and prints its open panels, presses Start,
// then runs the race and prints the HUD's texts about once a second until the game-over panel shows.
using System;
using System.Linq;
using Assets.Source.UI.Master;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>
    /// Each Engine.Step advances the game by 1/30 of a second, so 30 steps make one simulated
    /// second.
    /// </summary>
    private const int framesPerSecond = 30;

    public static void Main()
    {
        // The scene builders must be registered before the Garage scene is loaded by name.
        Scenes.register();
        SceneManager.LoadScene("Garage");
        Engine.Step(1f / framesPerSecond);
        Engine.Step(1f / framesPerSecond);
        GameObject[] garageObjects = { Scenes.garagePanel.gameObject, Scenes.paintPanel.gameObject, Scenes.addCashPanel.gameObject, Scenes.settingsPanel.gameObject, Scenes.rateButton.RateButton0, Scenes.rateButton.RateButton1 };
        Console.WriteLine("Garage | open: " + string.Join(", ", garageObjects.Where(o => o.activeInHierarchy).Select(o => o.name))
            + " | car: " + Scenes.garageMaster.shownCar.gameObject.name + " | cash: " + Scenes.profile.getUserCash());
        Console.WriteLine("Player presses Start");
        Scenes.uiMaster.startGame();
        // Caps the race at 120 × 30 = 3600 frames, or 120 simulated seconds; if the game-over
        // panel never shows, Main returns after the last frame without a game-over line.
        for (int frame = 1; frame <= 120 * framesPerSecond; frame++)
        {
            Engine.Step(1f / framesPerSecond);
            UiRaceMaster hud = Scenes.raceUi;
            // Prints every 30th frame: frame 60 prints as second 2, and {0,3} pads the seconds to
            // three characters.
            if (frame % framesPerSecond == 0)
            {
                Console.WriteLine(string.Format("Race {0,3}s | speed {1} | gear {2} | distance {3} | score {4} | overtakes {5} ({6}) | distance score {7} | high speed {8} | opposite lane {9} ({10}s)",
                    frame / framesPerSecond, hud.speedText.text, hud.gear.text, hud.distanceText.text, hud.totalScoreText.text, hud.closeOvertakes.text,
                    hud.overtakesScore.text, hud.distanceScoreText.text, hud.highSpeedScoreText.text, hud.oppositeDirScore.text, hud.oppositeDirTime.text));
            }
            // Checked on every frame, not only on printing ones, so the run ends on the very frame
            // the panel turns active.
            if (hud.gameOverPanel.activeSelf)
            {
                Console.WriteLine("GAME OVER | score " + hud.totalScoreText.text + " | distance " + hud.distanceText.text);
                return;
            }
        }
    }
}

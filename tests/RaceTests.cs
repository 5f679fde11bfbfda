/*
 * Drives the race scene's traffic, collisions and HUD frame by frame. Each test rebuilds the scene
 * through Host.load, optionally changing cars before the first frame, then moves cars or the
 * player by setting positions and stepping 1/30 s frames. Expected traffic motion is worked from a
 * base speed of 30 plus or minus each car's raw driving speed. setSpawnReference is used to make a
 * car share another car's lane for braking and lane-change checks.
 */
using System.IO;
using System.Linq;
using Assets.Source.DataControl.GameData;
using Assets.Source.UI.Master;
using Assets.Source.UI.Screens;
using Assets.Source.Vehicles.TrafficCars;
using UnityEngine;
using Xunit;

/// <summary> Race scene: cars 0 and 1 drive the oncoming lanes x -6 and -2 from z 250, cars 2 and 3 the forward lanes x 2 and 6 from z 60 </summary>
public class RaceTests
{
    /// <summary>
    /// Indexes follow trafficCars order, which matches the lanes listed in the class summary.
    /// </summary>
    private static TrafficCar car(int index)
    {
        return Scenes.trafficMaster.trafficCars[index];
    }

    [Fact]
    public void TrafficCarsDriveTheirLanesAgainstTheScrollingRoad()
    {
        // The change runs before the first frame, so car 0 already uses same-speed back drive in
        // the frame measured below.
        Host.load(Scenes.buildRace, () => car(0).useSameSpeedForBackDrive = true);
        float[] z = Enumerable.Range(0, 4).Select(i => car(i).transform.position.z).ToArray();
        float[] raw = Enumerable.Range(0, 4).Select(i => car(i).CurrentRawDrivingSpeed).ToArray();
        Quaternion wheel = car(2).wheels[0].wheelTransform.rotation;
        Host.step(1);
        Assert.InRange(raw[2], 24f, 24.2f);
        // Oncoming car 0 moves (30 + raw) per second, so one frame drops its z by (30 + raw) / 30.
        // Car 1, without the flag, adds only half its raw speed. Forward car 2 falls back by 30
        // minus its speed, for example (30 - 24.1) / 30 ≈ 0.197.
        Assert.Equal((30f + raw[0]) * Host.frameTime, z[0] - car(0).transform.position.z, 3);
        Assert.Equal((30f + raw[1] / 2f) * Host.frameTime, z[1] - car(1).transform.position.z, 3);
        Assert.Equal((30f - raw[2]) * Host.frameTime, z[2] - car(2).transform.position.z, 3);
        // Oncoming cars face -z and forward cars face +z; the forward car's wheels also turn
        // during the frame.
        Assert.Equal(-1f, car(1).transform.forward.z, 3);
        Assert.Equal(1f, car(2).transform.forward.z, 3);
        Assert.NotEqual(wheel, car(2).wheels[0].wheelTransform.rotation);
    }

    [Fact]
    public void TrafficCarBrakesForACarAheadAndSpeedsBackUpWhenTheWayIsClear()
    {
        Host.load(Scenes.buildRace);
        // Puts car 3 in car 2's lane, 8 units ahead at z 38, so car 2 has a car in front.
        car(3).setSpawnReference(Scenes.trafficMaster.spawnPoints[2]);
        car(2).transform.position = new Vector3(2f, 0f, 30f);
        car(3).transform.position = new Vector3(2f, 0f, 38f);
        Host.step(10);
        Assert.True(car(2).carBrakeLights.activeSelf);
        // Ten frames of braking take car 2 below 18 from about 24.1 with its brake lights on. Once
        // the blocker is moved away, 180 frames (6 s) bring it back up with the lights off.
        Assert.True(car(2).CurrentRawDrivingSpeed < 18f);
        car(3).transform.position = new Vector3(2f, 0f, 200f);
        Host.step(180);
        Assert.False(car(2).carBrakeLights.activeSelf);
        Assert.InRange(car(2).CurrentRawDrivingSpeed, 24f, 24.4f);
    }

    [Fact]
    public void SomethingBehindStopsTheBrakingOnceTheSpeedIsDownToTheStartSpeed()
    {
        Host.load(Scenes.buildRace);
        // Car 1 sits 8 units behind car 2 and car 3 sits 8 units ahead, in the same lane. Car 2
        // stays near its start speed instead of dropping below 18.
        car(1).setSpawnReference(Scenes.trafficMaster.spawnPoints[2]);
        car(3).setSpawnReference(Scenes.trafficMaster.spawnPoints[2]);
        car(1).transform.position = new Vector3(2f, 0f, 22f);
        car(2).transform.position = new Vector3(2f, 0f, 30f);
        car(3).transform.position = new Vector3(2f, 0f, 38f);
        Host.step(10);
        Assert.InRange(car(2).CurrentRawDrivingSpeed, 23f, 24.2f);
    }

    [Fact]
    public void TrafficCarChangesLaneInwardOnlyWhenNothingElseIsWithin15Units()
    {
        // Every car gets a counter maximum of 0.5 before the first frame, so lane changes can
        // start within the frames stepped here.
        Host.load(Scenes.buildRace, () => Scenes.trafficMaster.trafficCars.ForEach(c => c.laneChangeCounterMax = 0.5f));
        // Moves the player far off the lanes to x -20 so it is not near any traffic.
        Scenes.playerCar.transform.position = new Vector3(-20f, 0f, 10f);
        Host.step(30);
        // While car 3 is close by, car 2's surroundings are not free and it keeps its lane. Moving
        // car 3 to z 150 clears the 15-unit zone, and the loop waits up to 60 frames for the
        // change to start.
        Assert.False(car(2).IsSurroundingFree);
        Assert.False(car(2)._isChangingLane);
        car(3).transform.position = new Vector3(6f, 0f, 150f);
        for (int frame = 0; frame < 60 && !car(2)._isChangingLane; frame++) Host.step(1);
        Assert.True(car(2)._isChangingLane);
        // Moving from x 2 toward x 6 lights only the right indicator. After 200 more frames the
        // two forward cars have swapped lanes, within 0.1.
        Assert.True(car(2).carRightTurnLight.activeSelf);
        Assert.False(car(2).carLeftTurnLight.activeSelf);
        Host.step(200);
        Assert.InRange(car(2).transform.position.x, 5.9f, 6.1f);
        Assert.InRange(car(3).transform.position.x, 1.9f, 2.1f);
    }

    [Fact]
    public void SlowHitOnAForwardCarSlowsTheRoadAndThePlayerResumes()
    {
        Host.load(Scenes.buildRace);
        // The player is placed 2 units behind forward car 2 at the default speed; the hit drops
        // the road speed to 10 and disables the car.
        Scenes.playerCar.transform.position = car(2).transform.position - new Vector3(0f, 0f, 2f);
        Host.step(1);
        Assert.Equal(10f, GameDataContainer.instance.tilesMoveSpeed);
        Assert.False(car(2).overtakeModule.activeSelf || car(2).isCarAlive);
        Host.step(16);
        // After 16 frames the player is back at x 0, z 10. After 75 more frames the race is still
        // on and car 2 has been reset into lane x -6 beyond z 240.
        Assert.Equal(0f, Scenes.playerCar.transform.position.x);
        Assert.Equal(10f, Scenes.playerCar.transform.position.z);
        Host.step(75);
        Assert.True(Scenes.raceMaster.IsGameOn && car(2).isCarAlive);
        Assert.Equal(-6f, car(2).transform.position.x);
        Assert.True(car(2).transform.position.z > 240f);
    }

    [Fact]
    public void FastHitOrAnyHitOnAnOncomingCarIsACrashThatEndsTheRace()
    {
        // Car 2 is hit after tilesMoveSpeed is raised to 60, and oncoming car 1 is hit at default
        // speed. In both cases speed first drops to 10 with the race still on, and 20 frames later
        // the race is over with the game-over panel shown.
        foreach (int index in new[] { 2, 1 })
        {
            Host.load(Scenes.buildRace);
            if (index == 2) GameDataContainer.instance.tilesMoveSpeed = 60f;
            Host.step(1);
            Scenes.playerCar.transform.position = car(index).transform.position - new Vector3(0f, 0f, 2f);
            Host.step(1);
            Assert.Equal(10f, GameDataContainer.instance.tilesMoveSpeed);
            Assert.True(Scenes.raceMaster.IsGameOn);
            Host.step(20);
            Assert.False(Scenes.raceMaster.IsGameOn);
            Assert.True(Scenes.raceUi.gameOverPanel.activeSelf);
        }
    }

    [Fact]
    public void TouchingTrafficCarsBlinkAndAreResetAfter3Seconds()
    {
        Host.load(Scenes.buildRace);
        // Placing car 3 on car 2 makes them collide; both are disabled at once, and after 90
        // frames (3 s) both are alive again far ahead.
        car(3).transform.position = car(2).transform.position;
        Host.step(1);
        Assert.False(car(2).overtakeModule.activeSelf || car(2).isCarAlive);
        Assert.False(car(3).overtakeModule.activeSelf || car(3).isCarAlive);
        Host.step(90);
        Assert.True(car(2).transform.position.z > 240f && car(3).transform.position.z > 240f);
        Assert.True(car(2).isCarAlive && car(3).isCarAlive);
    }

    [Fact]
    public void RaceHudShowsTheRaceAndItsMarkersPausesAndShowsGameOver()
    {
        Host.load(Scenes.buildRace);
        // Even with WrongLaneEnable set to 1, the wrong-lane marker stays hidden here.
        PlayerPrefs.SetInt("WrongLaneEnable", 1);
        Host.step(9);
        UiRaceMaster hud = Scenes.raceUi;
        Assert.Equal("75", hud.speedText.text);
        Assert.Equal("0", hud.gear.text);
        Assert.Equal(Scenes.raceMaster.DistanceTraveled.ToString(), hud.distanceText.text);
        Assert.Equal("0", hud.totalScoreText.text);
        Assert.True(hud.HihgScore.activeSelf);
        Assert.False(hud.WrongLane.activeSelf);
        // setPause toggles: the first call freezes time and swaps the pause button for the menu,
        // and the second restores timeScale 1 and the button.
        hud.setPause();
        Assert.Equal(0f, Time.timeScale);
        Assert.True(hud.pauseMenuPanel.activeSelf && !hud.pauseMenuButton.activeSelf);
        hud.setPause();
        Assert.Equal(1f, Time.timeScale);
        Assert.True(!hud.pauseMenuPanel.activeSelf && hud.pauseMenuButton.activeSelf);
        Assert.False(hud.gameOverPanel.activeSelf);
        // A crash triggered through Secondchance shows the game-over panel one frame later.
        Secondchance.instance.CrashEnable();
        Host.step(1);
        Assert.True(hud.gameOverPanel.activeSelf);
    }

    [Fact]
    public void GameOverScreenLogsAMissingPanel()
    {
        // No scene is loaded; the bare GameOverScreen logs the missing panel while it is being
        // added, before any frame runs.
        Engine.Reset();
        StringWriter log = Host.captureLog();
        new GameObject("GameOverScreen").AddComponent<GameOverScreen>();
        Assert.Contains("Error: Game over panel is null", log.ToString());
    }
}

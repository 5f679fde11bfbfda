// The host's part: the "Garage" and "Race" scenes as the engine would load them from their scene
// files, with the prefabs that the scripts instantiate. The fields keep what the start and the
// tests press and read.
using System.Collections.Generic;
using Assets.Source.DataControl.CarsData.Components;
using Assets.Source.DataControl.Components;
using Assets.Source.DataControl.GameData;
using Assets.Source.DataControl.Profile;
using Assets.Source.DataControl.SceneManagement;
using Assets.Source.DataControl.SettingsData;
using Assets.Source.DataControl.UI;
using Assets.Source.DataControl.VehiclesData;
using Assets.Source.Game.Components;
using Assets.Source.Game.Race;
using Assets.Source.GarageSystem;
using Assets.Source.GarageSystem.Components;
using Assets.Source.UI;
using Assets.Source.UI.Base;
using Assets.Source.UI.Components;
using Assets.Source.UI.Master;
using Assets.Source.UI.Screens;
using Assets.Source.Vehicles.Base;
using Assets.Source.Vehicles.Components;
using Assets.Source.Vehicles.TrafficCars;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder overwrites the static fields it sets, so after a scene load they refer to the
/// objects of the latest build.
/// </summary>
public static class Scenes
{
    public static UiMaster uiMaster;
    public static BasePanel garagePanel;
    public static PaintPanel paintPanel;
    public static AddCashPanel addCashPanel;
    public static SettingsPanel settingsPanel;
    public static GarageMaster garageMaster;
    public static ProfileDataContainer profile;
    public static CarsResourcesContainer carsResources;
    public static Purchaser purchaser;
    public static RateButton rateButton;
    public static PlayerPrefDelete playerPrefDelete;

    public static RaceMaster raceMaster;
    public static TrafficMaster trafficMaster;
    public static BasePlayerCar playerCar;
    public static UiRaceMaster raceUi;

    /// <summary>
    /// The builders are added under the names that Program and SceneLoader's default raceSceneName
    /// pass to SceneManager.LoadScene, so this must run before either scene is loaded.
    /// </summary>
    public static void register()
    {
        Application.identifier = "com.example.trafficracing";
        Engine.AddScene("Garage", buildGarage);
        Engine.AddScene("Race", buildRace);
    }

    public static void buildGarage()
    {
        // The three prefabs are built and stored on UiDataContainer first, before the panels and
        // UiMaster are added.
        UiDataContainer uiData = add<UiDataContainer>("UiDataContainer");
        uiData.popUpAddCashPanel = popUpAddCashPrefab();
        uiData.popUpPanel = popUpPanelPrefab();
        uiData.paintSlotButton = paintSlotButtonPrefab();
        profile = add<ProfileDataContainer>("ProfileDataContainer");
        // With 1000 cash the red paint at 800 can be bought, leaving 200, while the yellow one at
        // 2500 leaves the cash as it is and GarageMerchant reports 2500 through onPurchaseFailed.
        profile.userCash = 1000;
        carsResources = add<CarsResourcesContainer>("CarsResourcesContainer");
        // GarageMaster.Start shows slot 0, the Roadster; a switch of -1 from there gives (0 - 1 +
        // 3) % 3 = 2, the Pickup.
        carsResources.carDataSlots = new[] { carSlot("Roadster"), carSlot("Sedan"), carSlot("Pickup") };
        // The white paint is free and already unlocked, so PaintButton.click returns at once for
        // its slot; only the red and yellow slots can be offered for sale.
        carsResources.paintDataSlots = new[] { paintSlot(Color.white, 0, true), paintSlot(Color.red, 800, false), paintSlot(Color.yellow, 2500, false) };
        add<SettingsDataContainer>("SettingsDataContainer");
        add<GarageMerchant>("GarageMerchant");
        // The car on show is instantiated at this object's position and rotation, which here stay
        // at the origin with no rotation.
        garageMaster = add<GarageMaster>("GarageCarPlace");
        add<SceneLoader>("SceneLoader");
        purchaser = add<Purchaser>("Purchaser");
        playerPrefDelete = add<PlayerPrefDelete>("PlayerPrefDelete");

        // Made as a UI object, so make gives every child parented to it, such as the panels, a
        // RectTransform too.
        Transform canvas = make("Canvas", null, true).transform;
        garagePanel = add<BasePanel>("GaragePanel", canvas);
        // RateButton0 and RateButton1 start inactive, so Program's list of open objects leaves
        // them out unless something activates them.
        rateButton = add<RateButton>("RateButtons", garagePanel.transform);
        rateButton.RateButton0 = hidden("RateButton0", rateButton.transform);
        rateButton.RateButton1 = hidden("RateButton1", rateButton.transform);
        paintPanel = add<PaintPanel>("PaintPanel", canvas);
        addCashPanel = add<AddCashPanel>("AddCashPanel", canvas);
        settingsPanel = add<SettingsPanel>("SettingsPanel", canvas);
        settingsPanel.musicLevelFillImage = add<Image>("MusicLevel", settingsPanel.transform);
        settingsPanel.soundLevelFillImage = add<Image>("SoundLevel", settingsPanel.transform);
        settingsPanel.controlsButtonText = add<Text>("ControlsButtonText", settingsPanel.transform);
        settingsPanel.qualityButtonText = add<Text>("QualityButtonText", settingsPanel.transform);
        uiMaster = add<UiMaster>("UiMaster");
        uiMaster.rootPanel = canvas.gameObject;
        uiMaster.garagePanel = garagePanel.gameObject;
        uiMaster.panels = new List<BasePanel> { garagePanel, paintPanel, addCashPanel };
    }

    private static GameObject popUpAddCashPrefab()
    {
        PopUpAddCash popUp = add<PopUpAddCash>("PopUpAddCash", null, true);
        popUp.popUpMessageText = add<Text>("Message", popUp.transform);
        popUp.confirmButton = add<Button>("ConfirmButton", popUp.transform);
        // Both buttons keep the pop-up's root object, which confirmAddCash and cancelClose destroy
        // after raising their events.
        popUp.confirmButton.gameObject.AddComponent<ConfirmButton>().popUp = popUp.gameObject;
        add<CancelButton>("CancelButton", popUp.transform).popUp = popUp.gameObject;
        return prefab(popUp);
    }

    /// <summary> Its confirm button is wired to PopUpPanel.confirmPurchase </summary>
    private static GameObject popUpPanelPrefab()
    {
        PopUpPanel popUp = add<PopUpPanel>("PopUpPanel", null, true);
        popUp.popUpMessageText = add<Text>("Message", popUp.transform);
        popUp.confirmButton = add<Button>("ConfirmButton", popUp.transform);
        add<CancelButton>("CancelButton", popUp.transform).popUp = popUp.gameObject;
        return prefab(popUp);
    }

    private static GameObject paintSlotButtonPrefab()
    {
        PaintButton button = add<PaintButton>("PaintSlotButton", null, true);
        button.gameObject.AddComponent<Button>();
        button.paintImage = button.gameObject.AddComponent<Image>();
        button.lockImage = make("LockImage", button.transform);
        return prefab(button);
    }

    private static CarDataSlot carSlot(string name)
    {
        GarageCar car = add<GarageCar>(name);
        // The car object is passed to Engine.MakePrefab, and the slot keeps its GarageCar, which
        // GarageMaster copies with Instantiate.
        prefab(car);
        return new CarDataSlot { carSpecs = new CarSpecifications(), carObject = new CarObject { garageCarPrefab = car } };
    }

    private static PaintDataSlot paintSlot(Color color, ushort price, bool isUnlocked)
    {
        // price is a ushort, so it must lie between 0 and 65535; the three paints here cost 0, 800
        // and 2500.
        PaintSpecifications specs = new PaintSpecifications { price = price, isUnlocked = isUnlocked };
        return new PaintDataSlot { paintSpecs = specs, paintObject = new PaintObject { garagePaintColor = color } };
    }

    public static void buildRace()
    {
        add<GameDataContainer>("GameDataContainer");
        raceMaster = add<RaceMaster>("RaceMaster");
        trafficMaster = add<TrafficMaster>("TrafficMaster");
        add<Secondchance>("Secondchance");
        // The player car gets the player tag and layer and the shared box collider but, unlike the
        // traffic cars, no Rigidbody.
        playerCar = car("PlayerCar", Constants.TAG_PLAYER, Constants.LAYER_PLAYER_NUM).AddComponent<BasePlayerCar>();
        playerCar.transform.position = new Vector3(-2f, 0f, 10f);
        // Both masters are handed the same player car object.
        raceMaster.playerCarReference = playerCar;
        trafficMaster.playerCarReference = playerCar;
        // Lane order: two oncoming lanes, the player's on the right of them, then two forward lanes.
        trafficMaster.spawnPoints.Add(spawnPoint<BackSpawnPoint>(-6f, 250f));
        trafficMaster.spawnPoints.Add(spawnPoint<BackSpawnPoint>(-2f, 250f));
        trafficMaster.spawnPoints.Add(spawnPoint<ForwardSpawnPoint>(2f, 60f));
        trafficMaster.spawnPoints.Add(spawnPoint<ForwardSpawnPoint>(6f, 60f));
        // Four cars for four points, so each car starts at its own point and the next resetCar
        // wraps back to the first.
        for (int i = 0; i < 4; i++) trafficMaster.trafficCars.Add(trafficCar("TrafficCar" + i));

        // Built as a UI object, so every HUD child made below gets a RectTransform through make.
        raceUi = add<UiRaceMaster>("RaceUi", null, true);
        Transform hud = raceUi.transform;
        raceUi.totalScoreText = add<Text>("TotalScore", hud);
        raceUi.speedText = add<Text>("Speed", hud);
        raceUi.highSpeedScoreText = add<Text>("HighSpeedScore", hud);
        raceUi.distanceText = add<Text>("Distance", hud);
        raceUi.distanceScoreText = add<Text>("DistanceScore", hud);
        raceUi.closeOvertakes = add<Text>("CloseOvertakes", hud);
        raceUi.overtakesScore = add<Text>("OvertakesScore", hud);
        raceUi.oppositeDirScore = add<Text>("OppositeDirScore", hud);
        raceUi.oppositeDirTime = add<Text>("OppositeDirTime", hud);
        raceUi.scoreText = add<Text>("Score", hud);
        raceUi.gear = add<Text>("Gear", hud);
        raceUi.pauseMenuPanel = hidden("PauseMenuPanel", hud);
        raceUi.pauseMenuButton = make("PauseMenuButton", hud);
        // Starts inactive; Program stops its race loop once this panel's activeSelf turns true.
        raceUi.gameOverPanel = hidden("GameOverPanel", hud);
        raceUi.controlsPanel = make("ControlsPanel", hud);
        raceUi.dashboardPanel = make("DashboardPanel", hud);
        raceUi.HihgScore = make("HighSpeedMarker", hud);
        raceUi.WrongLane = make("WrongLaneMarker", hud);
        // GameOverScreen and UiRaceMaster share this one panel object.
        raceUi.gameObject.AddComponent<GameOverScreen>().gameOverPanel = raceUi.gameOverPanel;
    }

    private static GameObject car(string name, string tag, int layer)
    {
        GameObject go = make(name);
        go.tag = tag;
        go.layer = layer;
        BoxCollider box = go.AddComponent<BoxCollider>();
        // A 2 × 1.5 × 4 box centred 0.75 up spans y 0 to 1.5, so its bottom sits at the object's
        // origin, and z -2 to 2 along the car.
        box.center = new Vector3(0f, 0.75f, 0f);
        box.size = new Vector3(2f, 1.5f, 4f);
        return go;
    }

    private static TrafficCar trafficCar(string name)
    {
        GameObject go = car(name, Constants.TAG_TRAFFIC_CAR, Constants.LAYER_TRAFFIC_NUM);
        go.AddComponent<Rigidbody>();
        TrafficCar trafficCar = go.AddComponent<TrafficCar>();
        trafficCar.meshesRootObject = make("Meshes", go.transform);
        trafficCar.overtakeModule = make("OvertakeModule", go.transform);
        trafficCar.carBrakeLights = make("BrakeLights", go.transform);
        trafficCar.carLeftTurnLight = make("LeftTurnLight", go.transform);
        trafficCar.carRightTurnLight = make("RightTurnLight", go.transform);
        // Each wheel is an empty child transform that is wrapped in a WheelObject.
        for (int i = 0; i < 4; i++) trafficCar.wheels.Add(new WheelObject { wheelTransform = make("Wheel" + i, go.transform).transform });
        return trafficCar;
    }

    private static Transform spawnPoint<T>(float x, float z) where T : Component, new()
    {
        // The object takes the type's name, such as BackSpawnPoint, and only its Transform is
        // returned, since that is what TrafficMaster.spawnPoints holds.
        Transform point = add<T>(typeof(T).Name).transform;
        point.position = new Vector3(x, 0f, z);
        return point;
    }

    /// <summary> A UI object (with a RectTransform) when asked or when its parent is one </summary>
    private static GameObject make(string name, Transform parent = null, bool isUi = false)
    {
        // Example: a pop-up's Message child gets a RectTransform because the pop-up was made with
        // isUi true, while a traffic car's Wheel children stay plain because the car was not.
        GameObject go = isUi || parent is RectTransform ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        // With worldPositionStays false the child keeps its identity local pose, so it sits at its
        // parent's position, as a traffic car's wheels and lights do.
        if (parent != null) go.transform.SetParent(parent, false);
        return go;
    }

    private static GameObject hidden(string name, Transform parent)
    {
        GameObject go = make(name, parent);
        go.SetActive(false);
        return go;
    }

    private static T add<T>(string name, Transform parent = null, bool isUi = false) where T : Component, new()
    {
        // Goes through make, so the same RectTransform rule applies, and it returns the new
        // component rather than its object.
        return make(name, parent, isUi).AddComponent<T>();
    }

    private static GameObject prefab(Component root)
    {
        // Returns the same object it hands to Engine.MakePrefab, so callers can store it as the
        // prefab reference.
        Engine.MakePrefab(root.gameObject);
        return root.gameObject;
    }
}

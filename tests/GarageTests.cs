/*
 * Drives the garage scene through its UI. Each test rebuilds the scene with Host.load, calls panel
 * and button methods directly, and then checks active objects, texts, colours, cash and unlock
 * flags. The helpers hold the order that many tests rely on. The paint panel is activated and
 * stepped one frame before its buttons are collected. Pop-ups are found among the root panel's
 * direct children, so a purchase is a button click followed by confirming the single pop-up there.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Assets.Source.DataControl.CarsData.Components;
using Assets.Source.DataControl.SettingsData;
using Assets.Source.GarageSystem.Components;
using Assets.Source.UI;
using Assets.Source.UI.Base;
using Assets.Source.UI.Components;
using Assets.Source.UI.Master;
using UnityEngine;
using Xunit;

/// <summary> Garage scene: 1000 cash; paints 0 (unlocked), 1 (800) and 2 (2500); cars Roadster, Sedan and Pickup </summary>
public class GarageTests
{
    /// <summary>
    /// Runs one frame after activation so the panel's own setup can run, then returns the
    /// PaintButton components of its direct children in child order. Tests index them as paints 0,
    /// 1 and 2.
    /// </summary>
    private static PaintButton[] openPaintPanel()
    {
        Scenes.paintPanel.gameObject.SetActive(true);
        Host.step(1);
        return Host.children<PaintButton>(Scenes.paintPanel);
    }

    /// <summary>
    /// Looks only at direct children of the root panel, so an empty result means no pop-up of that
    /// type is open there.
    /// </summary>
    private static T[] popUps<T>()
    {
        return Host.children<T>(Scenes.uiMaster.rootPanel.transform);
    }

    /// <summary>
    /// Single throws if there is no PopUpPanel or more than one, so this also asserts that exactly
    /// one purchase pop-up opened.
    /// </summary>
    private static void buyPaint(PaintButton button)
    {
        button.click();
        popUps<PopUpPanel>().Single().confirmPurchase();
    }

    [Fact]
    public void GarageOpensOnTheGaragePanelAndLogsAnEmptyPanelList()
    {
        Host.load(Scenes.buildGarage);
        Assert.True(Scenes.garagePanel.gameObject.activeSelf);
        Assert.False(Scenes.paintPanel.gameObject.activeSelf || Scenes.addCashPanel.gameObject.activeSelf);
        // The error stream is redirected before the second load, so messages logged while that
        // scene starts land in the returned writer.
        StringWriter log = Host.captureLog();
        Host.load(() =>
        {
            // A bare UiMaster with an empty panel list; the assertion below expects this empty
            // list to be reported as "Panels are null".
            UiMaster uiMaster = new GameObject("UiMaster").AddComponent<UiMaster>();
            uiMaster.panels = new List<BasePanel>();
            uiMaster.garagePanel = new GameObject("GaragePanel");
        });
        Assert.Contains("Error: Panels are null", log.ToString());
    }

    [Fact]
    public void SwitchCarShowsTheNextCarWrappingAtBothEnds()
    {
        Host.load(Scenes.buildGarage);
        GarageCar first = Scenes.garageMaster.shownCar;
        // From Roadster, -1 wraps back to the last car, Pickup; then +1 wraps forward to Roadster,
        // then Sedan, then Pickup.
        string[] shown = new[] { -1, 1, 1, 1 }.Select(dir =>
        {
            Scenes.uiMaster.switchCar(dir);
            return Scenes.garageMaster.shownCar.gameObject.name;
        }).ToArray();
        Assert.Equal("Roadster(Clone)", first.gameObject.name);
        // Unity's overloaded == treats a destroyed object as null, so the car shown first has been
        // destroyed rather than hidden.
        Assert.True(first == null);
        Assert.Equal(new[] { "Pickup(Clone)", "Roadster(Clone)", "Sedan(Clone)", "Pickup(Clone)" }, shown);
    }

    [Fact]
    public void StartGameLoadsTheRace()
    {
        Host.load(Scenes.buildGarage);
        Scenes.uiMaster.startGame();
        // One frame is enough for the garage UI master to be gone and a running race master to
        // exist.
        Host.step(1);
        Assert.True(Scenes.uiMaster == null);
        Assert.True(Scenes.raceMaster != null && Scenes.raceMaster.IsGameOn);
    }

    [Fact]
    public void PaintPanelShowsAColouredButtonPerPaintAndLocksUntilUnlocked()
    {
        Host.load(Scenes.buildGarage);
        PaintButton[] buttons = openPaintPanel();
        Assert.Equal(new[] { Color.white, Color.red, Color.yellow }, buttons.Select(b => b.paintImage.color));
        // Only paint 0 starts unlocked, so only its lock image is hidden.
        Assert.Equal(new[] { false, true, true }, buttons.Select(b => b.lockImage.activeSelf));
        // The unlock flag is set in the data without a click; after ten frames the button's lock
        // has followed it, so the lock state is refreshed after setup.
        Scenes.carsResources.paintDataSlots[1].paintSpecs.isUnlocked = true;
        Host.step(10);
        Assert.False(buttons[1].lockImage.activeSelf);
    }

    [Fact]
    public void BuyingAPaintTakesThePriceAndUnlocksIt()
    {
        Host.load(Scenes.buildGarage);
        PaintButton[] buttons = openPaintPanel();
        // Paint 0 is already unlocked, so clicking it opens no purchase pop-up.
        buttons[0].click();
        Assert.Empty(popUps<PopUpPanel>());
        buttons[1].click();
        PopUpPanel popUp = popUps<PopUpPanel>().Single();
        Assert.Equal("Do you really want to buy paint for 800?!", popUp.popUpMessageText.text);
        // setPanelData rewrites the message: wheel specs switch the wording to wheels at 300, and
        // passing paint 1's specs back restores the paint purchase before confirming.
        popUp.setPanelData(new WheelSpecifications { price = 300 });
        Assert.Equal("Do you really want to buy wheels for 300?!", popUp.popUpMessageText.text);
        popUp.setPanelData(Scenes.carsResources.paintDataSlots[1].paintSpecs);
        popUp.confirmPurchase();
        // Confirming destroys the pop-up, unlocks paint 1 and deducts its price: 1000 - 800 = 200.
        Assert.True(popUp == null);
        Assert.True(Scenes.carsResources.paintDataSlots[1].paintSpecs.isUnlocked);
        Assert.Equal(200, Scenes.profile.getUserCash());
    }

    [Fact]
    public void TooLittleCashOpensOneAddCashPopUpUntilItIsConfirmedOrCancelled()
    {
        Host.load(Scenes.buildGarage);
        // Paint 2 costs 2500 against 1000 cash, so every attempt here falls short.
        PaintButton paint = openPaintPanel()[2];
        buyPaint(paint);
        buyPaint(paint);
        // After two attempts there is still exactly one add-cash pop-up, because an open one is
        // not stacked.
        PopUpAddCash popUp = popUps<PopUpAddCash>().Single();
        // The shortfall is 2500 - 1000 = 1500; the failed attempts leave the lock and the cash
        // unchanged.
        Assert.Contains(">1500<", popUp.popUpMessageText.text);
        Assert.False(Scenes.carsResources.paintDataSlots[2].paintSpecs.isUnlocked);
        Assert.Equal(1000, Scenes.profile.getUserCash());
        // Confirming closes the pop-up and opens the add-cash panel; cancelling also closes it,
        // and in both cases a later shortfall opens a fresh single pop-up.
        Host.children<ConfirmButton>(popUp).Single().confirmAddCash();
        Assert.Empty(popUps<PopUpAddCash>());
        Assert.True(Scenes.addCashPanel.gameObject.activeSelf);
        buyPaint(paint);
        Host.children<CancelButton>(popUps<PopUpAddCash>().Single()).Single().cancelClose();
        Assert.Empty(popUps<PopUpAddCash>());
        buyPaint(paint);
        Assert.Single(popUps<PopUpAddCash>());
    }

    [Fact]
    public void SettingsStepQualityVolumesAndControls()
    {
        Host.load(Scenes.buildGarage);
        SettingsPanel settings = Scenes.settingsPanel;
        SettingsDataContainer data = SettingsDataContainer.instance;
        Assert.False(settings.gameObject.activeSelf);
        settings.gameObject.SetActive(true);
        Host.step(1);
        // Two switches go to engine quality level 1 and then to LOW, which is engine level 0.
        settings.switchQuality();
        Assert.Equal(1, QualitySettings.GetQualityLevel());
        settings.switchQuality();
        Assert.Equal(SettingsDataContainer.QUALITY_LEVEL.LOW, data.QualityLevel);
        Assert.Equal(0, QualitySettings.GetQualityLevel());
        // Control switching alternates between BUTTONS and TILT.
        settings.switchControl();
        Assert.Equal(SettingsDataContainer.INPUT_TYPE.BUTTONS, data.inputType);
        settings.switchControl();
        Assert.Equal(SettingsDataContainer.INPUT_TYPE.TILT, data.inputType);
        // One lower step takes the sound fill to 0.9, and the fill image shows it after a frame.
        settings.SoundFxLower();
        Host.step(1);
        Assert.Equal(0.9f, settings.soundLevelFillImage.fillAmount, 5);
        foreach (float end in new[] { 0f, 1f })
        {
            // Twelve presses in each direction are more than the 0.1 steps needed, so the exact 0
            // and 1 asserted show that both fills clamp at their ends.
            for (int i = 0; i < 12; i++)
            {
                if (end == 0f) settings.SoundFxLower(); else settings.SoundFxRise();
                if (end == 0f) settings.MusicLower(); else settings.MusicRise();
                Host.step(1);
            }
            Assert.Equal(end, settings.soundLevelFillImage.fillAmount);
            Assert.Equal(end, settings.musicLevelFillImage.fillAmount);
        }
    }
}

/*
 * Checks cash packs bought through the Purchaser and the rate button's rewards, starting from the
 * garage scene's 1000 cash and values saved in PlayerPrefs. Purchases are driven by calling
 * ProcessPurchase with hand-made products. Repeated starts are simulated by reloading the Garage
 * scene and stepping one frame.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using Xunit;

public class StoreTests
{
    private static int cash()
    {
        return Scenes.profile.getUserCash();
    }

    [Fact]
    public void CashPacksAddCashOnlyForAPurchaseThatGoesThrough()
    {
        StringWriter log = Host.captureLog();
        Host.load(Scenes.buildGarage);
        // A Purchaser that was never set up logs the product id, and one with no matching product
        // logs the product. In both cases cash stays at 1000.
        new GameObject("NotSetUp").AddComponent<Purchaser>().BuyProduct("requestbigcash");
        Assert.Contains("satın alınamadı:requestbigcash", log.ToString());
        Scenes.purchaser.BuyProduct("requestsmallcash");
        Assert.Contains("satın alınamadı:UnityEngine.Purchasing.Product", log.ToString());
        Assert.Equal(1000, cash());
        // Each pack's reward is the cash difference around a completed purchase: small 3000,
        // medium 17000, big 35000.
        int[] added = new[] { "requestsmallcash", "requestmediumcash", "requestbigcash" }.Select(id =>
        {
            int before = cash();
            Product product = new Product { definition = new ProductDefinition { id = id } };
            Assert.Equal(PurchaseProcessingResult.Complete, Scenes.purchaser.ProcessPurchase(new PurchaseEventArgs(product)));
            return cash() - before;
        }).ToArray();
        Assert.Equal(new[] { 3000, 17000, 35000 }, added);
    }

    [Fact]
    public void RateButtonShowsOnTheFirstTwoStartsAndEachPressRewards()
    {
        Host.load(Scenes.buildGarage);
        // GameCount counts garage starts: rate button 0 shows on the first start and rate button 1
        // on the second.
        Assert.Equal(1, PlayerPrefs.GetInt("GameCount"));
        Assert.True(Scenes.rateButton.RateButton0.activeSelf && !Scenes.rateButton.RateButton1.activeSelf);
        SceneManager.LoadScene("Garage");
        Host.step(1);
        RateButton rate = Scenes.rateButton;
        Assert.Equal(2, PlayerPrefs.GetInt("GameCount"));
        Assert.True(rate.RateButton1.activeSelf);
        // With AdsEnter set, a rate press saves VehicleBuyed2 and Ratebtn, clears AdsEnter, opens
        // this app's market page, hides both buttons and adds 1000 cash. A second press saves
        // VehicleBuyed3.
        PlayerPrefs.SetInt("AdsEnter", 1);
        rate.RateButtonPrees();
        Assert.Equal(new[] { 1, 0, 1, 0 }, new[] { "VehicleBuyed2", "VehicleBuyed3", "Ratebtn", "AdsEnter" }.Select(PlayerPrefs.GetInt));
        Assert.Equal("market://details?id=" + Application.identifier, Application.lastOpenedURL);
        Assert.False(rate.RateButton0.activeSelf || rate.RateButton1.activeSelf);
        Assert.Equal(2000, cash());
        rate.RateButtonPrees();
        Assert.Equal(1, PlayerPrefs.GetInt("VehicleBuyed3"));
        rate.RateButton1.SetActive(true);
        rate.ClosePanel();
        Assert.False(rate.RateButton1.activeSelf);
        // Once rated, later starts show neither rate button.
        SceneManager.LoadScene("Garage");
        Host.step(1);
        Assert.False(Scenes.rateButton.RateButton0.activeSelf || Scenes.rateButton.RateButton1.activeSelf);
    }

    [Fact]
    public void RatedOnTheFirstStartHidesTheRateButtonsUntilSavedDataIsCleared()
    {
        Host.load(Scenes.buildGarage);
        Scenes.rateButton.RateButtonPrees();
        SceneManager.LoadScene("Garage");
        Host.step(1);
        Assert.False(Scenes.rateButton.RateButton0.activeSelf || Scenes.rateButton.RateButton1.activeSelf);
        // Pref clears the saved rating, so the next start shows rate button 0 again.
        Scenes.playerPrefDelete.Pref();
        Assert.Equal(0, PlayerPrefs.GetInt("Ratebtn"));
        SceneManager.LoadScene("Garage");
        Host.step(1);
        Assert.True(Scenes.rateButton.RateButton0.activeSelf);
    }
}

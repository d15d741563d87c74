/*
 * Drives the shop scene end to end through the Game helper, which clicks buttons, waits and reads
 * visibility, animator triggers, texts and sprites, with PlayerPrefs checked for coins, unlocks
 * and choices. Each test calls Shop to get from the main menu into the shop first. The coin totals
 * imply a 750-coin start in every test: affordable buys subtract their price, and unaffordable
 * ones leave coins unchanged and open the ad panel. Shown and Page are compared as whole arrays,
 * so one assertion checks a full page of items.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests
{
    static void Shop()
    {
        Game.Menu();
        Game.Do("click ShopButton", "wait 1");
        Assert.Equal("GameOptions", Engine.SceneName);
    }

    /// <summary>
    /// Reads visibility of kind1..kindN in order, so index 0 holds item 1.
    /// </summary>
    static bool[] Shown(string kind, int count) => Enumerable.Range(1, count).Select(i => Game.Shown(kind + i)).ToArray();

    /// <summary>
    /// Builds the expected visibility for a 1-based inclusive range, e.g. Page(5, 2, 3) gives
    /// false, true, true, false, false.
    /// </summary>
    static bool[] Page(int count, int first, int last) => Enumerable.Range(1, count).Select(i => i >= first && i <= last).ToArray();

    /// <summary>
    /// Shared check for a refused purchase: the background shows at once, the 0.6 s waits let panel
    /// animations finish, and PanelBack hides the background again.
    /// </summary>
    static void AssertAdPanelOpens()
    {
        Assert.True(Game.Shown("backgroundAdGO"));
        Game.Do("wait 0.6");
        Assert.Equal("BackgroundOn", Game.Trigger("backgroundAdPanel"));
        Assert.Equal("PanelOn", Game.Trigger("videoAdPanel"));
        Game.Do("click PanelBack", "wait 0.6");
        Assert.False(Game.Shown("backgroundAdGO"));
    }

    [Fact]
    public void ShipsAreBrowsedBoughtAndChosen()
    {
        Shop();
        Assert.Equal("buttonHighlighOn", Game.Sprite("spaceShipButton"));
        Assert.Equal("SpaceShipPanelShow", Game.Trigger("spaceShipPanelAnimation"));
        Assert.Equal("750", Game.Text("totalCoins"));
        // Ships are shown one at a time, starting with ship 1, which is already chosen.
        Assert.Equal(Page(18, 1, 1), Shown("spaceShip", 18));
        Assert.True(Game.Shown("chosenSpaceShip"));
        // Do's result starts with "no button" when the button can't be clicked, so ship 1 has no
        // previous ship.
        Assert.StartsWith("no button", Game.Do("click PreviousSpaceShip"));

        Game.Do("click NextSpaceShip");
        Assert.Equal(Page(18, 2, 2), Shown("spaceShip", 18));
        Assert.True(Game.Shown("lockManager"));
        Assert.True(Game.Shown("buyPanel"));
        Assert.Equal("100", Game.Text("PriceSS"));
        Assert.False(Game.Shown("chosenSpaceShip"));
        Game.Do("click BuySpaceShip");
        // 750 - 100 = 650, and buying also makes ship 2 the chosen ship.
        Assert.Equal(650, PlayerPrefs.GetInt("totalCoins"));
        Assert.Equal("true", PlayerPrefs.GetString("SpaceShip2Unlocked"));
        Assert.Equal(2, PlayerPrefs.GetInt("actualSpacShip"));
        Assert.False(Game.Shown("lockManager"));
        Assert.False(Game.Shown("buyPanel"));
        Assert.True(Game.Shown("chosenSpaceShip"));

        // Seven steps from ship 2 reach ship 9.
        for (int i = 0; i < 7; i++) Game.Do("click NextSpaceShip");
        Assert.Equal("800", Game.Text("PriceSS"));
        Game.Do("click BuySpaceShip");
        // Ship 9 costs 800, more than the 650 left, so coins and the unlock flag stay unchanged.
        Assert.Equal(650, PlayerPrefs.GetInt("totalCoins"));
        Assert.Equal("false", PlayerPrefs.GetString("SpaceShip9Unlocked"));
        AssertAdPanelOpens();

        // Nine more steps reach ship 18, the last one.
        for (int i = 0; i < 9; i++) Game.Do("click NextSpaceShip");
        Assert.Equal(Page(18, 18, 18), Shown("spaceShip", 18));
        Assert.StartsWith("no button", Game.Do("click NextSpaceShip"));
        // Seventeen steps back return to ship 1, whose previous button is hidden.
        for (int i = 0; i < 17; i++) Game.Do("click PreviousSpaceShip");
        Assert.False(Game.Shown("previousSpaceShipButton"));
        Assert.False(Game.Shown("chosenSpaceShip"));
        Game.Do("click ChosenSpaceShip 1");
        Assert.Equal(1, PlayerPrefs.GetInt("actualSpacShip"));
        Assert.True(Game.Shown("chosenSpaceShip"));

        Game.Do("click MainMenuBack", "wait 0.4");
        Assert.Equal("Main_Menu", Engine.SceneName);
    }

    [Fact]
    public void CrosshairsAreBrowsedByPagesBoughtAndChosen()
    {
        Shop();
        Game.Do("click CrosshairButtonClick");
        Assert.Equal("CrossHairShow", Game.Trigger("crossHairPanelAnimation"));
        Assert.Equal("buttonHighlighOn", Game.Sprite("crosshairButton"));
        Assert.Equal("buttonHighlighOff", Game.Sprite("spaceShipButton"));
        // Crosshairs come in pages of 12, and only crosshair 1 is marked selected.
        Assert.Equal(Page(35, 1, 12), Shown("crosshair", 35));
        Assert.Equal(Page(35, 1, 1), Shown("crosshairSelected", 35));
        Assert.Equal("100", Game.Text("crosshairPrice3"));
        // Crosshair 13 is on the next page, so its buy button can't be clicked yet.
        Assert.StartsWith("no button", Game.Do("click BuyCrosshair 13"));

        Game.Do("click BuyCrosshair 3");
        // 750 - 100 = 650 after buying crosshair 3.
        Assert.Equal(650, PlayerPrefs.GetInt("totalCoins"));
        Assert.Equal(3, PlayerPrefs.GetInt("actualCrosshair"));
        Assert.False(Game.Shown("crosshairLock3"));
        Assert.False(Game.Shown("crosshairBuy3"));
        Assert.Equal(Page(35, 3, 3), Shown("crosshairSelected", 35));
        // Choosing crosshair 4, which is still locked, then crosshair 1 leaves 1 as the saved
        // choice.
        Game.Do("click ChosenCrosshair 4", "click ChosenCrosshair 1");
        Assert.Equal(1, PlayerPrefs.GetInt("actualCrosshair"));
        Assert.Equal(Page(35, 1, 1), Shown("crosshairSelected", 35));

        Game.Do("click NextCrosshair");
        Assert.Equal(Page(35, 13, 24), Shown("crosshair", 35));
        Game.Do("click NextCrosshair");
        // The third page holds only crosshairs 25 to 35, and there is no next page.
        Assert.Equal(Page(35, 25, 35), Shown("crosshair", 35));
        Assert.False(Game.Shown("nextCrosshairButton"));
        Game.Do("click BuyCrosshair 35");
        Assert.Equal("false", PlayerPrefs.GetString("Crosshair35Unlocked"));
        AssertAdPanelOpens();
        Game.Do("click PreviousCrosshair");
        Assert.Equal(Page(35, 13, 24), Shown("crosshair", 35));

        Game.Do("click MainMenuBack", "wait 0.4", "click ShopButton", "wait 1");
        // Reopening the shop shows that the unlock of 3, the lock on 4 and the choice of 1
        // persist.
        Assert.False(Game.Find("crosshairLock3").activeSelf);
        Assert.True(Game.Find("crosshairLock4").activeSelf);
        Assert.True(Game.Find("crosshairSelected1").activeSelf);
    }

    [Fact]
    public void LasersAreBoughtAndChosenAndPickTheExplosion()
    {
        Shop();
        Game.Do("click LaserButtonClick");
        Assert.Equal("LaserPanelShow", Game.Trigger("laserPanelAnimation"));
        // Lasers come in pages of 4.
        Assert.Equal(Page(8, 1, 4), Shown("laser", 8));
        Assert.Equal("250", Game.Text("laserPrice2"));
        Game.Do("click BuyLaser 2");
        // 750 - 250 = 500 after buying laser 2.
        Assert.Equal(500, PlayerPrefs.GetInt("totalCoins"));
        Assert.Equal(2, PlayerPrefs.GetInt("actualLaser"));
        Assert.False(Game.Shown("laserText2"));
        Assert.False(Game.Shown("laserLock2"));
        Assert.Equal(Page(8, 2, 2), Shown("laserSelected", 8));

        Game.Do("click NextLaser");
        Assert.Equal(Page(8, 5, 8), Shown("laser", 8));
        Game.Do("click BuyLaser 5");
        Assert.Equal(500, PlayerPrefs.GetInt("totalCoins"));
        AssertAdPanelOpens();
        Game.Do("click PreviousLaser", "click ChosenLaser 1", "click ChosenLaser 3");
        // Laser 3 is locked, so the choice stays at 1 after clicking it.
        Assert.Equal(1, PlayerPrefs.GetInt("actualLaser"));
        Game.Do("click ChosenLaser 2");
        Assert.Equal(2, PlayerPrefs.GetInt("actualLaser"));

        // With laser 2 chosen, firing in level 1 spawns the red plasma explosion.
        Game.Do("click MainMenuBack", "wait 0.4", "click PlayButton", "wait 1", "click Level1", "wait 0.3", "shoot");
        Assert.True(Game.Shown("RedPlasmaExplosionEffect(Clone)"));
    }

    [Fact]
    public void AWatchedRewardVideoAddsOneHundredCoinsOnceAlsoAfterTheShopIsOpenedAgain()
    {
        Shop();
        var button = Game.Get<Image>("videoAdButton");
        // Samples the ad button colour four times, 0.52 s apart; it should alternate red and
        // yellow.
        var colours = Enumerable.Range(0, 4).Select(_ => { Game.Do("wait 0.52"); return button.color; }).ToArray();
        Assert.Equal(new[] { Color.red, Color.yellow, Color.red, Color.yellow }, colours);

        Game.Do("click ShowRewardVideoBasedAd", "wait 0.02");
        // The reward adds 100, so 750 becomes 850, both stored and shown.
        Assert.Equal(850, PlayerPrefs.GetInt("totalCoins"));
        Assert.Equal("850", Game.Text("totalCoins"));
        Game.Do("click MainMenuBack", "wait 0.4", "click ShopButton", "wait 1", "click ShowRewardVideoBasedAd");
        // After the shop is opened again, another reward gives 950.
        Assert.Equal(950, PlayerPrefs.GetInt("totalCoins"));
    }
}

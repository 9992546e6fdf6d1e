/*
 * Tests drive the shop scene through the Play helpers: each test seeds a coin balance and opens
 * the shop, steps through goats with MoveToRight and MoveToLeft, then buys or selects one. Checks
 * read the shown texts, Selector parameters and saved PlayerPrefs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

// Browsing, buying and selecting goats, and the bought goat in the game.
public class ShopTests
{
    /// <summary>
    /// Coins are set inside the callback passed to Start, before the shop is entered, and the wait
    /// lets the shop scene load before any assertion.
    /// </summary>
    private static void OpenShop(int coins)
    {
        Start(1, () => PlayerPrefs.SetInt("Coins", coins));
        Run("click GoToShopScene", "wait 1");
    }

    [Fact]
    public void BrowsingShowsEachGoatsNameAndPrice()
    {
        OpenShop(0);
        string[] names = { "Lucinda", "Tobilda", "Brujilda", "Clotilda", "Matilda", "Cp Amerilda", "Iron ilda", "Hulkilda", "Son Gokilda", "Nakilda", "Marilda", "Luigilda" };
        // Goat 0 reads SELECTED with no purchase, so it starts as the selected goat.
        string[] prices = { "SELECTED", "10", "50", "100", "150", "300", "300", "300", "400", "400", "400", "400" };
        Assert.False(Get<Button>("Left Button").interactable);

        for (int i = 0; i < 12; i++)
        {
            Assert.Equal((names[i], prices[i], i), (Text("Name Text"), Text("Price Text"), (int)Parameter("Selector", "Position")));
            Run("click MoveToRight", "wait 1");
        }

        Assert.False(Get<Button>("Right Button").interactable);
        Assert.Equal("Right Button is off\n", Run("click MoveToRight"));
        Run("click MoveToLeft", "wait 1");
        // Marilda is index 10, so the loop and the refused click leave the selector on index 11.
        Assert.Equal("Marilda", Text("Name Text"));
        Assert.True(Get<Button>("Right Button").interactable);
    }

    [Fact]
    public void BuyingTakesThePriceAndSelectsTheGoat()
    {
        // 60 coins buys goat 1 for 10, leaving 50, which is short of goat 3's price of 100.
        OpenShop(60);

        Run("click MoveToRight", "click BuyGoat", "wait 1");
        Assert.Equal(("SELECTED", "TOTAL: 50"), (Text("Price Text"), Text("Coins Text")));
        Assert.Equal((50, 1, 1), (PlayerPrefs.GetInt("Coins"), PlayerPrefs.GetInt("PlayerSelected"), PlayerPrefs.GetInt("P2")));
        Assert.Equal(new Color(140f / 255f, 140f / 255f, 140f / 255f), Get<Button>("Buy Button").colors.normalColor);

        Run("click MoveToRight", "click MoveToRight", "click BuyGoat", "wait 1");
        // The refused purchase sets EnoughtCoins and leaves coins and selection unchanged, and
        // HideNoCoinsPanel clears it.
        Assert.Equal(true, Parameter("Selector", "EnoughtCoins"));
        Assert.Equal(("100", 50, 1), (Text("Price Text"), PlayerPrefs.GetInt("Coins"), PlayerPrefs.GetInt("PlayerSelected")));
        Run("click HideNoCoinsPanel");
        Assert.Equal(false, Parameter("Selector", "EnoughtCoins"));

        // Three moves go from index 3 back to 0, which shows SELECT; choosing it changes the
        // selection without charging.
        Run("click MoveToLeft", "click MoveToLeft", "click MoveToLeft", "wait 1");
        Assert.Equal("SELECT", Text("Price Text"));
        Run("click BuyGoat", "wait 1");
        Assert.Equal(("SELECTED", 0, 50), (Text("Price Text"), PlayerPrefs.GetInt("PlayerSelected"), PlayerPrefs.GetInt("Coins")));
    }

    [Fact]
    public void TheBoughtGoatIsTheOneThatRuns()
    {
        OpenShop(10);
        Run("click MoveToRight", "click BuyGoat", "wait 1");

        // After ten seconds of play there is a single Player-tagged object, and it has moved past
        // x 0.3.
        Run("key Escape", "click StartGame", "click QuitTutorialPanel", "wait 10");

        Assert.Equal(new[] { "Player 1" }, GameObject.FindGameObjectsWithTag("Player").Select(p => p.name));
        Assert.True(Position.x > 0.3f);
    }
}

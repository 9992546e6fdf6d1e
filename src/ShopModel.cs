/*
 * Decides whether the player can take the character at ModelSelector, and records the purchase. It
 * keeps its own coin count, passed in at construction, next to a PrefsModel that seeds and
 * persists the stored values. ChangeTextName maps the selector to a display name and GetCoins
 * reads the saved balance. CanBuyGoat prices the selected character, charging only if it is not
 * already owned, then saves the coins, the selection and the ownership.
 */
using UnityEngine;

public class ShopModel {

    /// <summary>
    /// Working balance, kept separate from the saved one that GetCoins reads; CanBuyGoat writes it
    /// through to prefs.
    /// </summary>
    private int coins;
    private int modelSelector;
    private PrefsModel prefsModel;

    public ShopModel(int coins, int modelSelector)
    {
        this.coins = coins;
        this.modelSelector = modelSelector;
        this.prefsModel = new PrefsModel();
    }

    public int Coins
    {
        get
        {
            return coins;
        }

        set
        {
            coins = value;
        }
    }

    public int ModelSelector
    {
        get
        {
            return modelSelector;
        }

        set
        {
            modelSelector = value;
        }
    }

    public string ChangeTextName()
    {
        string text = string.Empty;

        // Indexes 0 to 11 map to names; any other value returns an empty string.
        switch (ModelSelector)
        {
            case 0:
                text = "Lucinda";
                break;
            case 1:
                text = "Tobilda";
                break;
            case 2:
                text = "Brujilda";
                break;
            case 3:
                text = "Clotilda";
                break;
            case 4:
                text = "Matilda";
                break;
            case 5:
                text = "Cp Amerilda";
                break;
            case 6:
                text = "Iron ilda";
                break;
            case 7:
                text = "Hulkilda";
                break;
            case 8:
                text = "Son Gokilda";
                break;
            case 9:
                text = "Nakilda";
                break;
            case 10:
                text = "Marilda";
                break;
            case 11:
                text = "Luigilda";
                break;
        }

        return text;
    }

    public int GetCoins()
    {
        return prefsModel.Coins;
    }

    public bool CanBuyGoat()
    {
        // Price of the selected character. It is zero for index 0, when the owned flag is already
        // 1, or for an index outside 0 to 11.
        int costGoat = 0;
        switch (ModelSelector)
        {
            case 0:
                costGoat = 0;
                break;
            case 1:
                costGoat = prefsModel.P2 == 0 ? 10: 0;
                break;
            case 2:
                costGoat = prefsModel.P3 == 0 ? 50: 0;
                break;
            case 3:
                costGoat = prefsModel.P4 == 0 ? 100: 0;
                break;
            case 4:
                costGoat = prefsModel.P5 == 0 ? 150 : 0;
                break;
            case 5:
                costGoat = prefsModel.P6 == 0 ? 300:0;
                break;
            case 6:
                costGoat = prefsModel.P7 == 0 ? 300:0;
                break;
            case 7:
                costGoat = prefsModel.P8 == 0 ? 300:0;
                break;
            case 8:
                costGoat = prefsModel.P9 == 0 ? 400:0;
                break;
            case 9:
                costGoat = prefsModel.P10 == 0 ? 400 : 0;
                break;
            case 10:
                costGoat = prefsModel.P11 == 0 ? 400 : 0;
                break;
            case 11:
                costGoat = prefsModel.P12 == 0 ? 400 : 0;
                break;
        }

        // A balance equal to the price is enough: 300 coins buys a 300 character and leaves 0. A
        // character already owned costs 0, so picking it succeeds for any non-negative balance and
        // just saves the selection.
        if (coins - costGoat >= 0)
        {
            coins = coins - costGoat;
            // The deduction, the selection and the owned flag are saved as separate PlayerPrefs
            // writes.
            prefsModel.Coins = coins;
            prefsModel.PlayerSelected = ModelSelector;

            // Marks the character owned; index n sets flag P(n+1).
            switch (ModelSelector)
            {
                case 0:
                    prefsModel.P1 = 1;
                    break;
                case 1:
                    prefsModel.P2 = 1;
                    break;
                case 2:
                    prefsModel.P3 = 1;
                    break;
                case 3:
                    prefsModel.P4 = 1;
                    break;
                case 4:
                    prefsModel.P5 = 1;
                    break;
                case 5:
                    prefsModel.P6 = 1;
                    break;
                case 6:
                    prefsModel.P7 = 1;
                    break;
                case 7:
                    prefsModel.P8 = 1;
                    break;
                case 8:
                    prefsModel.P9 = 1;
                    break;
                case 9:
                    prefsModel.P10 = 1;
                    break;
                case 10:
                    prefsModel.P11 = 1;
                    break;
                case 11:
                    prefsModel.P12 = 1;
                    break;
            }

            return true;
        }
        else
        {
            // On failure nothing is changed or saved.
            return false;
        }

    }

}

/*
 * Keeps the game's persistent progress in PlayerPrefs under fixed keys: coins, jumps, the selected
 * character and an owned flag, P1 to P12, for each of twelve characters. The constructor seeds
 * missing keys in groups, each group guarded by one marker key. After that, every property reads
 * straight from PlayerPrefs and every setter writes and saves at once. Because nothing is cached
 * in the object, separate instances see the same data.
 */
using UnityEngine;

public class PrefsModel{

    public PrefsModel()
    {
        // A missing Coins key marks a first run: the base keys are written together, and only P1
        // starts owned.
        if (!PlayerPrefs.HasKey("Coins"))
        {
            PlayerPrefs.SetInt("Coins", 0);
            PlayerPrefs.SetInt("Jumps", 0);
            PlayerPrefs.SetInt("PlayerSelected", 0);
            PlayerPrefs.SetInt("P1", 1);//TRUE
            PlayerPrefs.SetInt("P2", 0);//FALSE
            PlayerPrefs.SetInt("P3", 0);//FALSE
            PlayerPrefs.SetInt("P4", 0);//FALSE
            PlayerPrefs.SetInt("P5", 0);//FALSE
            PlayerPrefs.Save();
        }

        // Each later group is checked by its own marker key, so prefs that already hold coins but
        // lack Sound still get a 0.5 default without anything else being reset.
        if (!PlayerPrefs.HasKey("Sound"))
        {
            PlayerPrefs.SetFloat("Sound", 0.5f);
            PlayerPrefs.Save();
        }

        // P6 stands in as the marker for P6 to P8: if it is present, the other two are not
        // checked. Any key that is absent still reads as 0 from GetInt.
        if (!PlayerPrefs.HasKey("P6"))
        {
            PlayerPrefs.SetInt("P6", 0);//FALSE
            PlayerPrefs.SetInt("P7", 0);//FALSE
            PlayerPrefs.SetInt("P8", 0);//FALSE
            PlayerPrefs.Save();
        }

        // Same pattern for P9 to P12, keyed on P9.
        if (!PlayerPrefs.HasKey("P9"))
        {
            PlayerPrefs.SetInt("P9", 0);//FALSE
            PlayerPrefs.SetInt("P10", 0);//FALSE
            PlayerPrefs.SetInt("P11", 0);//FALSE
            PlayerPrefs.SetInt("P12", 0);//FALSE
            PlayerPrefs.Save();
        }


    }

    /// <summary>
    /// Each set is saved immediately, so the value survives even if the game stops right after.
    /// </summary>
    public int Coins
    {
        get
        {
            return PlayerPrefs.GetInt("Coins");
        }

        set
        {
            PlayerPrefs.SetInt("Coins", value);
            PlayerPrefs.Save();
        }


    }

    public int Jumps
    {
        get
        {
            return PlayerPrefs.GetInt("Jumps");
        }

        set
        {
            PlayerPrefs.SetInt("Jumps", value);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Index of the chosen character, 0 to 11 as ShopModel uses it.
    /// </summary>
    public int PlayerSelected
    {
        get
        {
            return PlayerPrefs.GetInt("PlayerSelected");
        }

        set
        {
            PlayerPrefs.SetInt("PlayerSelected", value);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Owned flags per character: 1 once bought, 0 otherwise. ShopModel.CanBuyGoat maps selector 0
    /// to P1 and so on up to 11 to P12.
    /// </summary>
    public int P1
    {
        get
        {
            return PlayerPrefs.GetInt("P1");
        }

        set
        {
            PlayerPrefs.SetInt("P1", value);
            PlayerPrefs.Save();
        }
    }

    public int P2
    {
        get
        {
            return PlayerPrefs.GetInt("P2");
        }

        set
        {
            PlayerPrefs.SetInt("P2", value);
            PlayerPrefs.Save();
        }
    }

    public int P3
    {
        get
        {
            return PlayerPrefs.GetInt("P3");
        }

        set
        {
            PlayerPrefs.SetInt("P3", value);
            PlayerPrefs.Save();
        }
    }

    public int P4
    {
        get
        {
            return PlayerPrefs.GetInt("P4");
        }

        set
        {
            PlayerPrefs.SetInt("P4", value);
            PlayerPrefs.Save();
        }
    }

    public int P5
    {
        get
        {
            return PlayerPrefs.GetInt("P5");
        }

        set
        {
            PlayerPrefs.SetInt("P5", value);
            PlayerPrefs.Save();
        }
    }

    public int P6
    {
        get
        {
            return PlayerPrefs.GetInt("P6");
        }

        set
        {
            PlayerPrefs.SetInt("P6", value);
            PlayerPrefs.Save();
        }
    }

    public int P7
    {
        get
        {
            return PlayerPrefs.GetInt("P7");
        }

        set
        {
            PlayerPrefs.SetInt("P7", value);
            PlayerPrefs.Save();
        }
    }

    public int P8
    {
        get
        {
            return PlayerPrefs.GetInt("P8");
        }

        set
        {
            PlayerPrefs.SetInt("P8", value);
            PlayerPrefs.Save();
        }
    }

    public int P9
    {
        get
        {
            return PlayerPrefs.GetInt("P9");
        }

        set
        {
            PlayerPrefs.SetInt("P9", value);
            PlayerPrefs.Save();
        }
    }

    public int P10
    {
        get
        {
            return PlayerPrefs.GetInt("P10");
        }

        set
        {
            PlayerPrefs.SetInt("P10", value);
            PlayerPrefs.Save();
        }
    }

    public int P11
    {
        get
        {
            return PlayerPrefs.GetInt("P11");
        }

        set
        {
            PlayerPrefs.SetInt("P11", value);
            PlayerPrefs.Save();
        }
    }

    public int P12
    {
        get
        {
            return PlayerPrefs.GetInt("P12");
        }

        set
        {
            PlayerPrefs.SetInt("P12", value);
            PlayerPrefs.Save();
        }
    }

}

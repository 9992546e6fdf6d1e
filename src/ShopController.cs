/*
 * Owns the shop state through a ShopModel built from the stored coin total with the selector at 0.
 * Each physics tick pushes the selector into the animator's "Position" integer and refreshes the
 * coin label. The other methods read or step the position and forward naming and buying to the
 * model. Bounds are not checked here; SelectorController keeps the range by disabling its left and
 * right buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopController : MonoBehaviour {
    public GameObject playerSelector;
    public Text coinsTxt;
    private ShopModel shopModel;
    private Animator animator;
    private PrefsModel prefsModel;
    void Awake()
    {
        prefsModel = new PrefsModel();
        shopModel = new ShopModel(prefsModel.Coins, 0);
        animator = playerSelector.GetComponent<Animator>();

    }
    void FixedUpdate()
    {
        animator.SetInteger("Position", shopModel.ModelSelector);
        coinsTxt.text = string.Format("TOTAL: {0}", shopModel.GetCoins());
    }
    public int GetPosition()
    {
        return shopModel.ModelSelector;
    }
    public void ChangePlayerRight()
    {
        // No range check here: SelectorController disables right at 11 and left at 0.
        shopModel.ModelSelector++;
    }
    public void ChangePlayerLeft()
    {
        shopModel.ModelSelector--;
    }
    public string GetName()
    {
        return shopModel.ChangeTextName();
    }
    public bool BuyGoat()
    {
        return shopModel.CanBuyGoat();
    }
}

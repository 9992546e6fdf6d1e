/*
 * Awake picks widgets by child order: the first three Buttons are left, right and buy, the first
 * child Text is the name label, and the second Image is the selected marker. Position n in
 * ShopController maps to ownership flag P(n+1), where 0 means not owned and shows a price with a
 * green buy block; owned entries show SELECT in blue. The currently selected character overrides
 * both with SELECTED in grey. Handlers play the click and forward to ShopController; a failed
 * purchase sets the "EnoughtCoins" animator flag, which HideNoCoinsPanel clears.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Redraws the shop buy button every frame from the current position and from PrefsModel
/// ownership flags.
/// </summary>
public class SelectorController : MonoBehaviour {
    public GameObject gameController;
    private ShopController shopController;
    private Button[] buttons;
    private Text nameTxt;
    private Button leftButton, rightButton, buyButton;
    private Text priceTxt;
    private Image selectedImage;
    private PrefsModel prefsModel;
    private AudioSource audioSource;
    void Awake()
    {
        shopController = gameController.GetComponent<ShopController>();
        buttons = GetComponentsInChildren<Button>();
        nameTxt = GetComponentInChildren<Text>();
        leftButton = buttons[0];
        rightButton = buttons[1];
        buyButton = buttons[2];
        priceTxt = buyButton.GetComponentInChildren<Text>();
        Image[] images = GetComponentsInChildren<Image>();
        selectedImage = images[1];

        prefsModel = new PrefsModel();
        audioSource = GameObject.Find("SoundEffectButton").GetComponent<AudioSource>();
    }
    void Update()
    {
        // Colors are written as byte values over 255 because Color takes 0–1 floats; 132/255, for
        // example, is about 0.52. Setting highlightedColor to normalColor keeps the tint unchanged
        // on hover.
        ColorBlock onBuyColor = ColorBlock.defaultColorBlock;
        onBuyColor.normalColor = new Color(132f/255f, 210f/255f, 26f/255f);
        onBuyColor.highlightedColor = onBuyColor.normalColor;
        onBuyColor.pressedColor = new Color(165f/255f, 206f/255f, 109f / 255f);
        onBuyColor.colorMultiplier = 1;

        ColorBlock disableBuyColor = ColorBlock.defaultColorBlock;
        disableBuyColor.normalColor = new Color(140f / 255f, 140f / 255f, 140f / 255f);
        disableBuyColor.highlightedColor = disableBuyColor.normalColor;
        disableBuyColor.pressedColor = new Color(200f / 255f, 200f / 255f, 200f / 255f);
        disableBuyColor.colorMultiplier = 1;

        ColorBlock onSelectColor = ColorBlock.defaultColorBlock;
        onSelectColor.normalColor = new Color(90f / 255f, 151f / 255f, 205f / 255f);
        onSelectColor.highlightedColor = onSelectColor.normalColor;
        onSelectColor.pressedColor = new Color(96f / 255f, 186f / 255f, 255f / 255f);
        onSelectColor.colorMultiplier = 1;
        switch (shopController.GetPosition())
        {
            // Position 0 is the starting character, which has no price, so it always offers
            // SELECT; left is disabled at this first slot.
            case 0:
                leftButton.interactable = false;
                buyButton.colors = onSelectColor;
                priceTxt.text = "SELECT";
                break;
            case 1:
                // Left is re-enabled only here; leaving 0 to the right always passes through 1.
                leftButton.interactable = true;
                // With P2 still 0 the button reads "10" on the green block; once owned it reads
                // SELECT on the blue one.
                priceTxt.text = (prefsModel.P2 == 0) ? "10" : "SELECT";
                buyButton.colors = prefsModel.P2 == 0 ? onBuyColor : onSelectColor;
                break;
            case 2:
                priceTxt.text = (prefsModel.P3 == 0) ? "50" : "SELECT";
                buyButton.colors = prefsModel.P3 == 0 ? onBuyColor : onSelectColor;
                break;
            case 3:
                priceTxt.text = (prefsModel.P4 == 0) ? "100" : "SELECT";
                buyButton.colors = prefsModel.P4 == 0 ? onBuyColor : onSelectColor;
                break;
            case 4:
                priceTxt.text = (prefsModel.P5 == 0) ? "150" : "SELECT";
                buyButton.colors = prefsModel.P5 == 0 ? onBuyColor : onSelectColor;
                break;
            case 5:
                priceTxt.text = (prefsModel.P6 == 0) ? "300" : "SELECT";
                buyButton.colors = prefsModel.P6 == 0 ? onBuyColor : onSelectColor;
                break;
            case 6:
                // Right is disabled at 11 and turned back on at 10; reaching 6 also sets it on
                // again.
                rightButton.interactable = true;
                priceTxt.text = (prefsModel.P7 == 0) ? "300" : "SELECT";
                buyButton.colors = prefsModel.P7 == 0 ? onBuyColor : onSelectColor;
                break;
            case 7:
                priceTxt.text = (prefsModel.P8 == 0) ? "300" : "SELECT";
                buyButton.colors = prefsModel.P8 == 0 ? onBuyColor : onSelectColor;
                break;
            case 8:
                priceTxt.text = (prefsModel.P9 == 0) ? "400" : "SELECT";
                buyButton.colors = prefsModel.P9 == 0 ? onBuyColor : onSelectColor;
                break;
            case 9:
                priceTxt.text = (prefsModel.P10 == 0) ? "400" : "SELECT";
                buyButton.colors = prefsModel.P10 == 0 ? onBuyColor : onSelectColor;
                break;
            case 10:
                rightButton.interactable = true;
                priceTxt.text = (prefsModel.P11 == 0) ? "400" : "SELECT";
                buyButton.colors = prefsModel.P11 == 0 ? onBuyColor : onSelectColor;
                break;
            case 11:
                // Last slot: right is disabled so the position cannot pass 11.
                rightButton.interactable = false;
                priceTxt.text = (prefsModel.P12 == 0) ? "400" : "SELECT";
                buyButton.colors = prefsModel.P12 == 0 ? onBuyColor : onSelectColor;
                break;
            default:
                break;
        }
        nameTxt.text = shopController.GetName();
        // Checked after the switch so the SELECTED label and grey block win over any price or
        // SELECT text.
        if (prefsModel.PlayerSelected == shopController.GetPosition())
        {
            selectedImage.enabled = true;
            priceTxt.text = "SELECTED";
            buyButton.colors = disableBuyColor;
        }
        else
            selectedImage.enabled = false;
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("AlternativeScene");
        }
    }
    public void MoveToRight()
    {
        audioSource.Play();
        shopController.ChangePlayerRight();
    }
    public void MoveToLeft()
    {
        audioSource.Play();
        shopController.ChangePlayerLeft();
    }
    public void HideNoCoinsPanel()
    {
        gameObject.GetComponent<Animator>().SetBool("EnoughtCoins", false);
    }
    public void BuyGoat()
    {
        audioSource.Play();
        // The no-coins panel opens when ShopController reports false for the purchase.
        if (!shopController.BuyGoat())
            gameObject.GetComponent<Animator>().SetBool("EnoughtCoins", true);
    }
}

/*
 * Shows one upgrade type's level, price and buy button. It rereads PlayerPrefs on enable and
 * whenever GUIEvents asks for a UI refresh. A click reloads the upgrade, buys a level if
 * affordable, saves it, and raises the coin and UI refresh events, which redraw every enabled
 * window.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeWindow : MonoBehaviour {

    public Upgrade.Type upgradeType;

    public Text upgradeLevelText;
    public Text upgradePriceText;
    public Button upgradeButton;

    void Start()
    {
        upgradeButton.onClick.AddListener(() => { UpgradeSelectedType(); } );
    }

    void OnEnable()
    {
        GUIEvents.UpdateUIEvent += ForceUpdate;

        Upgrade upg = new Upgrade(upgradeType.ToString());
        upg.InitializeUsingPrefsData();
        ShowUpgradeInfo(upg);
    }

    void OnDisable()
    {
        GUIEvents.UpdateUIEvent -= ForceUpdate;
    }

    void ForceUpdate()
    {
        Upgrade upg = new Upgrade(upgradeType.ToString());
        upg.InitializeUsingPrefsData();
        ShowUpgradeInfo(upg);
    }

    void ShowUpgradeInfo(Upgrade upgrade)
    {
        // Below max, the window shows the level and price, and the button is enabled only when
        // CanUpgrade passes. At exactly max it shows MAX and disables the button.
        if (upgrade.currentLevel < upgrade.maxLevel)
        { 
            upgradeLevelText.text = Localisation.GetString("Level") + ":" + upgrade.CurrentUpgradeLevel;
            upgradePriceText.text = upgrade.UpgradePrice.ToString();

            upgradeButton.interactable = upgrade.CanUpgrade();
        }

        if (upgrade.currentLevel == upgrade.maxLevel)
        { 
            upgradeLevelText.text = Localisation.GetString("Level") + ":" + Localisation.GetString("MAX");
            upgradePriceText.text = string.Empty;

            upgradeButton.interactable = false;
        }
    }


    public void UpgradeSelectedType()
    {
        Upgrade upgrade = new Upgrade(upgradeType.ToString());
        // Reloads from PlayerPrefs so the check uses the saved level and current coins, not values
        // shown earlier.
        upgrade.InitializeUsingPrefsData();

        if (upgrade.CanUpgrade())
        {
            upgrade.BuyUpgradeLevel();
            upgrade.UpdateData();
            GUIEvents.UpdateCoins();

            GUIEvents.ForceUpdateUI();
        }
    }


}

/*
 * One upgrade whose state lives in PlayerPrefs under its name, as four bracketed integers:
 * <level><max><cost><multiplier>. InitializeUsingPrefsData reads the fields back, and UpdateData
 * or NewData write them. Changes to the fields are lost unless saved, so callers load, change,
 * then call UpdateData.
 */
using UnityEngine;

public class Upgrade
{
    public enum Type { Armor, MainGun, Defenders, Drones };

    public string name;
    public int currentLevel;
    public int maxLevel;
    public int startingCost;
    public int upgradeCostMultiplier;

    //----------------------------------------------------------

    public Upgrade(string name)
    {
        this.name = name;
    }

    //----------------------------------------------------------

    public bool CanUpgrade()
    {
        // Allowed when the coins cover UpgradePrice and currentLevel does not exceed maxLevel.
        if (PrefsManager.Coins >= UpgradePrice && currentLevel <= maxLevel)
            return true;
        else
            return false;
    }

    //----------------------------------------------------------

    public void BuyUpgradeLevel()
    {
        // Coins go down right away through PrefsManager. The new level stays in memory until
        // UpdateData writes it.
        PrefsManager.Coins -= UpgradePrice;
        currentLevel = currentLevel + 1;
    }

    //----------------------------------------------------------

    public int CurrentUpgradeLevel
    {
        get { return currentLevel; }
    }

    //----------------------------------------------------------

    public int UpgradePrice
    {
        // The price grows linearly with level. MainGun at level 1 costs 3 * 150 * (1 + 1) = 900.
        get { return upgradeCostMultiplier * startingCost * (currentLevel + 1); }
    }

    //----------------------------------------------------------

    public void UpdateData()
    {
        Debug.Log("<" + currentLevel + "><" + maxLevel + "><" + startingCost + "><" + upgradeCostMultiplier + ">");
        PlayerPrefs.SetString(name, "<" + currentLevel + "><" + maxLevel + "><" + startingCost + "><" + upgradeCostMultiplier + ">");
    }

    //----------------------------------------------------------

    public void NewData(int currentLevel, int maxLevel, int startingCost, int upgradeCostMultiplier)
    {
        // Writes the same format UpdateData uses, then reads it back, so the fields match what was
        // stored.
        PlayerPrefs.SetString(name, "<" + currentLevel + "><" + maxLevel + "><" + startingCost + "><" + upgradeCostMultiplier + ">");
        InitializeUsingPrefsData();
    }

    //----------------------------------------------------------

    public int LoadValue(int index)
    {
        return GetValueFromPrefs(index);
    }

    //----------------------------------------------------------

    public bool InitializeUsingPrefsData()
    {
        if (PlayerPrefs.HasKey(name))
        {
            currentLevel = GetValueFromPrefs(0);
            maxLevel = GetValueFromPrefs(1);
            startingCost = GetValueFromPrefs(2);
            upgradeCostMultiplier = GetValueFromPrefs(3);

            return true;
        }
        else
            return false;
    }

    //----------------------------------------------------------

    private int GetValueFromPrefs(int index)
    {
        string data = PlayerPrefs.GetString(name);

        // For <3><10><50><5> with index 1, the second < is at 3, so start is 4. The second > is at
        // 6, so length is 2, giving 10.
        int start = Pos("<", index, data) + 1;
        int length = Pos(">", index, data) - start;

        // int.Parse throws on text that is not an integer, so the stored string must keep the
        // bracket format.
        return int.Parse(data.Substring(start, length));
    }

    //----------------------------------------------------------

    private int Pos(string element, int elementNumber, string data)
    {
        // Only the first character of element is compared. The result is -1 when data has too few
        // occurrences.
        int pos = -1;

        for (int i = 0; i < data.Length; i++)
        {
            if (data[i] == element[0])
            {
                pos++;
                if (pos == elementNumber)
                    return i;
            }
        }

        return -1;
    }

    //----------------------------------------------------------
}

/*
 * On start, saved data is seeded for each Upgrade type that has no PlayerPrefs entry yet. Each
 * type gets a fixed starting level, max level, base cost and multiplier. Types already saved keep
 * their stored progress.
 */
using System;
using UnityEngine;

public class FirstStart : MonoBehaviour {



    void Start()
    {
        foreach (Upgrade.Type item in Enum.GetValues(typeof(Upgrade.Type)))
        {
            Upgrade upgrade = new Upgrade(item.ToString());

            if (upgrade.InitializeUsingPrefsData() == false)
            {
                // Armor, for example, starts at level 3 of 10, and by UpgradePrice its next level
                // costs 5 * 50 * (3 + 1) = 1000.
                if (item == Upgrade.Type.Armor)
                    NewUpgrade(upgrade, 3, 10, 50, 5);

                if (item == Upgrade.Type.MainGun)
                    NewUpgrade(upgrade, 1, 5, 150, 3);

                if (item == Upgrade.Type.Defenders)
                    NewUpgrade(upgrade, 0, 4, 250, 3);

                if (item == Upgrade.Type.Drones)
                    NewUpgrade(upgrade, 0, 5, 500, 2);
            }
        }
    }


    public void NewUpgrade(Upgrade upgrade, int startLevel, int maxLevel, int startingCost, int costMultiplier)
    {
        upgrade.NewData(startLevel, maxLevel, startingCost, costMultiplier);
    }
}

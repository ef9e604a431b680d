/*
 * At start, shows one blaster per saved main-gun upgrade level and hides the rest. At level 0
 * every blaster keeps its scene state.
 */
using UnityEngine;

public class BlastersController : MonoBehaviour 
{
    public GameObject[] blasters;

    void Start()
    {
        Upgrade upgrade = new Upgrade(Upgrade.Type.MainGun.ToString());
        
        upgrade.InitializeUsingPrefsData();

        if (upgrade.currentLevel == 0)
        {
            return;
        }
        
        // blasters needs at least maxLevel entries. For example, level 2 of 4 shows indexes 0 and
        // 1 and hides 2 and 3.
        for (int i=0; i<upgrade.maxLevel; i++)
        {
            if (i < upgrade.currentLevel)
            {
                blasters[i].SetActive(true);
            }
            else
            {
                blasters[i].SetActive(false);
            }
        }
    }
}

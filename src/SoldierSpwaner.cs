/*
 * Holds the buy-button handlers, each of which spends coins to instantiate a unit at this object's
 * position and rotation. After each soldier purchase its price rises by 5, and the new price is
 * shown in the button's child Text. The labor price stays fixed. While the PlayerPrefs "tutorial"
 * step is below 4, labor can be bought only at step 0 and soldiers only at step 1, and an
 * affordable purchase advances the Tutorial. When coins are short, the IAP UI opens instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoldierSpwaner : MonoBehaviour
{
    /// <summary>
    /// Holds the PlacementController of the last soldier bought and is assigned only here.
    /// </summary>
    public PlacementController currentSoldier;

    /// <summary>
    /// Prices in coins; the soldier prices change at runtime.
    /// </summary>
    public int cost_archer, cost_swordman, cost_rifleman, cost_spearman, cost_labor;

    public Button button_archer, button_swordman, button_rifleman, button_spearman, button_labor;

    public GameObject archer, swordman, rifleman, spearman, labor;

    public void SpawnSwordman()
    {
        // Example: at step 1 with 30 coins and a cost of 20, the tutorial steps forward and the
        // purchase runs. At step 2 the method returns and nothing is bought.
        if (PlayerPrefs.GetInt("tutorial", 0) < 4)
        {
            if (PlayerPrefs.GetInt("tutorial", 0) != 1)
            {
                return;
            }

            // StepForward runs before the purchase, using the same coin check as the purchase
            // below.
            if (GameStats.coins >= cost_swordman)
            {
                FindObjectOfType<Tutorial>().StepForward();
            }
        }

        if (GameStats.coins >= cost_swordman)
        {
            GameObject s = Instantiate(swordman, transform.position, transform.rotation);
            currentSoldier = s.GetComponent<PlacementController>();

            GameStats.AddCoins(-cost_swordman);

            // The price goes 20, 25, 30 with each purchase. It lives only in this field; nothing
            // writes it to PlayerPrefs.
            cost_swordman = cost_swordman + 5;
            button_swordman.GetComponentInChildren<Text>().text = cost_swordman + "";
        }
        else
        {
            UIManager.defaultManager.ShowUI(UIType.IAP, false);
        }
    }

    /// <summary>
    /// Follows the same tutorial, cost and pricing flow as SpawnSwordman, using the rifleman's
    /// price and button.
    /// </summary>
    public void SpawnRifleman()
    {
        if (PlayerPrefs.GetInt("tutorial", 0) < 4)
        {
            if (PlayerPrefs.GetInt("tutorial", 0) != 1)
            {
                return;
            }

            if (GameStats.coins >= cost_rifleman)
            {
                FindObjectOfType<Tutorial>().StepForward();
            }
        }

        if (GameStats.coins >= cost_rifleman)
        {
            GameObject s = Instantiate(rifleman, transform.position, transform.rotation);
            currentSoldier = s.GetComponent<PlacementController>();

            GameStats.AddCoins(-cost_rifleman);
            cost_rifleman = cost_rifleman + 5;
            button_rifleman.GetComponentInChildren<Text>().text = cost_rifleman + "";
        }
        else
        {
            UIManager.defaultManager.ShowUI(UIType.IAP, false);
        }
    }

    /// <summary>
    /// Follows the same flow as SpawnSwordman for the spearman.
    /// </summary>
    public void SpawnSpearman()
    {
        if (PlayerPrefs.GetInt("tutorial", 0) < 4)
        {
            if (PlayerPrefs.GetInt("tutorial", 0) != 1)
            {
                return;
            }

            if (GameStats.coins >= cost_spearman)
            {
                FindObjectOfType<Tutorial>().StepForward();
            }
        }

        if (GameStats.coins >= cost_spearman)
        {
            GameObject s = Instantiate(spearman, transform.position, transform.rotation);
            currentSoldier = s.GetComponent<PlacementController>();

            GameStats.AddCoins(-cost_spearman);
            cost_spearman = cost_spearman + 5;
            button_spearman.GetComponentInChildren<Text>().text = cost_spearman + "";
        }
        else
        {
            UIManager.defaultManager.ShowUI(UIType.IAP, false);
        }
    }

    /// <summary>
    /// Follows the same flow as SpawnSwordman for the archer.
    /// </summary>
    public void SpawnArcher()
    {
        if (PlayerPrefs.GetInt("tutorial", 0) < 4)
        {
            if (PlayerPrefs.GetInt("tutorial", 0) != 1)
            {
                return;
            }

            if (GameStats.coins >= cost_archer)
            {
                FindObjectOfType<Tutorial>().StepForward();
            }
        }

        if (GameStats.coins >= cost_archer)
        {
            GameObject s = Instantiate(archer, transform.position, transform.rotation);
            currentSoldier = s.GetComponent<PlacementController>();

            GameStats.AddCoins(-cost_archer);

            cost_archer = cost_archer + 5;
            button_archer.GetComponentInChildren<Text>().text = cost_archer + "";
        }
        else
        {
            UIManager.defaultManager.ShowUI(UIType.IAP, false);
        }

    }




    public void SpawnLabor()
    {
        if (PlayerPrefs.GetInt("tutorial", 0) < 4)
        {
            // Labor is the only purchase allowed at tutorial step 0.
            if (PlayerPrefs.GetInt("tutorial", 0) != 0)
            {
                return;
            }

            if (GameStats.coins >= cost_labor)
            {
                FindObjectOfType<Tutorial>().StepForward();
            }
        }

        if (GameStats.coins >= cost_labor)
        {

            // No reference is kept. The worker walks off by itself instead of going through
            // placement.
            Instantiate(labor, transform.position, transform.rotation);

            // Unlike the soldier prices, the labor price doesn't rise.
            GameStats.AddCoins(-cost_labor);

        }
        else
        {
            UIManager.defaultManager.ShowUI(UIType.IAP, false);
        }
    }



    // Update is called once per frame
    void Update()
    {

    }
}

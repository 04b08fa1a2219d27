/*
 * Holds the player's money, level and hp, mirrors them to the PlayerPrefs keys UsrMoney, UsrLvl
 * and UsrHP, and shows them on three Text labels. Start keeps the object alive across scene loads,
 * counts launches in PlayerPrefs and either seeds defaults or loads the saved values. The get
 * methods read prefs into fields, the set methods and saveAll write fields to prefs, and the show
 * methods read and then redraw labels. A field changed elsewhere must therefore be written before
 * any get or show call reads over it.
 */
using UnityEngine;
using SimpleJSON;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using UnityEngine.UI;

public class userValues : MonoBehaviour
{
    public Text moneyT, lvlT, hpT;
        /// <summary>
        /// Starting values, also used by the first-run branch of Start and by givevalueafterboss;
        /// 320 is the lowest hp in the upgradeUI tier table.
        /// </summary>
        public int money = 500;
        public int lvl = 1;
        public int hp = 320;

    /// <summary>
    /// Resets all three values, saves them and updates the labels at once; the run counter is left
    /// alone.
    /// </summary>
    public void givevalueafterboss()
    {
        money = 500;
        lvl = 1;
        hp = 320;

        PlayerPrefs.SetInt("UsrLvl", lvl);
        PlayerPrefs.SetInt("UsrHP", hp);
        PlayerPrefs.SetInt("UsrMoney", money);

        moneyT.text = money.ToString();
        lvlT.text = lvl.ToString();
        hpT.text = hp.ToString() + " HP";
    }
	void Start () {
        DontDestroyOnLoad(this.gameObject);

        // GetInt returns 0 for a missing key, so the first launch stores 1 and takes the default
        // branch; the second stores 2 and loads the saved values.
        int runCounter = PlayerPrefs.GetInt("runCOunterString") + 1;
        PlayerPrefs.SetInt("runCOunterString", runCounter);

        if (runCounter <= 1)
        {
            money = 500;
            lvl = 1;
            hp = 320;

            PlayerPrefs.SetInt("UsrLvl", lvl);
            PlayerPrefs.SetInt("UsrHP", hp);
            PlayerPrefs.SetInt("UsrMoney", money);
        }
        else
        {
            money = PlayerPrefs.GetInt("UsrMoney");
            lvl = PlayerPrefs.GetInt("UsrLvl");
            hp = PlayerPrefs.GetInt("UsrHP");
        }

        moneyT.text = money.ToString();
        lvlT.text = lvl.ToString();
        hpT.text = hp.ToString() + " HP";



    }

    public void setMoney () {
        PlayerPrefs.SetInt("UsrMoney", money);
    }

    /// <summary>
    /// Starts from the saved money, not the field: with 1 000 saved and a reward of 250 the result
    /// is 1 250 whatever the field held. The lvl and hp fields are saved along with it.
    /// </summary>
    public void  giveReward(int reward)
    {
        Debug.Log("rewarded!!!!!!");
        money = PlayerPrefs.GetInt("UsrMoney");
        money += reward;
        PlayerPrefs.SetInt("UsrMoney", money);
        moneyT.text = money.ToString();

        PlayerPrefs.SetInt("UsrLvl", lvl);
        PlayerPrefs.SetInt("UsrHP", hp);
        PlayerPrefs.SetInt("UsrMoney", money);

    }




    public void getMoney()
    {
            money = PlayerPrefs.GetInt("UsrMoney");

        }

    public void setLvl()
    {
        PlayerPrefs.SetInt("UsrLvl", lvl);
    }
    /// <summary>
    /// Level also comes from prefs before the increment, so a saved 3 becomes 4; saveAll then
    /// writes the current money and hp fields as well.
    /// </summary>
    public void lvlUp()
    {
        Debug.Log("lvled up!!!!!!");

        lvl = PlayerPrefs.GetInt("UsrLvl");
        lvl++;
        PlayerPrefs.SetInt("UsrLvl", lvl);
        lvlT.text = lvl.ToString();
        saveAll();

    }
    public void getLvl()
    {
        lvl = PlayerPrefs.GetInt("UsrLvl");
    }

    public void setHp()
    {
        PlayerPrefs.SetInt("UsrHP", hp);
    }

    public void getHp()
    {
        hp = PlayerPrefs.GetInt("UsrHP");
    }



    /// <summary>
    /// Each label is drawn only after its value is reloaded from prefs, so unsaved field changes
    /// are replaced.
    /// </summary>
    public void showValues()
    {
        Debug.Log("showValues Called");
        getMoney();
        moneyT.text = money.ToString();
        getLvl();
        lvlT.text = lvl.ToString();
        getHp();
        hpT.text = hp.ToString() + " HP";

    }

    public void showNewMoney()
    {
        getMoney();
        moneyT.text = money.ToString();
    }

    public void showNewLvl()
    {
        getLvl();
        lvlT.text = lvl.ToString();
    }

    public void showNewHP()
    {
        getHp();
        hpT.text = hp.ToString() + " HP";
    }

    public void saveAll()
    {
        PlayerPrefs.SetInt("UsrLvl", lvl);
        PlayerPrefs.SetInt("UsrMoney", money);
        PlayerPrefs.SetInt("UsrHP", hp);
    }
}

/*
 * Runs an engine upgrade screen and a rewarded-video ad panel on top of the userValues component
 * on the object named DonotDestroyOBj. upgradeCalculate copies hp and money from that component
 * and maps hp onto a fixed tier table. upgradeEngine dispatches on the copied hp to an upen
 * method, which checks the component's money, writes the new hp and the reduced money back,
 * persists them and refreshes the labels through newCalculate. startTpscne requests an ad from
 * Tapsell, whose callbacks set adId and the panel's text and buttons. showad plays the stored ad,
 * and the reward listener registered in Start loads the loading scene after a rewarded view.
 */
using UnityEngine;
using SimpleJSON;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using UnityEngine.UI;
using TapsellSDK;

public class upgradeUI : MonoBehaviour
{
    /// <summary>
    /// Filled by the callback that receives a ready ad and cleared on expiry; showad does nothing
    /// while it is null.
    /// </summary>
    private string adId;
    public GameObject upgrademain;
    public GameObject upgradeengine;
    public Text currentHP;
    public Text nextHP;
    public Text costofHP;
    /// <summary>
    /// Copies of the userValues hp and money, refreshed by upgradeCalculate; the upen methods
    /// change hp here and on the component together.
    /// </summary>
    public int hp;
    public int money;
    /// <summary>
    /// Target hp of the current tier as resolved by upgradeCalculate; at the 560 maximum it stays
    /// 560.
    /// </summary>
    public int nextHPforUpdarge;
    public GameObject  adviewmenu;
    public Text adviewtext;
    public GameObject showAdButton, returnbutton;

    /// <summary>
    /// Zone passed to every ad request, including the re-request made when a loaded ad expires.
    /// </summary>
    private string zoneId = "YOUR_TAPSELL_ZONE_ID";
    public void showMain()
    {
        upgrademain.gameObject.SetActive(true);
        upgradeengine.gameObject.SetActive(false);
    }
    public void showEngine()
    {
        upgradeengine.gameObject.SetActive(true);
        upgrademain.gameObject.SetActive(false);
    }

    /// <summary>
    /// Same panel switch as showMain: main shown, engine hidden.
    /// </summary>
    public void returntoMainUpdared()
    {
        upgrademain.gameObject.SetActive(true);
        upgradeengine.gameObject.SetActive(false);
    }

    /// <summary>
    /// Hides only the main panel; the engine panel keeps whatever state it had.
    /// </summary>
    public void returnMainmenu()
    {
        upgrademain.gameObject.SetActive(false);
    }

    void Start()
    {
        // Tier labels are filled first so the upgrade screen already shows prices.
        upgradeCalculate();
       adviewtext.text = "ﺪﯿﻨﻛ ﺮﺒﺻ ﺎﻔﻄﻟ";
        Debug.Log("Should be changed");

        Tapsell.initialize("YOUR_TAPSELL_APP_KEY");

       
        // Registered once here; the callback acts only when the view was both completed and
        // rewarded, and otherwise does nothing. Buttons are hidden and the panel text reset before
        // the loading scene is loaded.
        Tapsell.setRewardListener((TapsellAdFinishedResult result) => {
            if (result.completed && result.rewarded)
            {
                Debug.Log("Rewarded");
                adviewtext.text = System.String.Empty;
                showAdButton.SetActive(false);
                returnbutton.SetActive(false);
                adviewtext.text = "ﺪﯿﻨﻛ ﺮﺒﺻ ﺎﻔﻄﻟ";
                Application.LoadLevel("loading");
            }
        });

    }




    /// <summary>
    /// Called after a successful purchase: shows the new hp, lets upgradeCalculate re-read hp and
    /// money from userValues (so money already has the price deducted) and resolve the next tier,
    /// then copies both numbers onto the labels userValues owns.
    /// </summary>
    public void newCalculate()
    {
        currentHP.text = hp.ToString() + "HP";
        upgradeCalculate();
        GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().moneyT.text = money.ToString();
        GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().hpT.text = hp.ToString();
    }

    public void upgradeCalculate()
    {
        // GameObject.Find searches by name on every call, so the DonotDestroyOBj object must exist
        // in the loaded scene; userValues.Start keeps it across scene loads.
        hp = GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().hp;
        money = GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().money;

        // Tier table: 320 goes to 380 for 50 000, 380 to 420 for 100 000, 420 to 480 for 200 000,
        // 480 to 560 for 500 000; 560 is the top and shows dashes. Any other hp matches no case
        // and leaves the labels and nextHPforUpdarge untouched.
        switch (hp)
        {
            case 320:
                nextHP.text = "380 HP";
                costofHP.text = "50 000";
                nextHPforUpdarge = 380;
                break;
            case 380:
                nextHP.text = "420 HP";
                costofHP.text = "100 000";
                nextHPforUpdarge = 420;
                break;
            case 420:
                nextHP.text = "480 HP";
                costofHP.text = "200 000";
                nextHPforUpdarge = 480;
                break;
            case 480:
                nextHP.text = "560 HP";
                costofHP.text = "500 000";
                nextHPforUpdarge = 560;
                break;
            case 560:
                nextHP.text = "---";
                costofHP.text = "---";
                nextHPforUpdarge = 560;
                break;
        }
    }
    /// <summary>
    /// Dispatches on the hp copied by the last upgradeCalculate; at 560 or any unlisted value no
    /// case matches, so nothing is bought.
    /// </summary>
    public void upgradeEngine()
    {
        Debug.Log("Upgrade called");
        switch (hp)
        {
            case 320:
                upen320();
                break;
            case 380:
                upen380();
                break;
            case 420:
                upen420();
                break;
            case 480:
                upen480();
                break;

        }
    }

    /// <summary>
    /// Example: with 60 000 on the component, hp becomes 380 in both places, money drops to 10 000,
    /// setHp and saveAll write the prefs, and newCalculate then shows 420 HP for 100 000. With
    /// less, the cost label reads No Money until the next upgradeCalculate restores the price.
    /// </summary>
    public void upen320()
    {
        if (GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().money >= 50000)
        {
            Debug.Log("enough money");
            hp = 380;
            // The component's hp must be set before setHp, which saves that field; saveAll then
            // also stores the reduced money.
            GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().hp = 380;
            GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().money -= 50000;
            GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().setHp();
            GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().saveAll();
            newCalculate();
        }
        else
        {
            Debug.Log(" not enough money");
            costofHP.text = "No Money";
        }
    }

    /// <summary>
    /// Same steps as upen320 for the 380 tier: costs 100 000 and raises hp to 420.
    /// </summary>
    public void upen380()
    {
        if (GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().money >= 100000)
        {
            hp = 420;
            GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().hp = 420;
            GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().money -= 100000;
            GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().setHp();
            GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().saveAll();
            newCalculate();
        }
        else
        {
            costofHP.text = "No Money";
        }
    }

    /// <summary>
    /// Same steps for the 420 tier: costs 200 000 and raises hp to 480.
    /// </summary>
    public void upen420()
    {
        if (GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().money >= 200000)
        {
            hp = 480;
            GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().hp = 480;
            GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().money -= 200000;
            GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().setHp();
            GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().saveAll();
            newCalculate();
        }
        else
        {
            costofHP.text = "No Money";
        }
    }

    /// <summary>
    /// Last purchasable tier: costs 500 000 and raises hp to 560, after which upgradeEngine matches
    /// no case.
    /// </summary>
    public void upen480()
    {
        if (GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().money >= 500000)
        {
            hp = 560;
            GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().hp = 560;
            GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().money -= 500000;
            GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().setHp();
            GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().saveAll();
            newCalculate();
        }
        else
        {
            costofHP.text = "No Money";
        }
    }

    public void startTpscne()
    {
        // The request starts before the panel is shown; until a callback runs, the panel keeps its
        // current text, which Start and disableShowingadViewmneu set to the same string.
        requestAdInternal();
        adviewmenu.gameObject.SetActive(true);
    }
    public void requestAdInternal()
    {
        // The first callback stores adId and enables both buttons; the second only changes the
        // text; the third and fourth change the text and enable the return button; the last clears
        // adId and calls this method again, so each expiry starts a fresh request.
        Tapsell.requestAd(zoneId, true,
            (TapsellResult result) => {
                adId = result.adId;
                Debug.Log("Ad avail");
                adviewtext.text = "ﺪﯿﻨﻛ ﻩﺪﻫﺎﺸﻣ ﯽﯾﻮﺋﺪﯾﻭ ﻎﯿﻠﺒﺗ ﻚﯾ ﻪﻛ ﺖﺳﺍ ﺯﺎﯿﻧ ىﺯﺎﺑ ﻡﺎﺠﻧﺍ ىﺍﺮﺑ";
                showAdButton.SetActive(true);
                returnbutton.SetActive(true);
            },
            (string zone)
            => {
                Debug.Log("No ad avail");
                adviewtext.text = "ﺪﯿﻨﻛ ﻥﺎﺤﺘﻣﺍ ﺍﺩﺪﺠﻣ ...ﺩﺭﺍﺪﻧ ﺩﻮﺟﻭ ﺶﯾﺎﻤﻧ ىﺍﺮﺑ ﯽﻐﯿﻠﺒﺗ";
            },
            (TapsellError error)
            => {
                Debug.Log("Error" + error.error);
                adviewtext.text = "Error occured";
                returnbutton.SetActive(true);
            },
            (string zone)
            => {
                Debug.Log("No Net");
                adviewtext.text = "ﺪﯿﻨﻛ ﻞﺼﺘﻣ ﺖﻧﺮﺘﻨﯾﺍ ﻪﺑ ﺍﺭ ﺩﻮﺧ ﻩﺎﮕﺘﺳﺩ ﺎﻔﻄﻟ";
                returnbutton.SetActive(true);
            },
            (TapsellResult result)
            =>
            {
                Debug.Log("Expired");
                adviewtext.text = "ﺪﯿﻨﻛ ﺮﺒﺻ ﺎﻔﻄﻟ";
                adId = null;
                requestAdInternal();

            }
        );
    }

    /// <summary>
    /// Plays only an ad whose id a request has stored; the options allow the back button, use
    /// immersive mode, show the dialog and lock landscape rotation. The reward is handled by the
    /// listener set in Start, not here.
    /// </summary>
    public void showad()
    {
        if (adId != null)
        {
            TapsellShowOptions showOptions = new TapsellShowOptions();
            showOptions.backDisabled = false;
            showOptions.immersiveMode = true;
            showOptions.showDialog = true;
            showOptions.rotationMode = TapsellShowOptions.ROTATION_LOCKED_LANDSCAPE;

            Tapsell.showAd(adId, showOptions);
        }

    }

    /// <summary>
    /// Hides both buttons and the panel and restores the text Start sets, so the next startTpscne
    /// begins from the same state; adId is left as it is.
    /// </summary>
    public  void disableShowingadViewmneu()
    {
        showAdButton.SetActive(false);
        returnbutton.SetActive(false);
        adviewmenu.SetActive(false);
        adviewtext.text = "ﺪﯿﻨﻛ ﺮﺒﺻ ﺎﻔﻄﻟ";
    }

    public void exit()
    {
        // Application.Quit has no effect inside the Unity editor.
        Application.Quit();
    }
}

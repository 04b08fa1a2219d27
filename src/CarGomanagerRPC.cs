/*
 * Runs a cargo job loop with four locations and keeps progress in PlayerPrefs. getCargo labels one
 * of four origins, hides the pickup parent and shows the job panel. It then calls des, which rolls
 * a destination into actveDeliveryLot and shows its marker, and type, which rolls a cargo label
 * and rewardGold. deleiveryCargo uses those two fields to hide the marker, restore the pickup
 * parent, add one level and the reward to the saved values, and refresh the userValues component
 * on this object. The only state passed between the calls lives in these fields and in the two
 * PlayerPrefs keys.
 */
using UnityEngine;
using System;
using UnityEngine.Networking;
using UnityEngine.Networking.Types;
using UnityEngine.Networking.Match;
using UnityEngine.UI;
using Object = UnityEngine.Object;


public class CarGomanagerRPC : MonoBehaviour
{
    public GameObject getCargoWest, getCargoEast, getCargoPort, getCargoFarm;
    public GameObject delCargoWest, delCargoEast, delCargoPort, delCargoFarm;
    /// <summary>
    /// 1 is east, 2 port, 3 farm and 4 west, matching the markers that des activates and
    /// deleiveryCargo deactivates.
    /// </summary>
    public int actveDeliveryLot;
    public GameObject getCargoParent, delCargoParent, getCargoUi, delCargoUi;
    public UnityEngine.UI.Text originText, destinationText, typeofCargoText, rewardValueText;

    public int rewardGold;
    public int lvl;
    public GameObject CargoTotalElements;
    public UnityEngine.UI.Text alldestintation;

    /// <summary>
    /// Starts with every pickup point reachable and the destination label blank.
    /// </summary>
    void Start()
    {
        getCargoParent.gameObject.SetActive(true);
        alldestintation.text = string.Empty;  
    }


    /// <summary>
    /// Origins 1 to 4 each set a label; any other number leaves originText unchanged. des still
    /// runs for such a number and falls to the default destination of whichever bucket the roll
    /// lands in.
    /// </summary>
    public void getCargo(int originNum)
    {
        getCargoParent.gameObject.SetActive(false);
        getCargoUi.gameObject.SetActive(true);


        switch (originNum)
        {
            case 1:
                {
                    originText.text = "ﺏﺮﻏ ىﺮﺑﺭﺎﺑ";
                    break;
                }
            case 2:
                {
                    originText.text = "ﻕﺮﺷ ىﺮﺑﺭﺎﺑ";
                    break;
                }
            case 3:
                {
                    originText.text = "ﺭﺪﻨﺑ";
                    break;
                }
            case 4:
                {
                    originText.text = "ﻪﻋﺭﺰﻣ";
                    break;
                }
        }

        des(originNum, originNum);
        type();

    }

    /// <summary>
    /// Hides only the job panel; the destination marker shown by des stays active.
    /// </summary>
    public void accept()
    {
        getCargoUi.gameObject.SetActive(false);
    }
    /// <summary>
    /// Hides the delivery panel, not the job panel shown by getCargo.
    /// </summary>
    public void deny()
    {
        delCargoUi.gameObject.SetActive(false);
    }
    public void des(int originNumtwo, int originNum)
    {
        // The float overload includes both ends, so after rounding roll is an integer from 1 to
        // 100.
        int roll = Mathf.RoundToInt(UnityEngine.Random.Range(1f, 100));
        // Four bands of about a quarter each, every band with a default destination and one origin
        // that is redirected. Example: origin 2 with roll 10 goes to port (lot 2), while origin 1
        // with roll 10 goes east (lot 1). Checked across all four bands, no origin is ever sent to
        // the place it is labelled with.
        if (roll < 25)
        {
            switch (originNum)
            {
                case 2:
                    {
                        delCargoPort.gameObject.SetActive(true);
                        destinationText.text = "ﺭﺪﻨﺑ : ﺪﺼﻘﻣ";
                        alldestintation.text = "ﺭﺪﻨﺑ : ﺪﺼﻘﻣ";
                        actveDeliveryLot = 2;
                        break;
                    }
                default:
                    {
                        delCargoEast.gameObject.SetActive(true);
                        destinationText.text = "ﻕﺮﺷ ىﺮﺑﺭﺎﺑ : ﺪﺼﻘﻣ";
                        alldestintation.text = "ﻕﺮﺷ ىﺮﺑﺭﺎﺑ : ﺪﺼﻘﻣ";
                        actveDeliveryLot = 1;
                        break;
                    }
            }
        }
        else if (25 <= roll && roll < 50)
        {
            switch (originNum)
            {

                case 3:
                    {
                        delCargoFarm.gameObject.SetActive(true);
                        destinationText.text = "ﻪﻋﺭﺰﻣ : ﺪﺼﻘﻣ";
                        alldestintation.text = "ﻪﻋﺭﺰﻣ : ﺪﺼﻘﻣ";
                        actveDeliveryLot = 3;
                        break;
                    }
                default:
                    {
                        delCargoPort.gameObject.SetActive(true);
                        destinationText.text = "ﺭﺪﻨﺑ : ﺪﺼﻘﻣ";
                        alldestintation.text = "ﺭﺪﻨﺑ : ﺪﺼﻘﻣ";
                        actveDeliveryLot = 2;
                        break;
                    }
            }
        }
        else if (50 <= roll && roll < 75)
        {
            switch (originNum)
            {

                case 4:
                    {
                        delCargoWest.gameObject.SetActive(true);
                        destinationText.text = "ﺏﺮﻏ ىﺮﺑﺭﺎﺑ : ﺪﺼﻘﻣ";
                        alldestintation.text = "ﺏﺮﻏ ىﺮﺑﺭﺎﺑ : ﺪﺼﻘﻣ";
                        actveDeliveryLot = 4;
                        break;
                    }
                default:
                    {
                        delCargoFarm.gameObject.SetActive(true);
                        destinationText.text = "ﻪﻋﺭﺰﻣ : ﺪﺼﻘﻣ";
                        alldestintation.text = "ﻪﻋﺭﺰﻣ : ﺪﺼﻘﻣ";
                        actveDeliveryLot = 3;
                        break;
                    }
            }
        }
        else
        {
            switch (originNum)
            {

                case 1:
                    {
                        delCargoFarm.gameObject.SetActive(true);
                        destinationText.text = "ﻪﻋﺭﺰﻣ : ﺪﺼﻘﻣ";
                        alldestintation.text = "ﻪﻋﺭﺰﻣ : ﺪﺼﻘﻣ";
                        actveDeliveryLot = 3;
                        break;
                    }
                default:
                    {
                        delCargoWest.gameObject.SetActive(true);
                        destinationText.text = "ﺏﺮﻏ ىﺮﺑﺭﺎﺑ : ﺪﺼﻘﻣ";
                        alldestintation.text = "ﺏﺮﻏ ىﺮﺑﺭﺎﺑ : ﺪﺼﻘﻣ";
                        actveDeliveryLot = 4;
                        break;
                    }
            }
        }
    }
    public void type()
    {
        // Five bands of 20 on a 1 to 100 roll. For example, roll 65 gives 27000, and roll 80 or
        // above gives 21000. The label, the shown text and rewardGold always change together.
        int roll = Mathf.RoundToInt(UnityEngine.Random.Range(1f, 100));
        if (roll < 20)
        {
            typeofCargoText.text = "ﺞﻧﺮﺑ :ﺭﺎﺑ ﻉﻮﻧ";
            rewardValueText.text = "20000";
            rewardGold = 20000;
        }
        else if (roll < 40)
        {
            typeofCargoText.text = "ﺖﺷﻮﮔ :ﺭﺎﺑ ﻉﻮﻧ";
            rewardValueText.text = "22000";
            rewardGold = 22000;
        }
        else if (roll < 60)
        {
            typeofCargoText.text = "ﻍﺮﻣ :ﺭﺎﺑ ﻉﻮﻧ";
            rewardValueText.text = "25000";
            rewardGold = 25000;
        }
        else if (roll < 80)
        {
            typeofCargoText.text = "ىﺯﺎﺑ ﺏﺎﺒﺳﺍ :ﺭﺎﺑ ﻉﻮﻧ";
            rewardValueText.text = "27000";
            rewardGold = 27000;
        }
        else
        {
            typeofCargoText.text = "ﻪﻧﺎﺧ ﻡﺯﺍﻮﻟ :ﺭﺎﺑ ﻉﻮﻧ";
            rewardValueText.text = "21000";
            rewardGold = 21000;
        }

    }

    /// <summary>
    /// The userValues calls go to this same GameObject, so userValues must be attached here, or
    /// GetComponent returns null and the call throws. The label is cleared even with
    /// actveDeliveryLot 0; then no case runs and nothing else changes.
    /// </summary>
    public void deleiveryCargo()
    {
        alldestintation.text = string.Empty;
        // GetInt returns 0 for a key that was never saved, so the first delivery on a fresh
        // install produces level 1 and money equal to the reward.
        int savedLvl = PlayerPrefs.GetInt("UsrLvl");
        int savedMoney = PlayerPrefs.GetInt("UsrMoney");

        switch (actveDeliveryLot)
        {
            case 1:
                {
                    delCargoEast.gameObject.SetActive(false);
                    getCargoParent.gameObject.SetActive(true);
                    // The level always rises by exactly one per delivery, whatever the reward.
                    // Plain int addition wraps to a negative value if the saved money plus the
                    // reward exceeds int.MaxValue.
                    savedLvl += 1;
                    savedMoney += rewardGold;
                    PlayerPrefs.SetInt("UsrLvl", savedLvl);
                    PlayerPrefs.SetInt("UsrMoney", savedMoney);
                    // These calls follow the SetInt writes, so any of them that read these keys
                    // sees the updated level and money.
                    gameObject.GetComponent<userValues>().showValues();
                    gameObject.GetComponent<userValues>().showValues();
                    gameObject.GetComponent<userValues>().setHp();
                    gameObject.GetComponent<userValues>().setMoney();
                    gameObject.GetComponent<userValues>().setLvl();
                    break;
                }
            case 2:
                {

                    delCargoPort.gameObject.SetActive(false);
                    getCargoParent.gameObject.SetActive(true);
                    savedLvl += 1;
                    savedMoney += rewardGold;
                    PlayerPrefs.SetInt("UsrLvl", savedLvl);
                    PlayerPrefs.SetInt("UsrMoney", savedMoney);
                    gameObject.GetComponent<userValues>().showValues();
                    gameObject.GetComponent<userValues>().showValues();
                    gameObject.GetComponent<userValues>().setHp();
                    gameObject.GetComponent<userValues>().setMoney();
                    gameObject.GetComponent<userValues>().setLvl();
                    break;
                }
            case 3:
                {

                    delCargoFarm.gameObject.SetActive(false);
                    getCargoParent.gameObject.SetActive(true);
                    savedLvl += 1;
                    savedMoney += rewardGold;
                    PlayerPrefs.SetInt("UsrLvl", savedLvl);
                    PlayerPrefs.SetInt("UsrMoney", savedMoney);
                    gameObject.GetComponent<userValues>().showValues();
                    gameObject.GetComponent<userValues>().showValues();
                    gameObject.GetComponent<userValues>().setHp();
                    gameObject.GetComponent<userValues>().setMoney();
                    gameObject.GetComponent<userValues>().setLvl();
                    break;
                }
            case 4:
                {

                    delCargoWest.gameObject.SetActive(false);
                    getCargoParent.gameObject.SetActive(true);
                    savedLvl += 1;
                    savedMoney += rewardGold;
                    PlayerPrefs.SetInt("UsrLvl", savedLvl);
                    PlayerPrefs.SetInt("UsrMoney", savedMoney);
                    gameObject.GetComponent<userValues>().showValues();
                    gameObject.GetComponent<userValues>().showValues();
                    gameObject.GetComponent<userValues>().setHp();
                    gameObject.GetComponent<userValues>().setMoney();
                    gameObject.GetComponent<userValues>().setLvl();
                    break;
                }
        }
    }
}

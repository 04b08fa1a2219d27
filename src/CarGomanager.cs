/*
 * Runs a single-player cargo job loop on Unity UI objects. A pickup trigger calls getCargo with an
 * origin number; it hides the pickup parent, shows the job panel and labels the origin. It then
 * has des pick a random destination and type pick a random cargo label and reward. The destination
 * is kept in actveDeliveryLot and the reward in rewardGold. deleiveryCargo later reads both, hides
 * the matching delivery marker, restores the pickup parent and pays out through the userValues
 * component on the object named DonotDestroyOBj, so a payout needs getCargo to have run first.
 * pause and mainmenu handle the global time scale and the scene change.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class CarGomanager : MonoBehaviour
{
    public GameObject getCargoWest , getCargoPort , getCargoFarm;
    public GameObject  delCargoWest , delCargoPort , delCargoFarm;
    /// <summary>
    /// Set by des to 2, 3 or 4; deleiveryCargo switches on it to pick which delivery marker to
    /// hide. It stays 0 until the first pick.
    /// </summary>
    public int actveDeliveryLot;
    public GameObject  getCargoParent  , delCargoParent , getCargoUi , delCargoUi;
    public UnityEngine.UI.Text originText , destinationText , typeofCargoText , rewardValueText;
     
    /// <summary>
    /// Written by type together with the visible reward text, and passed to giveReward on delivery.
    /// </summary>
    public int  rewardGold;
	public int lvl;
    public GameObject CargoTotalElements;  
	public UnityEngine.UI.Text alldestintation;

	public int lvlin;
	public int moneyin;

	public GameObject pauseMenuUI;
	public bool pauseBool;

    /// <summary>
    /// Starts with every pickup point reachable and no destination shown. pauseBool starts false,
    /// so the first pause() call freezes the game.
    /// </summary>
    void Start(){
        getCargoParent.gameObject.SetActive(true);
		alldestintation.text = string.Empty;
		pauseBool = false;
    }


    /// <summary>
    /// Origins 1, 3 and 4 get a label; any other value leaves originText showing whatever it held
    /// before. The destination and cargo are rolled afresh on every call, overwriting the previous
    /// job.
    /// </summary>
    public void getCargo(int originNum){
        getCargoParent.gameObject.SetActive(false);
        getCargoUi.gameObject.SetActive(true);


        switch(originNum){
        case 1 : {
            originText.text = "ﺏﺮﻏ ىﺮﺑﺭﺎﺑ";
            break;
        }
       
        case 3:{
            originText.text = "ﯽﻤﯿﺷﻭﺮﺘﭘ";
            break;
        }
        case 4:{
            originText.text = "ﻪﻋﺭﺰﻣ";
            break;
        }
        }
        
        des(originNum,originNum);
        type();
        
    }

    public void accept(){
        getCargoUi.gameObject.SetActive(false);
    }
    public void deny(){
        delCargoUi.gameObject.SetActive(false);
    }
    public void des(int originNumtwo, int originNum){
        // Random.Range with float bounds can return anything from 1 to 100 inclusive, and rounding
        // turns that into an integer from 1 to 100.
        int roll = Mathf.RoundToInt(UnityEngine.Random.Range(1f,100));
        // Each bucket has a default destination plus one origin that is sent elsewhere. Example:
        // origin 3 with roll 30 goes to the farm (lot 3), while origin 1 with roll 30 goes to lot
        // 2. With this layout, for origins 1, 3 and 4 the destination label never matches the
        // origin label.
        if(roll < 50){
            switch(originNum){
                
                case 3 : {
                    delCargoFarm.gameObject.SetActive(true);
                    destinationText.text = "ﻪﻋﺭﺰﻣ : ﺪﺼﻘﻣ";
                    alldestintation.text = "ﻪﻋﺭﺰﻣ : ﺪﺼﻘﻣ";
                    actveDeliveryLot = 3;
					break;
				}
				default :{ 
                    delCargoPort.gameObject.SetActive(true);
                    destinationText.text = "ﯽﻤﯿﺷﻭﺮﺘﭘ : ﺪﺼﻘﻣ";
                    alldestintation.text = "ﯽﻤﯿﺷﻭﺮﺘﭘ : ﺪﺼﻘﻣ";
                    actveDeliveryLot = 2;
					break;
				}
            }
        }
        else if(50 <= roll && roll < 75){
            switch(originNum){

                case 4 : {
                    delCargoWest.gameObject.SetActive(true);
                    destinationText.text = "ﺏﺮﻏ ىﺮﺑﺭﺎﺑ : ﺪﺼﻘﻣ";
                    alldestintation.text = "ﺏﺮﻏ ىﺮﺑﺭﺎﺑ : ﺪﺼﻘﻣ";
                    actveDeliveryLot = 4;
					break;
				}
				default : {
                    delCargoFarm.gameObject.SetActive(true);
                    destinationText.text = "ﻪﻋﺭﺰﻣ : ﺪﺼﻘﻣ";
                    alldestintation.text = "ﻪﻋﺭﺰﻣ : ﺪﺼﻘﻣ";
                    actveDeliveryLot = 3;
					break;
				}
            }
        }
        else{
            switch(originNum){

                case 1 : {
                    delCargoFarm.gameObject.SetActive(true);
                    destinationText.text = "ﻪﻋﺭﺰﻣ : ﺪﺼﻘﻣ";
                    alldestintation.text = "ﻪﻋﺭﺰﻣ : ﺪﺼﻘﻣ";
                    actveDeliveryLot = 3;
					break;
				}
				default : {
                    delCargoWest.gameObject.SetActive(true);
                    destinationText.text = "ﺏﺮﻏ ىﺮﺑﺭﺎﺑ : ﺪﺼﻘﻣ";
                    alldestintation.text = "ﺏﺮﻏ ىﺮﺑﺭﺎﺑ : ﺪﺼﻘﻣ";
                    actveDeliveryLot = 4;
					break;
				}
            }
        }
    }
    public void type(){
        // Same 1 to 100 roll as in des, split into five bands of 20. For example, roll 45 falls in
        // the third band, giving 25000, and roll 80 or more gives 21000. The text and rewardGold
        // are always set to the same figure.
        int roll = Mathf.RoundToInt(UnityEngine.Random.Range(1f,100));
        if(roll<20){
            typeofCargoText.text = "ﺞﻧﺮﺑ :ﺭﺎﺑ ﻉﻮﻧ";
            rewardGold = 20000;
            rewardValueText.text = "20000";
        }
        else if(roll<40){
            typeofCargoText.text = "ﺖﺷﻮﮔ :ﺭﺎﺑ ﻉﻮﻧ";
            rewardGold = 22000;
            rewardValueText.text = "22000";
        }
        else if(roll<60){
            typeofCargoText.text = "ﻍﺮﻣ :ﺭﺎﺑ ﻉﻮﻧ";
            rewardGold = 25000;
            rewardValueText.text = "25000";
        }
        else if(roll<80){
            typeofCargoText.text = "ىﺯﺎﺑ ﺏﺎﺒﺳﺍ :ﺭﺎﺑ ﻉﻮﻧ";
            rewardGold = 27000;
            rewardValueText.text = "27000";
        }
        else{
            typeofCargoText.text = "ﻪﻧﺎﺧ ﻡﺯﺍﻮﻟ :ﺭﺎﺑ ﻉﻮﻧ";
            rewardGold = 21000;
            rewardValueText.text = "21000";
        }
		
    }

    /// <summary>
    /// The label is cleared before the switch, so it is emptied even when actveDeliveryLot matches
    /// no case. Each case hides its delivery marker, shows the pickup parent again and pays
    /// rewardGold and one level.
    /// </summary>
    public void deleiveryCargo(){
		alldestintation.text = string.Empty;
        Debug.Log("deliverycargo Called");
        switch(actveDeliveryLot){
            case 1 : 
			{
                Debug.Log("case 1");
                getCargoParent.gameObject.SetActive(true);
                // GameObject.Find returns null when no active object has this name, and the
                // chained call then throws, so the object must exist in the loaded scene.
                GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().giveReward(rewardGold);
                GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().lvlUp();
                break;
		  }
		  case 2 : {
                Debug.Log("case 2");
                delCargoPort.gameObject.SetActive(false);
                getCargoParent.gameObject.SetActive(true);
                GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().giveReward(rewardGold);
                GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().lvlUp();
                break;            
		}
            case 3 : {
            {
                Debug.Log("case 3");
                delCargoFarm.gameObject.SetActive(false);
                getCargoParent.gameObject.SetActive(true);
                GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().giveReward(rewardGold);
                GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().lvlUp();
                break;
            }
            }
            case 4 : 
			{
                Debug.Log("case 4");
                delCargoWest.gameObject.SetActive(false);
                getCargoParent.gameObject.SetActive(true);
                GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().giveReward(rewardGold);
                GameObject.Find("DonotDestroyOBj").gameObject.GetComponent<userValues>().lvlUp();
                break;
			}
        }
    }



	/// <summary>
	/// Time.timeScale is global, so a value of 0 stops time-scaled movement and physics for every
	/// script until the second call sets it back to 1.
	/// </summary>
	public void pause()
	{
		pauseBool = !pauseBool;

		if (pauseBool)
		{
			Time.timeScale = 0;
			pauseMenuUI.gameObject.SetActive(true);
		}
		else
		{
			Time.timeScale = 1;
			pauseMenuUI.gameObject.SetActive(false);
		}
	}

	public void mainmenu()
	{
		// Loads the scene by name, which only works if that scene is included in the build
		// settings.
		Application.LoadLevel("ForgeQuickStartMenu");
	}

}

/*
 * Runs a vehicle-selection screen that shows one entry of gun at a time, keeps the chosen index in
 * PlayerPrefs under "VehicleSelection", and shows an unlock price while that vehicle's
 * "VehicleSel1" to "VehicleSel5" flag is 0. press_left and press_right step the private val
 * between 0 and 4 and switch off the arrow at either end, while gun_select jumps straight to an
 * index. unlock reads the stored index back, takes the price from "TotalCoins" and sets the flag
 * to 1. VehicleSelSelect copies the index into the static counter. If the vehicle may be used, it
 * hides the screen, tries an ad and loads scene 2 a second later; otherwise it flashes coin_bar
 * for three seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class vehicle_selection : MonoBehaviour 
{
	/// <summary>
	/// One object per vehicle, indexed by the selection index. press_left can raise that index to 4
	/// and then reads gun[4], so the array needs at least five entries.
	/// </summary>
	public GameObject[] gun;
	public GameObject left;
	public GameObject right;
	public GameObject Unlock;
	/// <summary>
	/// Set only in VehicleSelSelect from the stored selection. Being public static, it keeps its
	/// value when the scene changes and can be read through the class name.
	/// </summary>
	public static int counter=0;
	public GameObject videoPannel;
	public GameObject loading;
	public GameObject coin_bar;

	/// <summary>
	/// Current index for the arrow buttons, 0 to 4. gun_select does not change it, because its
	/// parameter has the same name, and unlock reloads it from PlayerPrefs.
	/// </summary>
	int val;
	/// <summary>
	/// Price shown in the coin_value text for the current vehicle. unlock does not read it and
	/// compares the balance against its own literal prices.
	/// </summary>
	int i_coin_val;
	float speed = 40f;

	/// <summary>
	/// Each time the scene starts, the selection goes back to vehicle 0. PlayerPrefs.GetInt returns
	/// 0 for a missing key, so on a first run vehicle 0 shows as locked with a price of 5000.
	/// </summary>
	void Start()
	{
		GameObject.Find("coin_value").GetComponent<Text>().enabled=false;
	
		val = 0;
		
		// Sets up the AdMob plugin with values from mainUI and preloads an interstitial, so
		// showAdd may find one ready later.
		admob.Admob.Instance().initAdmob(mainUI.banner, mainUI.inter);
		admob.Admob.Instance().loadInterstitial();
		
		// Stores index 0 so that unlock and VehicleSelSelect act on vehicle 0 until the player
		// picks another.
		PlayerPrefs.SetInt("VehicleSelection",0);
		Unlock.SetActive(false);
		
		// Only entry 0 is switched on here; the other entries keep whatever active state the scene
		// gives them.
		gun[0].SetActive(true);
		
		if(PlayerPrefs.GetInt("VehicleSel1")==0)
		{
			i_coin_val=5000;
			
			Unlock.SetActive(true);
			GameObject.Find("coin_value").GetComponent<Text>().enabled=true;
			GameObject.Find("coin_value").GetComponent<Text>().text=i_coin_val.ToString();
		}
		else
		{
			GameObject.Find("coin_value").GetComponent<Text>().enabled=false;
			Unlock.SetActive(false);
		}
		
	}

	void Update()
	{
	
	}
	
	/// <summary>
	/// Index n maps to flag key "VehicleSel" plus n+1 and to a price of 5000, 10000, 20000, 30000
	/// or 50000. For example, gun_select(2) shows 20000 when "VehicleSel3" is 0. An index above 4
	/// still changes the model but leaves the price display as it was.
	/// </summary>
	public void gun_select(int val)
	{
		PlayerPrefs.SetInt("VehicleSelection",val);
		
		// Hiding every entry first and then showing one leaves exactly one vehicle visible.
		for(int gun_cnt=0;gun_cnt<gun.Length;gun_cnt++)
		{
			gun[gun_cnt].SetActive(false);
		}
		gun[val].SetActive(true);
		
		if(val==0)
		{
			i_coin_val=5000;
			
			if(PlayerPrefs.GetInt("VehicleSel1")==0)
			{
				Unlock.SetActive(true);
				GameObject.Find("coin_value").GetComponent<Text>().enabled=true;
				GameObject.Find("coin_value").GetComponent<Text>().text=i_coin_val.ToString();
			}
			else
			{
				GameObject.Find("coin_value").GetComponent<Text>().enabled=false;
				Unlock.SetActive(false);
			}
		}
		else if(val==1)
		{
			i_coin_val=10000;
			
			if(PlayerPrefs.GetInt("VehicleSel2")==0)
			{
				Unlock.SetActive(true);
				GameObject.Find("coin_value").GetComponent<Text>().enabled=true;
				GameObject.Find("coin_value").GetComponent<Text>().text=i_coin_val.ToString();
			}
			else
			{
				GameObject.Find("coin_value").GetComponent<Text>().enabled=false;
				Unlock.SetActive(false);
			}
		}
		else if(val==2)
		{
			i_coin_val=20000;
			
			if(PlayerPrefs.GetInt("VehicleSel3")==0)
			{
				Unlock.SetActive(true);
				GameObject.Find("coin_value").GetComponent<Text>().enabled=true;
				GameObject.Find("coin_value").GetComponent<Text>().text=i_coin_val.ToString();
			}
			else
			{
				GameObject.Find("coin_value").GetComponent<Text>().enabled=false;
				Unlock.SetActive(false);
			}
		}
		else if(val==3)
		{
			i_coin_val=30000;
			
			if(PlayerPrefs.GetInt("VehicleSel4")==0)
			{
				Unlock.SetActive(true);
				GameObject.Find("coin_value").GetComponent<Text>().enabled=true;
				GameObject.Find("coin_value").GetComponent<Text>().text=i_coin_val.ToString();
			}
			else
			{
				GameObject.Find("coin_value").GetComponent<Text>().enabled=false;
				Unlock.SetActive(false);
			}
		}
		else if(val==4)
		{
			i_coin_val=50000;
			
			if(PlayerPrefs.GetInt("VehicleSel5")==0)
			{
				Unlock.SetActive(true);
				GameObject.Find("coin_value").GetComponent<Text>().enabled=true;
				GameObject.Find("coin_value").GetComponent<Text>().text=i_coin_val.ToString();
			}
			else
			{
				GameObject.Find("coin_value").GetComponent<Text>().enabled=false;
				Unlock.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Moves the index up, even though the method is named left, and stops at 4. For example, from
	/// 3 it goes to 4, shows the 50000 price if "VehicleSel5" is 0, and disables the left button.
	/// </summary>
	public void press_left()
	{
		if(val<4)
		{
			val ++;
		}
		PlayerPrefs.SetInt("VehicleSelection",val);
		
		for(int gun_cnt=0;gun_cnt<gun.Length;gun_cnt++)
		{
			gun[gun_cnt].SetActive(false);
		}
		gun[val].SetActive(true);
		
		if(val==0)
		{
			i_coin_val=5000;
			
			if(PlayerPrefs.GetInt("VehicleSel1")==0)
			{
				Unlock.SetActive(true);
				GameObject.Find("coin_value").GetComponent<Text>().enabled=true;
				GameObject.Find("coin_value").GetComponent<Text>().text=i_coin_val.ToString();
			}
			else
			{
				GameObject.Find("coin_value").GetComponent<Text>().enabled=false;
				Unlock.SetActive(false);
			}
		}
		else if(val==1)
		{
			i_coin_val=10000;
			
			if(PlayerPrefs.GetInt("VehicleSel2")==0)
			{
				Unlock.SetActive(true);
				GameObject.Find("coin_value").GetComponent<Text>().enabled=true;
				GameObject.Find("coin_value").GetComponent<Text>().text=i_coin_val.ToString();
			}
			else
			{
				GameObject.Find("coin_value").GetComponent<Text>().enabled=false;
				Unlock.SetActive(false);
			}
		}
		else if(val==2)
		{
			i_coin_val=20000;
			
			if(PlayerPrefs.GetInt("VehicleSel3")==0)
			{
				Unlock.SetActive(true);
				GameObject.Find("coin_value").GetComponent<Text>().enabled=true;
				GameObject.Find("coin_value").GetComponent<Text>().text=i_coin_val.ToString();
			}
			else
			{
				GameObject.Find("coin_value").GetComponent<Text>().enabled=false;
				Unlock.SetActive(false);
			}
		}
		else if(val==3)
		{
			i_coin_val=30000;
			
			if(PlayerPrefs.GetInt("VehicleSel4")==0)
			{
				Unlock.SetActive(true);
				GameObject.Find("coin_value").GetComponent<Text>().enabled=true;
				GameObject.Find("coin_value").GetComponent<Text>().text=i_coin_val.ToString();
			}
			else
			{
				GameObject.Find("coin_value").GetComponent<Text>().enabled=false;
				Unlock.SetActive(false);
			}
		}
		else if(val==4)
		{
			i_coin_val=50000;
			
			if(PlayerPrefs.GetInt("VehicleSel5")==0)
			{
				Unlock.SetActive(true);
				GameObject.Find("coin_value").GetComponent<Text>().enabled=true;
				GameObject.Find("coin_value").GetComponent<Text>().text=i_coin_val.ToString();
			}
			else
			{
				GameObject.Find("coin_value").GetComponent<Text>().enabled=false;
				Unlock.SetActive(false);
			}
		}
		
		// Once the index is past 0, the right button can step back down again.
		if(val>0)
			right.GetComponent<Button>().interactable = true;
		
		if(val>=4)
			left.GetComponent<Button>().interactable = false;
	}
	
	/// <summary>
	/// Moves the index down and stops at 0. From 1 it goes to 0 and disables the right button, and
	/// from 4 it goes to 3 and enables the left button again.
	/// </summary>
	public void press_right()
	{
		if(val>0)
		{
			val --;
		}
		PlayerPrefs.SetInt("VehicleSelection",val);
		
		for(int gun_cnt=0;gun_cnt<gun.Length;gun_cnt++)
		{
			gun[gun_cnt].SetActive(false);
		}
		gun[val].SetActive(true);
		
		if(val==0)
		{
			i_coin_val=5000;
			
			if(PlayerPrefs.GetInt("VehicleSel1")==0)
			{
				Unlock.SetActive(true);
				GameObject.Find("coin_value").GetComponent<Text>().enabled=true;
				GameObject.Find("coin_value").GetComponent<Text>().text=i_coin_val.ToString();
			}
			else
			{
				GameObject.Find("coin_value").GetComponent<Text>().enabled=false;
				Unlock.SetActive(false);
			}
		}
		else if(val==1)
		{
			i_coin_val=10000;
			
			if(PlayerPrefs.GetInt("VehicleSel2")==0)
			{
				Unlock.SetActive(true);
				GameObject.Find("coin_value").GetComponent<Text>().enabled=true;
				GameObject.Find("coin_value").GetComponent<Text>().text=i_coin_val.ToString();
			}
			else
			{
				GameObject.Find("coin_value").GetComponent<Text>().enabled=false;
				Unlock.SetActive(false);
			}
		}
		else if(val==2)
		{
			i_coin_val=20000;
			
			if(PlayerPrefs.GetInt("VehicleSel3")==0)
			{
				Unlock.SetActive(true);
				GameObject.Find("coin_value").GetComponent<Text>().enabled=true;
				GameObject.Find("coin_value").GetComponent<Text>().text=i_coin_val.ToString();
			}
			else
			{
				GameObject.Find("coin_value").GetComponent<Text>().enabled=false;
				Unlock.SetActive(false);
			}
		}
		else if(val==3)
		{
			i_coin_val=30000;
			
			if(PlayerPrefs.GetInt("VehicleSel4")==0)
			{
				Unlock.SetActive(true);
				GameObject.Find("coin_value").GetComponent<Text>().enabled=true;
				GameObject.Find("coin_value").GetComponent<Text>().text=i_coin_val.ToString();
			}
			else
			{
				GameObject.Find("coin_value").GetComponent<Text>().enabled=false;
				Unlock.SetActive(false);
			}
		}
		else if(val==4)
		{
			i_coin_val=50000;
			
			if(PlayerPrefs.GetInt("VehicleSel5")==0)
			{
				Unlock.SetActive(true);
				GameObject.Find("coin_value").GetComponent<Text>().enabled=true;
				GameObject.Find("coin_value").GetComponent<Text>().text=i_coin_val.ToString();
			}
			else
			{
				GameObject.Find("coin_value").GetComponent<Text>().enabled=false;
				Unlock.SetActive(false);
			}
		}
		
		if(val<4)
			left.GetComponent<Button>().interactable = true;
		
		if(val==0)
			right.GetComponent<Button>().interactable = false;
	}
	
	/// <summary>
	/// Acts on the stored index rather than val, so a gun_select call is honoured here. Index 0
	/// goes on to the ad without looking at "VehicleSel1"; indexes 1 to 4 need their flag to be
	/// nonzero first.
	/// </summary>
	public void VehicleSelSelect()
	{
		counter=PlayerPrefs.GetInt("VehicleSelection");
		
		if(counter==0)
		{
			GameObject.Find("Canvas").GetComponent<Canvas>().enabled=true;
			loading.SetActive(true);
			// The 0.1 s delay lets the loading object be shown before showAdd disables the
			// selection canvas.
			Invoke("showAdd",0.1f);
		}
		else if(counter==1)
		{
			if(PlayerPrefs.GetInt("VehicleSel2")==0)
			{
				coin_bar.SetActive(true);
				Invoke("remove_coinBar",3f);
			}
			else
			{
				GameObject.Find("Canvas").GetComponent<Canvas>().enabled=true;
				loading.SetActive(true);
				Invoke("showAdd",0.1f);
			}
		}
		else if(counter==2)
		{
			if(PlayerPrefs.GetInt("VehicleSel3")==0)
			{
				coin_bar.SetActive(true);
				Invoke("remove_coinBar",3f);
			}
			else
			{
				GameObject.Find("Canvas").GetComponent<Canvas>().enabled=true;
				loading.SetActive(true);
				Invoke("showAdd",0.1f);
			}
		}
		else if(counter==3)
		{
			if(PlayerPrefs.GetInt("VehicleSel4")==0)
			{
				coin_bar.SetActive(true);
				Invoke("remove_coinBar",3f);
			}
			else
			{
				GameObject.Find("Canvas").GetComponent<Canvas>().enabled=true;
				loading.SetActive(true);
				Invoke("showAdd",0.1f);
			}
		}
		else if(counter==4)
		{
			if(PlayerPrefs.GetInt("VehicleSel5")==0)
			{
				coin_bar.SetActive(true);
				Invoke("remove_coinBar",3f);
			}
			else
			{
				GameObject.Find("Canvas").GetComponent<Canvas>().enabled=true;
				loading.SetActive(true);
				Invoke("showAdd",0.1f);
			}
		}
	}
	
	/// <summary>
	/// Tries the Unity Ads "video" placement first and then an AdMob interstitial. If neither is
	/// ready, no ad is shown. The scene change is scheduled either way.
	/// </summary>
	void showAdd()
	{
		GameObject.Find("VehicleSelection").GetComponent<Canvas>().enabled=false;
		
		if (Advertisement.IsReady())
		{
			Advertisement.Show("video");
		}
		else if(admob.Admob.Instance().isInterstitialReady()) 
		{
	    	admob.Admob.Instance().showInterstitial();
	    }
	    
	    // loadNext runs one second later whether or not an ad opened.
	    Invoke("loadNext",1);
	}
	
	void loadNext()
	{
		// Loads the scene at build index 2.
		Application.LoadLevel(2);
	}
	
	/// <summary>
	/// Reads the index from PlayerPrefs, so it buys whatever vehicle was last stored by gun_select,
	/// an arrow press or Start. On success it sets the flag, hides the price and the Unlock object,
	/// and writes the new balance both to Coin_text and to "TotalCoins".
	/// </summary>
	public void unlock()
	{
		print(counter);
		
		val = PlayerPrefs.GetInt("VehicleSelection");
		int temp_coins=PlayerPrefs.GetInt("TotalCoins");
		int coins_left;
		
		if(val==0)
		{
			if(temp_coins>=5000)
			{
				PlayerPrefs.SetInt("VehicleSel1",1);
				GameObject.Find("coin_value").GetComponent<Text>().enabled=false;
				// This runs only after the balance check, so TotalCoins never goes below zero
				// here. For example, 12000 coins minus 5000 leaves 7000.
				coins_left=temp_coins-5000;
				GameObject.Find("Coin_text").GetComponent<Text>().text=coins_left.ToString();
				PlayerPrefs.SetInt("TotalCoins",coins_left);
				Unlock.SetActive(false);
			}
			else
			{
				coin_bar.SetActive(true);
				Invoke("remove_coinBar",3f);
			}
		}
		else if(val==1)
		{
			// For example, with 8000 coins, 8000 < 10000, so nothing is bought and coin_bar shows
			// for three seconds.
			if(temp_coins>=10000)
			{
				PlayerPrefs.SetInt("VehicleSel2",1);
				GameObject.Find("coin_value").GetComponent<Text>().enabled=false;
				coins_left=temp_coins-10000;
				GameObject.Find("Coin_text").GetComponent<Text>().text=coins_left.ToString();
				PlayerPrefs.SetInt("TotalCoins",coins_left);
				Unlock.SetActive(false);
			}
			else
			{
				coin_bar.SetActive(true);
				Invoke("remove_coinBar",3f);
			}
		}
		else if(val==2)
		{
			if(temp_coins>=20000)
			{
				PlayerPrefs.SetInt("VehicleSel3",1);
				GameObject.Find("coin_value").GetComponent<Text>().enabled=false;
				coins_left=temp_coins-20000;
				GameObject.Find("Coin_text").GetComponent<Text>().text=coins_left.ToString();
				PlayerPrefs.SetInt("TotalCoins",coins_left);
				Unlock.SetActive(false);
			}
			else
			{
				coin_bar.SetActive(true);
				Invoke("remove_coinBar",3f);
			}
		}
		else if(val==3)
		{
			if(temp_coins>=30000)
			{
				PlayerPrefs.SetInt("VehicleSel4",1);
				GameObject.Find("coin_value").GetComponent<Text>().enabled=false;
				coins_left=temp_coins-30000;
				GameObject.Find("Coin_text").GetComponent<Text>().text=coins_left.ToString();
				PlayerPrefs.SetInt("TotalCoins",coins_left);
				Unlock.SetActive(false);
			}
			else
			{
				coin_bar.SetActive(true);
				Invoke("remove_coinBar",3f);
			}
		}
		else if(val==4)
		{
			if(temp_coins>=50000)
			{
				PlayerPrefs.SetInt("VehicleSel5",1);
				GameObject.Find("coin_value").GetComponent<Text>().enabled=false;
				coins_left=temp_coins-50000;
				GameObject.Find("Coin_text").GetComponent<Text>().text=coins_left.ToString();
				PlayerPrefs.SetInt("TotalCoins",coins_left);
				Unlock.SetActive(false);
			}
			else
			{
				coin_bar.SetActive(true);
				Invoke("remove_coinBar",3f);
			}
		}
		
	}
	
	/// <summary>
	/// Reached only by Invoke through its name as a string, so renaming this method would stop the
	/// bar from hiding without any compile error.
	/// </summary>
	void remove_coinBar()
	{
		coin_bar.SetActive(false);
	}
	
	/// <summary>
	/// Hides videoPannel; no code in this class shows it.
	/// </summary>
	public void no()
	{
		videoPannel.SetActive(false);
	}

}

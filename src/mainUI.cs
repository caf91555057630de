/*
 * Runs the main menu. Start sets up ads, first-run coin data and the sound state. If isNotShowAdd
 * is set, it opens level selection at once; otherwise it shows the loading panel, an interstitial
 * after 1 second and the menu after 6. Button handlers move between the menu, mode selection,
 * level selection and shop by toggling objects or canvases. The Sound preference, soundVal and the
 * bg_music volume hold the sound state together, and clickSound reads the preference. The static
 * banner and inter carry the ad unit IDs to the other scenes.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
public class mainUI : MonoBehaviour {
	/// <summary>
	/// level_selection and playUI read these ad unit IDs; they stay null until Start runs.
	/// </summary>
	public static string banner=null,inter;
	public GameObject mainMenu;
	public GameObject levelSelection;
	public GameObject loading;
	public GameObject quitPannel;
	public GameObject soundOn,soundOff;
	public GameObject videoAddPanel;
	public GameObject modeSelection;

	public GameObject coin_bar;
	string body = "Download and The most thrilling 3D game with realistic effect. It contains Beautiful  HD environment with Easy and smooth controls of differnet kind of gun and shoot the enemy https://play.google.com/store/apps/details?id=com.example.fps.gun.shoot.helicopter";

	/// <summary>
	/// When this is true as the scene loads, Start skips the intro and opens level selection, then
	/// clears it so the skip happens once.
	/// </summary>
	public static bool isNotShowAdd;
	int soundVal;
	/// <summary>
	/// Static fields survive scene loads, so this is false only on the first load in a process, and
	/// that load forces sound on.
	/// </summary>
	public static bool is_music;
	// Use this for initialization
	void Start () {
		modeSelection.SetActive(false);
		coin_bar.SetActive(false);
		GameObject.Find("bg_music").GetComponent<AudioSource>().volume = 1f;

		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");

		banner = "YOUR_ADMOB_BANNER_UNIT_ID";
		inter = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";

		admob.Admob.Instance().initAdmob(banner,inter);
		admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner,admob.AdPosition.BOTTOM_LEFT, 0, "defaultBanner");

		admob.Admob.Instance().loadInterstitial();

		// Keeps the device screen from dimming while the game runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;


		// An unset StartCoin reads as 0, so TotalCoins is zeroed only while StartCoin is still
		// unset.
		if(PlayerPrefs.GetInt("StartCoin")==0)
		{
			PlayerPrefs.SetInt("StartCoin",1);
			PlayerPrefs.SetInt("TotalCoins",0);
		}
		soundVal=0;
		soundOn.SetActive(true);
		soundOff.SetActive(false);
		quitPannel.SetActive(false);
		// playUI.pause sets timeScale to 0 and its menu method does not reset it, so it is set
		// back here to let the Invoke delays run.
		Time.timeScale = 1;
		mainMenu.SetActive(false);
		if(isNotShowAdd)
		{
			admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner,admob.AdPosition.TOP_CENTER, 0, "defaultBanner");
			coin_bar.SetActive(true);
			GameObject.Find("Coin_text").GetComponent<Text>().text=PlayerPrefs.GetInt("TotalCoins").ToString();
			isNotShowAdd = false;
			levelSelection.SetActive(true);
			loading.SetActive(false);
			// Refreshes the button locks from saved progress, the same way select_mode does.
			GameObject.Find("GameObject").GetComponent<level_selection>().setBtn();
		}
		else
		{
			Invoke("showAdd",1f);
			loading.SetActive(true);
			levelSelection.SetActive(false);
			// The loading panel stays up for 6 seconds, and showAdd fires at 1 second so an
			// interstitial can appear over it.
			Invoke("showMenu",6f);
		}

		// The first load in the process always turns sound on and saves Sound = 1; later loads
		// restore the saved choice.
		if(!is_music)
		{
			is_music = true;
			GameObject.Find("bg_music").GetComponent<AudioSource>().volume = 1f;
			PlayerPrefs.SetInt("Sound",1);
		}
		else
		{
			if(PlayerPrefs.GetInt("Sound")==0)
			{
				GameObject.Find("bg_music").GetComponent<AudioSource>().volume = 0f;
				soundOff.SetActive(true);
				soundOn.SetActive(false);
				// soundVal is 1 when muted and 0 when on, and sound_on toggles on this value.
				soundVal=1;
			}
			else
			{
				GameObject.Find("bg_music").GetComponent<AudioSource>().volume = 1f;
				soundOff.SetActive(false);
				soundOn.SetActive(true);
				soundVal=0;
			}
		}
		
	}
	void showAdd()
	{
		if(admob.Admob.Instance().isInterstitialReady())
		{
			admob.Admob.Instance().showInterstitial();
		}
	}
	void showMenu()
	{
		admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner,admob.AdPosition.TOP_CENTER, 0, "defaultBanner");
		loading.SetActive(false);
		mainMenu.SetActive(true);

		coin_bar.SetActive(true);
		GameObject.Find("Coin_text").GetComponent<Text>().text=PlayerPrefs.GetInt("TotalCoins").ToString();
	}
	// Update is called once per frame
	void Update () {
	
	}
	public void Play()
	{
		clickSound();
		mainMenu.SetActive(false);
		modeSelection.SetActive(true);
	}
	public void rate_us()
	{
		clickSound();
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.fps.gun.shoot.helicopter");
	}
	public void more_games()
	{
		clickSound();
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Developer&hl=en");
	}
	public void share()
	{
		clickSound();

		// Builds an Android ACTION_SEND text intent carrying body and starts it through a chooser
		// from Unity's current activity; these calls need the Android player.
		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject>("setType", "text/plain");
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);
		
		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		
		AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Share Via");
		currentActivity.Call ("startActivity", jChooser);

	}
	public void sound_on()
	{
		// The click plays according to the setting before the toggle.
		clickSound();
		// This toggles rather than sets: soundVal 0 mutes and saves Sound 0, and any other value
		// unmutes and saves Sound 1.
		if(soundVal==0)
		{
			PlayerPrefs.SetInt("Sound",0);
			soundVal=1;
			soundOff.SetActive(true);
			soundOn.SetActive(false);
			GameObject.Find("bg_music").GetComponent<AudioSource>().volume = 0f;
		}
		else
		{
			PlayerPrefs.SetInt("Sound",1);
			soundVal=0;
			soundOff.SetActive(false);
			soundOn.SetActive(true);
			GameObject.Find("bg_music").GetComponent<AudioSource>().volume = 1f;
		}
	}
	public void shop()
	{
		// Switches by enabling Canvas components rather than deactivating objects, so
		// GameObject.Find can still locate both objects by name.
		GameObject.Find("Canvas").GetComponent<Canvas>().enabled=false;
		GameObject.Find("VehicleSelection").GetComponent<Canvas>().enabled = true;
	}
	public void backFromShop()
	{
		GameObject.Find("Canvas").GetComponent<Canvas>().enabled = true;
		GameObject.Find("VehicleSelection").GetComponent<Canvas>().enabled = false;
	}
	public void select_mode(int n)
	{
		// n becomes SelectMode; level_selection.setBtn and loadNext treat 1 and 2 as the known
		// modes.
		PlayerPrefs.SetInt("SelectMode",n);
		levelSelection.SetActive(true);
		modeSelection.SetActive(false);
		GameObject.Find("GameObject").GetComponent<level_selection>().setBtn();
	}
	public void backFromLevlSel()
	{
		clickSound();
		levelSelection.SetActive(false);
		loading.SetActive(false);
		modeSelection.SetActive(true);
	}
	public void backFromModSel()
	{
		clickSound();
		levelSelection.SetActive(false);
		loading.SetActive(false);
		modeSelection.SetActive(false);
		mainMenu.SetActive(true);
	}
	public void backFromVehicleSel()
	{
		clickSound();
		levelSelection.SetActive(true);
		GameObject.Find("VehicleSelection").GetComponent<Canvas>().enabled = false;

	}
	public void VehicleSelSelect()
	{
		loading.SetActive(true);
		// Like the other delays, this counts scaled time; loadNext then loads scene 1.
		Invoke("loadNext",5f);
	}
	void loadNext()
	{
		Application.LoadLevel(1);
	}
	public void quit()
	{
		clickSound();
		quitPannel.SetActive(true);
	}
	public void yes()
	{
		clickSound();
		Application.Quit();
	}
	public void no()
	{
		clickSound();
		quitPannel.SetActive(false);
	}
	void clickSound()
	{
		if(PlayerPrefs.GetInt("Sound")==1)
		{
			GameObject.Find("click").GetComponent<AudioSource>().Play();
		}
	}
}

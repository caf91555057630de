/*
 * Controls the in-game overlay. Awake shows the instructions, and press_ok hides them, enables the
 * minimap and sets isTime. pause shows at most one ad, disables the map and freezes time, and
 * resume undoes that. When another script sets the static is_cpmp_level, Update clears it and
 * loads scene 4 three seconds later.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class playUI : MonoBehaviour {

	public GameObject pauseUI;
	public GameObject InstructionPannel;
	public GameObject kgf_map;
	int val;
	public static bool is_cpmp_level;
	public static bool isTime=false;
	// Use this for initialization
	
	void Awake()
	{
		InstructionPannel.SetActive(true);
	
	}
	void Start () {
		// The map stays off until press_ok enables it.
		kgf_map.GetComponent<KGFMapSystem>().enabled = false;

		admob.Admob.Instance().initAdmob(mainUI.banner,mainUI.inter);
		admob.Admob.Instance().loadInterstitial();
		admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner,admob.AdPosition.TOP_CENTER, 0, "defaultBanner");

		isTime = false;
		pauseUI.SetActive(false);
		Time.timeScale = 1;
	
}

	// Update is called once per frame
	void Update () {
	
		// The flag is cleared before complete is scheduled, so each time it is set produces only
		// one scheduled call.
		if(is_cpmp_level)
		{
			is_cpmp_level = false;
			Invoke ("complete",3f);
		}
	}
	public void pause()
	{


		if(Advertisement.IsReady())
		{
			Advertisement.Show("video");
		}
		else
		{
			if(admob.Admob.Instance().isInterstitialReady())
			{
				admob.Admob.Instance().showInterstitial();
			}
		}


		kgf_map.GetComponent<KGFMapSystem>().enabled = false;
		// timeScale 0 also halts scaled-time Invoke delays, including a pending complete, until
		// resume sets it back to 1.
		Time.timeScale = 0;
		pauseUI.SetActive(true);
	}
	public void resume()
	{
		Time.timeScale = 1;
		pauseUI.SetActive(false);
		kgf_map.GetComponent<KGFMapSystem>().enabled = true;
	}
	public void complete()
	{
		Application.LoadLevel(4);
	}
	public void menu()
	{
		Application.LoadLevel(1);
	}
	public void restart()
	{
		if(PlayerPrefs.GetInt("SelectMode")==1)
		{
			Application.LoadLevel(2);
		}
		else
		{
			Application.LoadLevel(3);
		}
	}
	public void rateUs()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.american.army.bridge.constructor.builder");
	}
	public void moreGames()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Developer");
	}
	public void tuk_tuk_Add()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.armytuktukautorikshaw.driving");
	}
	public void changeControl()
	{

	}
	public void press_ok()
	{
		kgf_map.GetComponent<KGFMapSystem>().enabled = true;
		isTime = true;
		InstructionPannel.SetActive(false);

	}
}

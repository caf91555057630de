/*
 * Drives the level-selection screen. setBtn enables the nine level buttons, then locks the ones at
 * or past the saved highest level for the current mode. Each levelN handler stores the chosen
 * level in PlayerPrefs and calls common when that level is unlocked. common shows an ad, swaps the
 * panel for the loading screen and schedules loadNext, which loads the scene for the mode. The
 * mode comes from the SelectMode preference, which mainUI.select_mode writes before it calls
 * setBtn.
 */
using UnityEngine;
using UnityEngine.Advertisements;

using UnityEngine.UI;

public class level_selection : MonoBehaviour {
	
	public GameObject loading;

	public GameObject vehicle_sel;
	public GameObject level_sel;
	public GameObject enviroment;
	public GameObject[] button;
	/// <summary>
	/// The level handlers store into hlA1 for both modes, so it holds whichever mode's highest
	/// level was read last.
	/// </summary>
	int hlA1, hlA2, hlA3;
	int hlA4, hlA5, hlA6;
	// Use this for initialization
	void Start () {
		// Uses the ad unit IDs that mainUI keeps in static fields; if mainUI.Start has not run yet
		// in this process, banner and inter are still null.
		admob.Admob.Instance().initAdmob(mainUI.banner,mainUI.inter);
		admob.Admob.Instance().loadInterstitial();
		setBtn();

	}
	// Update is called once per frame
	void Update () {
	
	
	
		}
	public void setBtn()
	{
		// A SelectMode other than 1 or 2 leaves the buttons in whatever state they already had.
		if(PlayerPrefs.GetInt("SelectMode")==1)
		{
			for(int i=0;i<9;i++)
			{
				button[i].GetComponent<Button>().interactable = true;
			}
			hlA1 = PlayerPrefs.GetInt("HighestLevelA1");
			// A highest level of N leaves button[0] to button[N-1] usable. For example,
			// HighestLevelA1 = 3 disables button[3] to button[8]. An unset key reads as 0 and
			// locks all nine, and a value of 9 or more locks none.
			for(int i=hlA1;i<9;i++)
			{
				button[i].GetComponent<Button>().interactable = false;
			}
		}
		else if(PlayerPrefs.GetInt("SelectMode")==2)
		{
			
			for(int i=0;i<9;i++)
			{
				button[i].GetComponent<Button>().interactable = true;
			}
			hlA2 = PlayerPrefs.GetInt("HighestLevelA2");
			for(int i=hlA2;i<9;i++)
			{
				button[i].GetComponent<Button>().interactable = false;
			}
		}
			
	}
	public void level1()
	{
		PlayerPrefs.SetInt("SelectLevel",1);
		common();
		
	}
	/// <summary>
	/// These handlers check HighestLevelA2 in mode 2 and HighestLevelA1 otherwise, as setBtn does.
	/// SelectLevel is written even when the gate fails.
	/// </summary>
	public void level2()
	{
		PlayerPrefs.SetInt("SelectLevel",2);
		hlA1 = PlayerPrefs.GetInt(PlayerPrefs.GetInt("SelectMode")==2 ? "HighestLevelA2" : "HighestLevelA1");
		// Level N goes ahead only when the saved highest level is at least N-1, so level 2 needs
		// 1.
		if(hlA1>=1)
		{
			common();
		}
	}

	public void level3()
	{
		PlayerPrefs.SetInt("SelectLevel",3);
		hlA1 = PlayerPrefs.GetInt(PlayerPrefs.GetInt("SelectMode")==2 ? "HighestLevelA2" : "HighestLevelA1");
		if(hlA1>=2)
		{
			common();
		}
	}
	public void level4()
	{
		PlayerPrefs.SetInt("SelectLevel",4);
		hlA1 = PlayerPrefs.GetInt(PlayerPrefs.GetInt("SelectMode")==2 ? "HighestLevelA2" : "HighestLevelA1");
		if(hlA1>=3)
		{
			common();
		}
	}
	public void level5()
	{
		PlayerPrefs.SetInt("SelectLevel",5);
		hlA1 = PlayerPrefs.GetInt(PlayerPrefs.GetInt("SelectMode")==2 ? "HighestLevelA2" : "HighestLevelA1");
		if(hlA1>=4)
		{
			common();
		}
	}
	public void level6()
	{
		PlayerPrefs.SetInt("SelectLevel",6);
		hlA1 = PlayerPrefs.GetInt(PlayerPrefs.GetInt("SelectMode")==2 ? "HighestLevelA2" : "HighestLevelA1");
		if(hlA1>=5)
		{
			common();
		}
	}
	public void level7()
	{
		PlayerPrefs.SetInt("SelectLevel",7);
		hlA1 = PlayerPrefs.GetInt(PlayerPrefs.GetInt("SelectMode")==2 ? "HighestLevelA2" : "HighestLevelA1");
		if(hlA1>=6)
		{
			common();
		}
	}
	public void level8()
	{
		PlayerPrefs.SetInt("SelectLevel",8);
		hlA1 = PlayerPrefs.GetInt(PlayerPrefs.GetInt("SelectMode")==2 ? "HighestLevelA2" : "HighestLevelA1");
		if(hlA1>=7)
		{
			common();
		}
	}
	public void level9()
	{
		PlayerPrefs.SetInt("SelectLevel",9);
		hlA1 = PlayerPrefs.GetInt(PlayerPrefs.GetInt("SelectMode")==2 ? "HighestLevelA2" : "HighestLevelA1");
		if(hlA1>=8)
		{
			common();
		}
	}
	public void level10()
	{
		PlayerPrefs.SetInt("SelectLevel",10);
		hlA1 = PlayerPrefs.GetInt(PlayerPrefs.GetInt("SelectMode")==2 ? "HighestLevelA2" : "HighestLevelA1");
		if(hlA1>=9)
		{
			common();
		}
	}
	public void level11()
	{
		

	}
	public void level12()
	{
		

	}
	public void level13()
	{
		

	}
	public void level14()
	{
		

	}
	public void level15()
	{
		

	}
	void common()
	{
		// The ad calls return at once, so the scene change is delayed only by the Invoke at the
		// end.
		admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner,admob.AdPosition.BOTTOM_LEFT, 0, "defaultBanner");
		if(PlayerPrefs.GetInt("Sound")==1)
		{
			GameObject.Find("click").GetComponent<AudioSource>().Play();
		}
		level_sel.SetActive(false);
		loading.SetActive(true);
		
		// A Unity Ads video comes first, and the AdMob interstitial is tried only when no video is
		// ready, so at most one ad is shown here.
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
		// Invoke counts scaled time, so the 5 seconds pass only while Time.timeScale is non-zero.
		Invoke("loadNext",5f);
	}
	void loadNext()
	{
		// Mode 1 loads scene 2 and any other mode loads scene 3; playUI.restart uses the same
		// mapping.
		if(PlayerPrefs.GetInt("SelectMode")==1)
		{
			Application.LoadLevel(2);
		}
		else
		{
			Application.LoadLevel(3);
		}
	}
}

/*
 * Sets up the player's weapon. Start hides every gun and shows the one indexed by the
 * VehicleSelection preference. fire sets that gun's is_fire animator flag, clears it after 0.25
 * seconds and plays its muzzle flash. bottleCounter decrements the shared
 * level_handelling.totSoldiers, shows it in t_bottle, and at zero sets is_complete and loads scene
 * 4 after 2 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

using n_level_handelling;
public class player : MonoBehaviour {

	int level;
	public float TargetDistance;
	public GameObject[] guns;
	public ParticleSystem[] shellParticle;
	public ParticleSystem[] muzzleFlash;
	int gun_sel;
	public static bool is_complete = false;
	public GameObject video_pannel;
	// Use this for initialization
	void Start () {
		is_complete = false;
		TargetDistance = 0;
		for(int i=0;i<guns.Length;i++)
		{
			guns[i].SetActive(false);
		}
		// This must be a valid index into guns and muzzleFlash; an unset key selects index 0.
		gun_sel = PlayerPrefs.GetInt("VehicleSelection");

		guns[gun_sel].SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {

	
	
		}
	
	public void fire()
	{
		guns[gun_sel].GetComponent<Animator>().SetBool("is_fire",true);
		Invoke("wait",0.25f);
		muzzleFlash[gun_sel].Play();
		
	}
	void bottleCounter()
	{
		level_handelling.totSoldiers--;
		// The "00" format pads to two digits, so 7 shows as 07.
		GameObject.Find("t_bottle").GetComponent<Text>().text=level_handelling.totSoldiers.ToString("00");
		// Only an exact count of zero completes the level.
		if(level_handelling.totSoldiers==0)
		{
			
			is_complete = true;
			Invoke("loadScene",2f);	
			
		}
	}
	
	void wait()
	{
		guns[gun_sel].GetComponent<Animator>().SetBool("is_fire",false);
	}
	void loadScene()
	{
		
		Application.LoadLevel(4);
	}
	
}

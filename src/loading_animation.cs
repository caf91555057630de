/*
 * Cycles three dot images as a loading indicator: one dot, then two, then three, each step half a
 * second apart. restartDots then calls Start again, so the cycle starts over.
 */
using UnityEngine;

public class loading_animation : MonoBehaviour {


	public GameObject img1;
	public GameObject img2;

	public GameObject img3;
	// Use this for initialization
	void Start () {
		img1.SetActive(true);
		img2.SetActive(false);
		img3.SetActive(false);
		Invoke("showTwoDots",0.5f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void showTwoDots()
	{
		img1.SetActive(true);
		img2.SetActive(true);
		img3.SetActive(false);
		Invoke("showThreeDots",0.5f);
	}

	void showThreeDots()
	{
		img1.SetActive(true);
		img2.SetActive(true);
		img3.SetActive(true);
		Invoke ("restartDots",0.5f);
	}

	void restartDots()
	{
		Start();
	}
}

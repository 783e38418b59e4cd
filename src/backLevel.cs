/*
 * Requests an interstitial ad, shows a two-second countdown, then loads the "menu" scene and adds
 * 300 to the money saved in PlayerPrefs.
 */
using UnityEngine;

public class backLevel : MonoBehaviour
{
	private int money;
	
	float timer=2f;
	
	void Start () 
	{
		AdmobAd.Instance().LoadInterstitialAd(true);
		
		timer=2;
		
		money=PlayerPrefs.GetInt("money");
	}
	
	void Update () 
	{
		if(timer>0)
		{
			timer-=Time.deltaTime;
			if(timer<=0)
			{
				Application.LoadLevel("menu");
				
				money+=300;
				PlayerPrefs.SetInt("money",money);
			}
		}
	}
	
	void OnGUI()
	{
		GUI.Label( new Rect(Screen.width/1.05f,Screen.height/50,20, 20), ""+Mathf.Round(timer));
	}
}

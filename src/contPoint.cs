/*
 * Runs a race through static fields that share the current gate, the four scores and the active,
 * finish and pause flags with the gate and flag scripts. When a gate is scored, Update draws a new
 * one. When any score reaches 5, it ranks the player once, adds the reward to PlayerPrefs money
 * and returns to the menu after five seconds. OnGUI draws the result and a pause menu that freezes
 * time and audio and offers continue, garage and restart.
 */
using UnityEngine;

public class contPoint : MonoBehaviour
{
	public static bool active=true;
	public static bool finish=false;
	
	public static int numberGate;
	
	public static int pointPlayer;
	public static int pointBot_1;
	public static int pointBot_2;
	public static int pointBot_3;
	
	private int bonusMoney;
	private int rnd;
	private int levelDif;
	private int gameModeQC;
	private int modeGame;
	private int money;
	
	private float timer=5;

	public static bool pause=false;
	
	private bool res=false;
	
	public int track;
	
	public GUIStyle text;
	public GUIStyle finishStyle;
	public GUIStyle buttonMenu;
	
	private string result=string.Empty;
	private string status1="you win";
	private string status2="2nd place";
	private string status3="3nd place";
	private string status4="you lose";
	
	void Start () 
	{	
		AdmobAd.Instance().LoadInterstitialAd(true);
	
		money=PlayerPrefs.GetInt("money");
		modeGame=PlayerPrefs.GetInt("modeGame");
		gameModeQC=PlayerPrefs.GetInt("gameModeQC");
		levelDif=PlayerPrefs.GetInt("levelDif");
		bonusMoney=PlayerPrefs.GetInt("bonusMoney");
		
		text.fontSize=Screen.width/40;
		finishStyle.fontSize=Screen.width/20;
		
		res=false;
		
		// The scores are static and outlive a scene load, so each track start resets them.
		pointPlayer=0;
		pointBot_1=0;
		pointBot_2=0;
		pointBot_3=0;
	}
	
	void Update () 
	{
		if(pointPlayer>=5 || pointBot_1>=5 || pointBot_2>=5 || pointBot_3>=5)
		{
			finish=true;
		}
		
		if(active==true && !finish)
		{
			// Random.Range with ints excludes the upper bound, giving gates 0 to 3, and the loop
			// rejects the previous gate kept in rnd. Since rnd starts at 0, the first gate is
			// never 0.
			numberGate=Random.Range(0,4);
			while(numberGate==rnd)
			{
				numberGate=Random.Range(0,4);
			}
			rnd=numberGate;
			active=false;
		}
		
		// res limits the ranking and payout to one frame, while the timer below keeps finish set
		// for five seconds.
		if(finish==true && !res)
		{
			// Places use strict comparisons: beating all three bots wins, beating exactly two is
			// 2nd, beating one is 3rd, beating none loses. A tie counts as not beating.
			if(pointPlayer>pointBot_1 && pointPlayer>pointBot_2 && pointPlayer>pointBot_3)
			{
				result=status1;
				// gameModeQC 1 pays a base plus levelDif and unlocks the track for the current
				// mode, and gameModeQC 2 adds bonusMoney. For example, a win in mode 2 with
				// levelDif 3 and bonusMoney 2 pays 100+60+100 = 260.
				if(gameModeQC==1)
				{
					money+=300+levelDif*10;
					PlayerPrefs.SetInt("money",money);
					if(modeGame==0)
					{
						PlayerPrefs.SetInt("openTrackGate_"+track,1);
					}
					if(modeGame==1)
					{
						PlayerPrefs.SetInt("openTrackFlag_"+track,1);
					}
				}
				if(gameModeQC==2)
				{
					money+=100+levelDif*20+bonusMoney*50;
					PlayerPrefs.SetInt("money",money);
				}
			}
			// This branch covers exactly one bot tying or beating the player. For example, a
			// player on 3 against bots on 5, 2 and 1 beats two bots and takes 2nd.
			if(pointPlayer<=pointBot_1 && pointPlayer>pointBot_2 && pointPlayer>pointBot_3 || pointPlayer>pointBot_1 && pointPlayer<=pointBot_2 && pointPlayer>pointBot_3 || pointPlayer>pointBot_1 && pointPlayer>pointBot_2 && pointPlayer<=pointBot_3)
			{
				result=status2;
				if(gameModeQC==1)
				{
					money+=150+levelDif*10;
					PlayerPrefs.SetInt("money",money);
				}
				if(gameModeQC==2)
				{
					money+=50+levelDif*10+bonusMoney*25;
					PlayerPrefs.SetInt("money",money);
				}
			}
			if(pointPlayer<=pointBot_1 && pointPlayer<=pointBot_2 && pointPlayer>pointBot_3 || pointPlayer<=pointBot_1 && pointPlayer>pointBot_2 && pointPlayer<=pointBot_3 || pointPlayer>pointBot_1 && pointPlayer<=pointBot_2 && pointPlayer<=pointBot_3)
			{
				result=status3;
				if(gameModeQC==1)
				{
					money+=75+levelDif*10;
					PlayerPrefs.SetInt("money",money);
				}
				if(gameModeQC==2)
				{
					money+=25+levelDif*5+bonusMoney*13;
					PlayerPrefs.SetInt("money",money);
				}
			}
			if(pointPlayer<=pointBot_1 && pointPlayer<=pointBot_2 && pointPlayer<=pointBot_3)
			{
				result=status4;
			}
			res=true;
		}
		if(finish==true)
		{
			// Time.deltaTime is 0 while timeScale is 0, so this countdown stands still during
			// pause.
			timer-=Time.deltaTime;
			if(timer<=0)
			{
				finish=false;
				res=false;
				timer=5f;
				Application.LoadLevel("menu");
			}
		}
		
		if(pause)
		{
			// This is reapplied every frame while pause is set, and only the pause-menu buttons
			// restore timeScale to 1.
			Time.timeScale=0;
			AudioListener.pause=true;
		}
	}
	
	void OnGUI()
	{
		if(finish==true)
		{
			GUI.Label( new Rect(0,Screen.height/5,Screen.width, Screen.height/7), result,finishStyle);
		}
		
		if(GUI.Button(new Rect(Screen.width/1.1f,Screen.height/30,Screen.width/20,Screen.height/14),string.Empty,buttonMenu) && !pause)
		{
			pause=true;
			AdmobAd.Instance().ShowBannerAd();
		}
		if(pause)
		{
			if(GUI.Button(new Rect(Screen.width/2.5f,Screen.height/3,Screen.width/5,Screen.height/10),"continue",text))
			{
				pause=false;
				Time.timeScale=1;
				AudioListener.pause=false;
				AdmobAd.Instance().DestroyBannerAd();
			}
			if(GUI.Button(new Rect(Screen.width/2.5f,Screen.height/2.2f,Screen.width/5,Screen.height/10),"garag",text))
			{
				pause=false;
				Time.timeScale=1;
				AudioListener.pause=false;
				finish=false;
				Application.LoadLevel("menu");
			}
			if(GUI.Button(new Rect(Screen.width/2.5f,Screen.height/1.73f,Screen.width/5,Screen.height/10),"restart",text))
			{
				AdmobAd.Instance().DestroyBannerAd();
				AdmobAd.Instance().ShowInterstitialAd();
				pause=false;
				Time.timeScale=1;
				AudioListener.pause=false;
				finish=false;
				Application.LoadLevel("track_"+track);
			}
		}
	}
}

/*
 * Draws a mode-selection screen with Unity's immediate-mode GUI. A first view offers career or
 * quick race. The career view shows four tracks in two variants each, and the quick-race view lets
 * the player pick difficulty, variant and track. Start caches the stored track unlock flags once,
 * Update reloads the money, mode, bonus and promo values from PlayerPrefs every frame, and OnGUI
 * both draws and handles clicks. Choices are written to PlayerPrefs before a track scene is
 * loaded, so that scene can read them. careerB and quickRaceB pick which view OnGUI draws, and
 * when both are false the first view shows.
 */
using UnityEngine;

public class gameMode : MonoBehaviour {
	public AudioSource click;
	/// <summary>
	/// These ints mirror the PlayerPrefs keys of the same names, and a missing key reads as 0. The
	/// openTrack values are read only in Start, so an unlock written elsewhere while this scene is
	/// open appears only after the scene reloads.
	/// </summary>
	private int gameModeQC, bonusMoney, modeGame, levelDif,down,money, openTrackGate_1         ,openTrackFlag_1,openTrackGate_2,openTrackFlag_2 ,openTrackGate_3,openTrackFlag_3 ,openTrackGate_4 ,openTrackFlag_4 ;
	public GUIStyle freeDownload,gameModeFon,gameModeText,career,quickRace,ButtonBack,block,careerText,gateFlag,pointRed,pointGreen,
	track_1_gate,track_1_flag,track_2_gate,track_2_flag,track_3_gate,track_3_flag,track_4_gate,track_4_flag,quickRaceText,
	complexityBox,gameModeBox,button,flag,gate,QR_track_1,QR_track_2,QR_track_3,QR_track_4;
	/// <summary>
	/// Only the first view's buttons set these, and the sub-view back button clears both.
	/// </summary>
	private bool careerB,quickRaceB;
	void Start(){
		// Requests an interstitial in advance; in this class only the first-view back button shows
		// it.
		AdmobAd.Instance().LoadInterstitialAd(true);
		// Font sizes scale with screen width by integer division, e.g. a width of 1920 gives 38
		// for the back button and 32 for the difficulty buttons.
		ButtonBack.fontSize=Screen.width/50;
		button.fontSize=Screen.width/60;
		freeDownload.fontSize=Screen.width/60;

		// The unlock checks in OnGUI compare these with 1 and the lock overlays compare them with
		// 0, so any other stored value shows neither a block nor a green marker.
		openTrackGate_1				=PlayerPrefs.GetInt("openTrackGate_1");
		openTrackFlag_1				=PlayerPrefs.GetInt("openTrackFlag_1");
		openTrackGate_2				=PlayerPrefs.GetInt("openTrackGate_2");
		openTrackFlag_2				=PlayerPrefs.GetInt("openTrackFlag_2");
		openTrackGate_3				=PlayerPrefs.GetInt("openTrackGate_3");
		openTrackFlag_3				=PlayerPrefs.GetInt("openTrackFlag_3");
		openTrackGate_4				=PlayerPrefs.GetInt("openTrackGate_4");
		openTrackFlag_4				=PlayerPrefs.GetInt("openTrackFlag_4");
	



	}
	void Update(){
		// Re-read every frame so the markers in OnGUI follow the stored values, including those
		// OnGUI itself just wrote; this is why each button saves to PlayerPrefs at once rather
		// than only setting the field.
		bonusMoney 					=PlayerPrefs.GetInt("bonusMoney");
		modeGame 					=PlayerPrefs.GetInt("modeGame");
		money						=PlayerPrefs.GetInt("money");
		down 						=PlayerPrefs.GetInt("down");	}

	void OnGUI(){
		// Full-screen background, drawn first so every later box and button sits on top of it.
		GUI.Box(new Rect(0,0,Screen.width,Screen.height),"",gameModeFon);
		if(!careerB && !quickRaceB) {
			// First view only; each button sets the flag that swaps which view is drawn and
			// records the choice in PlayerPrefs.
			GUI.Box(new Rect(Screen.width/4,Screen.height/10,Screen.width/2,Screen.height/9),"",gameModeText);
			//career
			if (GUI.Button( new Rect(Screen.width/3.7f,Screen.height/3,Screen.width/5,Screen.height/3.2f),"",career)) {
				click.Play();
				careerB=true;
				// Stored as 1 for career and 2 for quick race; nothing in this class reads it
				// back.
				gameModeQC=1;
				PlayerPrefs.SetInt("gameModeQC",gameModeQC);

			}

			//quick race
			if (GUI.Button( new Rect(Screen.width/1.9f,Screen.height/3,Screen.width/5,Screen.height/3.2f),"",quickRace)) {
				click.Play();
				quickRaceB=true;
				gameModeQC=2;
				PlayerPrefs.SetInt("gameModeQC",gameModeQC);

			}
		}
		//career----------------
		if(careerB) {
			// Career view: track columns run left to right, with the gate variant on the upper row
			// and the flag variant on the lower row.
			GUI.Box (new Rect(Screen.width/3.3f,Screen.height/10,Screen.width/3,Screen.height/10),"",careerText);
			//career-GateFlag
			GUI.Box (new Rect (20,Screen.height/3,Screen.width/6.5f,Screen.height/3.5f), "",gateFlag);

			//track_1-Gate
			if (GUI.Button ( new Rect (Screen.width/5,Screen.height/3.6f,Screen.width/6,Screen.height/5), "",track_1_gate)) {

				click.Play();

				// In career the button fixes the variant: gate rows store modeGame 0 and flag rows
				// store 1, and each button carries its own levelDif, here 1 for both track 1
				// variants.
				modeGame=0;
				PlayerPrefs.SetInt("modeGame",modeGame);
				levelDif=1;
				PlayerPrefs.SetInt("levelDif",levelDif);
				// Code after LoadLevel still runs in this call, so the banner is removed on the
				// way out.
				Application.LoadLevel("track_1");

				AdmobAd.Instance().DestroyBannerAd();
			}
			//track_1-Flag
			if (GUI.Button ( new Rect (Screen.width/5,Screen.height/2,Screen.width/6,Screen.height/5), "",track_1_flag)) {

				click.Play();

				modeGame=1;
				PlayerPrefs.SetInt("modeGame",modeGame);
				levelDif=1;
				PlayerPrefs.SetInt("levelDif",levelDif);

				Application.LoadLevel("track_1");

				AdmobAd.Instance().DestroyBannerAd();

			}
			//track_2-Gate
			if (GUI.Button ( new Rect (Screen.width/2.65f,Screen.height/3.6f,Screen.width/6,Screen.height/5), "",track_2_gate)) {
				// From track 2 on, a variant opens only when the same variant of the previous
				// track has its flag at 1, e.g. track 3 gate needs openTrackGate_2. A click on a
				// locked button does nothing, not even the click sound.
				if(openTrackGate_1==1){
					click.Play();
					modeGame=0;
					PlayerPrefs.SetInt("modeGame",modeGame);
					levelDif=2;
					PlayerPrefs.SetInt("levelDif",levelDif);

					Application.LoadLevel("track_2");

					AdmobAd.Instance().DestroyBannerAd();

				}

			}
			//track_2-Flag
			if (GUI.Button ( new Rect (Screen.width/2.65f,Screen.height/2,Screen.width/6,Screen.height/5), "",track_2_flag)) {
				if(openTrackFlag_1==1){
					click.Play();

					modeGame=1;
					PlayerPrefs.SetInt("modeGame",modeGame);
					// Difficulty rises along the career: gate variants store 2, 4 and 5 for tracks
					// 2 to 4, and flag variants store 3, 4 and 6.
					levelDif=3;
					PlayerPrefs.SetInt("levelDif",levelDif);

					Application.LoadLevel("track_2");

					AdmobAd.Instance().DestroyBannerAd();

				}
			}
			//track_3-Gate
			if (GUI.Button ( new Rect (Screen.width/1.8f,Screen.height/3.6f,Screen.width/6,Screen.height/5), "",track_3_gate)) {

				if(openTrackGate_2==1){

					click.Play();
					
					modeGame=0;
					PlayerPrefs.SetInt("modeGame",modeGame);
					levelDif=4;
					PlayerPrefs.SetInt("levelDif",levelDif);

					Application.LoadLevel("track_3");

					AdmobAd.Instance().DestroyBannerAd();

				}
			}
			//track_3-Flag
			if (GUI.Button ( new Rect (Screen.width/1.8f,Screen.height/2,Screen.width/6,Screen.height/5), "",track_3_flag)) {

				if(openTrackFlag_2==1){

					click.Play();

					modeGame=1;
					PlayerPrefs.SetInt("modeGame",modeGame);
		
					levelDif=4;
					PlayerPrefs.SetInt("levelDif",levelDif);
				
					Application.LoadLevel("track_3");

					AdmobAd.Instance().DestroyBannerAd();

				}
			}
			//track_4-Gate
			if (GUI.Button ( new Rect (Screen.width/1.362f,Screen.height/3.6f,Screen.width/6,Screen.height/5), "",track_4_gate)) {

				if(openTrackGate_3==1){

					click.Play();
					
					modeGame=0;
					PlayerPrefs.SetInt("modeGame",modeGame);
					levelDif=5;
					PlayerPrefs.SetInt("levelDif",levelDif);

					Application.LoadLevel("track_4");

					AdmobAd.Instance().DestroyBannerAd();
				}
			}
			//track_4-Flag
			if (GUI.Button ( new Rect (Screen.width/1.362f,Screen.height/2,Screen.width/6,Screen.height/5), "",track_4_flag)) {
				if(openTrackFlag_3==1){
					click.Play();
					
					modeGame=1;
					PlayerPrefs.SetInt("modeGame",modeGame);
					levelDif=6;
					PlayerPrefs.SetInt("levelDif",levelDif);

					Application.LoadLevel("track_4");

					AdmobAd.Instance().DestroyBannerAd();
				}
			}

			// A block covers each locked variant of tracks 2 to 4 (the previous track's flag is
			// 0), and a green marker appears for each flag at 1. Track 4's own flags get only
			// markers, because nothing here unlocks by them.
			if (openTrackGate_1==0){
				GUI.Box(new Rect(Screen.width/2.35f,Screen.height/3.1f,Screen.width/15,Screen.height/10),"",block);
			}
			if (openTrackGate_1==1){
				GUI.Box(new Rect(Screen.width/3.1f,Screen.height/3.5f,Screen.width/25,Screen.height/17),"",pointGreen);
			}
			if (openTrackFlag_1==0){
				GUI.Box(new Rect(Screen.width/2.35f,Screen.height/1.83f,Screen.width/15,Screen.height/10),"",block);
			}
			if (openTrackFlag_1==1){
				GUI.Box(new Rect(Screen.width/3.1f,Screen.height/1.97f,Screen.width/25,Screen.height/17),"",pointGreen);
			}
			if (openTrackGate_2==0){
				GUI.Box(new Rect(Screen.width/1.66f,Screen.height/3.1f,Screen.width/15,Screen.height/10),"",block);
			}
			if (openTrackGate_2==1){
				GUI.Box(new Rect(Screen.width/2,Screen.height/3.5f,Screen.width/25,Screen.height/17),"",pointGreen);
			}
			if (openTrackFlag_2==0){
				GUI.Box(new Rect(Screen.width/1.66f,Screen.height/1.83f,Screen.width/15,Screen.height/10),"",block);
			}
			if (openTrackFlag_2==1) {
				GUI.Box(new Rect(Screen.width/2,Screen.height/1.97f,Screen.width/25,Screen.height/17),"",pointGreen);
			}
			if (openTrackGate_3==0){
				GUI.Box(new Rect(Screen.width/1.28f,Screen.height/3.1f,Screen.width/15,Screen.height/10),"",block);
			}
			if (openTrackGate_3==1){
				GUI.Box(new Rect(Screen.width/1.475f,Screen.height/3.5f,Screen.width/25,Screen.height/17),"",pointGreen);
			}
			if (openTrackFlag_3==0){
				GUI.Box(new Rect(Screen.width/1.28f,Screen.height/1.83f,Screen.width/15,Screen.height/10),"",block);
			}
			if (openTrackFlag_3==1){
				GUI.Box(new Rect(Screen.width/1.475f,Screen.height/1.97f,Screen.width/25,Screen.height/17),"",pointGreen);
			}
		
			if (openTrackGate_4==1){
				GUI.Box(new Rect(Screen.width/1.169f,Screen.height/3.5f,Screen.width/25,Screen.height/17),"",pointGreen);
			}
			if (openTrackFlag_4==1){
				GUI.Box(new Rect(Screen.width/1.169f,Screen.height/1.97f,Screen.width/25,Screen.height/17),"",pointGreen);
			}

		}
		//-------------

		//quick_race
		if(quickRaceB){
			// Quick-race view: difficulty and variant are stored as separate picks, and a track
			// button then starts the race with whatever is stored.
			GUI.Box(new Rect(Screen.width/3.5f,Screen.height/10,Screen.width/2.5f,Screen.height/10),"",quickRaceText);

			//complexity
			GUI.Box (new Rect (Screen.width/20,Screen.height/3.8f,Screen.width/4.6f,Screen.height/2) ,"",complexityBox);
			//game mode
			GUI.Box (new Rect (Screen.width/3.3f,Screen.height/3.8f,Screen.width/4.6f,Screen.height/2) ,"",gameModeBox);

			//button easy,normal,hard...
			if (GUI.Button ( new Rect (Screen.width/17,Screen.height/2.8f,Screen.width/6,Screen.height/15), "easy",button)) {
				// Each difficulty button stores a levelDif and a bonusMoney tier together: easy
				// stores 2 and 1, normal 5 and 2, hard 7 and 3, and very hard 10 and 4.
				click.Play();
				levelDif=2; 
				PlayerPrefs.SetInt("levelDif",levelDif);

				bonusMoney =1;
				PlayerPrefs.SetInt("bonusMoney",bonusMoney);

			}
			if (GUI.Button ( new Rect (Screen.width/17,Screen.height/2.3f,Screen.width/6,Screen.height/15), "normal",button)) {
				click.Play();

				
				levelDif=5; 
				PlayerPrefs.SetInt("levelDif",levelDif);

				bonusMoney =2;
				PlayerPrefs.SetInt("bonusMoney",bonusMoney);


			}
			if (GUI.Button ( new Rect (Screen.width/17,Screen.height/1.95f,Screen.width/6,Screen.height/15), "hard",button)) {
				click.Play();

				levelDif=7; 
				PlayerPrefs.SetInt("levelDif",levelDif);

				bonusMoney =3;
				PlayerPrefs.SetInt("bonusMoney",bonusMoney);
			}
			if (GUI.Button ( new Rect (Screen.width/17,Screen.height/1.68f,Screen.width/6,Screen.height/15), "very hard",button)) {
				click.Play();
				
				levelDif=10;
				PlayerPrefs.SetInt("levelDif",levelDif);

				bonusMoney =4;
				PlayerPrefs.SetInt("bonusMoney",bonusMoney);
			}
			// The green marker follows bonusMoney as reloaded by Update, so the last pick stays
			// marked across visits; a stored 0, as before any pick, marks none.
			if(bonusMoney==1){
				GUI.Box (new Rect (Screen.width/4.5f, Screen.height/2.81f  ,Screen.width/25,Screen.height/17) ,"",pointGreen);

			}
			if(bonusMoney==2){
				GUI.Box (new Rect (Screen.width/4.5f, Screen.height/2.3f  ,Screen.width/25,Screen.height/17) ,"",pointGreen);
				
			}
			if(bonusMoney==3){
				GUI.Box (new Rect (Screen.width/4.5f, Screen.height/1.95f  ,Screen.width/25,Screen.height/17) ,"",pointGreen);
				
			}
			if(bonusMoney==4){
				GUI.Box (new Rect (Screen.width/4.5f, Screen.height/1.677f  ,Screen.width/25,Screen.height/17) ,"",pointGreen);
				
			}

			//button gate,flag
			if (GUI.Button ( new Rect (Screen.width/2.9f,Screen.height/2.7f,Screen.width/12,Screen.height/8), "",gate)) {
				// These buttons only store the variant; the track is chosen separately below.
				click.Play();
				modeGame=0;
				PlayerPrefs.SetInt("modeGame",modeGame);
			}
			if (GUI.Button ( new Rect (Screen.width/2.9f,Screen.height/1.8f,Screen.width/15,Screen.height/7), "",flag)) {
				click.Play();
				modeGame=1;
				PlayerPrefs.SetInt("modeGame",modeGame);
			}

			// modeGame reads 0 when it was never stored, so the gate marker shows by default.
			if(modeGame==0){
				GUI.Box (new Rect (Screen.width/2.2f, Screen.height/2.6f  ,Screen.width/25,Screen.height/17) ,"",pointGreen);
			}
			if(modeGame==1){
				GUI.Box (new Rect (Screen.width/2.2f, Screen.height/1.65f  ,Screen.width/25,Screen.height/17) ,"",pointGreen);
			}




			//track
			if (GUI.Button( new Rect(Screen.width/1.8f,Screen.height/3.6f,Screen.width/6,Screen.height/5),"",QR_track_1)) {
				// Quick-race tracks load with whatever levelDif and modeGame are already in
				// PlayerPrefs, so an unchanged pick carries over from an earlier visit or from the
				// career buttons.
				Application.LoadLevel("track_1");
				AdmobAd.Instance().DestroyBannerAd();
			}
			if (GUI.Button( new Rect(Screen.width/1.8f,Screen.height/1.9f,Screen.width/6,Screen.height/5),"",QR_track_2)) {
				Application.LoadLevel("track_2");
				AdmobAd.Instance().DestroyBannerAd();
			}
			if (GUI.Button( new Rect(Screen.width/1.35f,Screen.height/3.6f,Screen.width/6,Screen.height/5),"",QR_track_3)) {
				Application.LoadLevel("track_3");
				AdmobAd.Instance().DestroyBannerAd();
			}
			if (GUI.Button( new Rect(Screen.width/1.35f,Screen.height/1.9f,Screen.width/6,Screen.height/5),"",QR_track_4)) {
				Application.LoadLevel("track_4");
				AdmobAd.Instance().DestroyBannerAd();
			}
			

		}

		// Exactly one back button is drawn. On the first view it shows the preloaded interstitial
		// and loads the menu scene; inside a sub-view it clears both flags and returns to the
		// first view.
		if(!careerB && !quickRaceB)	{
			if (GUI.Button( new Rect (Screen.width/40,Screen.height/1.1f,Screen.width/7,Screen.height/18),"back",ButtonBack)){
				click.Play();
				AdmobAd.Instance().ShowInterstitialAd();
				Application.LoadLevel("menu");
			}
		}
		if(careerB || quickRaceB) {
			if (GUI.Button(new Rect(Screen.width/40,Screen.height/1.1f,Screen.width/7,Screen.height/18),"back",ButtonBack)){
				click.Play();
				careerB=false;
				quickRaceB=false;
			}
		}

		// The promo reward is granted once. While down is 0 the button is labelled 1500 $, and a
		// click opens the store page, adds 1500 to money (e.g. 200 becomes 1700) and stores down
		// as 1. After that, the same spot only opens the page.
		if (down==0)
		{
			if (GUI.Button (new Rect(Screen.width/1.1f,10,Screen.width/12,Screen.height/5),"1500 $", freeDownload) == true) {
				Application.OpenURL("http://play.google.com/store/apps/details?id=com.example.promoapp");
				money=money+1500;
				PlayerPrefs.SetInt("money", money);
				down=1;
				PlayerPrefs.SetInt("down",down);
			}
		}
		else{

			if (GUI.Button (new Rect(Screen.width/1.1f,10,Screen.width/12,Screen.height/5), "", freeDownload) == true) {
				Application.OpenURL("http://play.google.com/store/apps/details?id=com.example.promoapp");
				
			}
		}
	}
}

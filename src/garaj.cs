/*
 * Draws the garage screen with Unity's immediate-mode GUI: a Play button that moves to the
 * mode-selection scene, an options panel of three toggles, and the same one-time promo button as
 * the mode screen. Update reloads every setting from PlayerPrefs each frame and quits on Escape,
 * while OnGUI draws and writes any clicked change straight back to PlayerPrefs.
 */
using UnityEngine;

public class garaj : MonoBehaviour {
	public AudioSource click;
	public GUIStyle  freeDownload,OptionsCar,Play,optionsBox,audio,back,controls,complexit;
	private bool 	 OptionsCarB;
	private int 	 down,money,complexity,modeGame,control,  sound ;
	void Start(){
		AdmobAd.Instance().LoadInterstitialAd(true);
		// audio here is this class's own GUIStyle field; fonts scale with width, e.g. 1920/60
		// gives 32.
		this.audio.fontSize=Screen.width/60;
		controls.fontSize=Screen.width/60;
		complexit.fontSize=Screen.width/60;
		freeDownload.fontSize=Screen.width/60;
	}
	void Update(){
		complexity					=PlayerPrefs.GetInt("complexity");
		modeGame					=PlayerPrefs.GetInt("modeGame"); 
		control						=PlayerPrefs.GetInt("control");
		sound					=PlayerPrefs.GetInt("sound");
		money						=PlayerPrefs.GetInt("money");
		down 						=PlayerPrefs.GetInt("down");
		if (Input.GetKey(KeyCode.Escape)){
			Application.Quit(); 
		}
	}
	void OnGUI(){

		//Play
		if (GUI.Button(new Rect(Screen.width/1.22f,Screen.height/1.33f,Screen.width/6,Screen.height/4.2f),"",Play)&&upgrades.BuyCar==1) {

			// The button is always drawn, but the && checks upgrades.BuyCar only after a click, so
			// Play acts only while that value is 1.
			click.Play();
			Application.LoadLevel("gameMode");
		}
		//options - car
		if (GUI.Button(new Rect (10, 10, Screen.width/15,Screen.height/9.5f), "",OptionsCar)) {

			OptionsCarB=true;
			click.Play();
		}
		//options-car-fon
		if(OptionsCarB) {
		// Each toggle pair shares one spot, and the && guard draws only the button that matches
		// the stored value. A click flips the value and saves it, e.g. sound 0 shows "sound - on"
		// and a click stores 1.
		GUI.Box(new Rect(Screen.width/4,Screen.height/3,Screen.width/2,Screen.height/2.5f), "",optionsBox);

		//sounds
		if (this.sound==0 &&GUI.Button (new Rect(Screen.width/3,Screen.height/2.5f,Screen.width/3,Screen.height/18),"sound - on", audio)) {
			click.Play();
			this.sound=1;
			PlayerPrefs.SetInt("sound",this.sound);
		}
		if (this.sound==1 &&GUI.Button (new Rect(Screen.width/3,Screen.height/2.5f,Screen.width/3,Screen.height/18),"sound - off", audio)) {
			click.Play();
			this.sound=0;
			PlayerPrefs.SetInt("sound",this.sound);
		}

		//control
		if (this.control==1 && GUI.Button (new Rect(Screen.width/3,Screen.height/2.1f,Screen.width/3,Screen.height/18), "controls - button", controls)) {
			click.Play();
			this.control=0;
			PlayerPrefs.SetInt("control",this.control);
		}
		if(this.control==0 && GUI.Button(new Rect(Screen.width/3,Screen.height/2.1f,Screen.width/3,Screen.height/18), "controls - axel.", controls)) {
			click.Play();
			this.control=1;
			PlayerPrefs.SetInt("control",this.control);
		}

		//complexity
		if (complexity==0 &&GUI.Button(new Rect(Screen.width/3,Screen.height/1.815f,Screen.width/3,Screen.height/18), "normal game", complexit)) {
			click.Play();
			complexity=1;
			PlayerPrefs.SetInt("complexity",complexity);
		}
		if (complexity==1 &&GUI.Button(new Rect(Screen.width/3,Screen.height/1.815f,Screen.width/3,Screen.height/18), "hard game", complexit)) {
			click.Play();
			complexity=0;
			PlayerPrefs.SetInt("complexity",complexity);
		}

		
		//options-car-back
		if(OptionsCarB&&GUI.Button(new Rect(Screen.width/2.35f,Screen.height/1.57f,Screen.width/7,Screen.height/18),"back",back)) {
			click.Play();
			OptionsCarB=false;
		}
		}


		// Same once-only 1500 reward as on the mode screen, guarded by the shared down key, so
		// claiming it on either screen removes the label on both.
		if (down==0)
		{
			if (GUI.Button (new Rect(Screen.width/1.4f,10,Screen.width/12,Screen.height/5),"1500 $", freeDownload) == true) {
				Application.OpenURL("http://play.google.com/store/apps/details?id=com.example.promoapp");
				money=money+1500;
				PlayerPrefs.SetInt("money", money);
				down=1;
				PlayerPrefs.SetInt("down",down);
			}
		}
		else{

			if (GUI.Button (new Rect(Screen.width/1.4f,10,Screen.width/12,Screen.height/5), "", freeDownload) == true) {
				Application.OpenURL("http://play.google.com/store/apps/details?id=com.example.promoapp");
			
			}
		}


	}
}

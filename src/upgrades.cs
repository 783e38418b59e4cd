using UnityEngine;

/// <summary>
/// The garage's car purchase, beside garaj. BuyCar is 1 once the player's car is bought with
/// "money"; it is kept in PlayerPrefs "BuyCar" and lets garaj's Play load gameMode.
/// </summary>
public class upgrades : MonoBehaviour {
	public AudioSource click;
	public GUIStyle  moneyText,buy;
	public static int BuyCar;
	private int 	 money,priceCar=1500;
	void Update(){
		BuyCar						=PlayerPrefs.GetInt("BuyCar");
		money						=PlayerPrefs.GetInt("money");
	}
	void OnGUI(){
		GUI.Label(new Rect(Screen.width/40,Screen.height/1.1f,Screen.width/5,Screen.height/18),"money: "+money,moneyText);

		//buy - car; with too little money nothing is bought
		if (BuyCar==0 &&GUI.Button(new Rect(Screen.width/40,Screen.height/1.33f,Screen.width/6,Screen.height/9.5f),"buy - "+priceCar+" $",buy) &&money>=priceCar) {
			click.Play();
			money=money-priceCar;
			PlayerPrefs.SetInt("money",money);
			BuyCar=1;
			PlayerPrefs.SetInt("BuyCar",BuyCar);
		}
	}
}

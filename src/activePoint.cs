/*
 * Drives one race gate. When its idGate equals the shared contPoint.numberGate, it shows its
 * svetofor object and sends SetTarget with its own transform to the bot cars, repeating every
 * three seconds through prov and timer. A car entering the current gate before contPoint.finish
 * scores a point in contPoint and sets contPoint.active, which makes contPoint choose the next
 * gate.
 */
using UnityEngine;

public class activePoint : MonoBehaviour 
{
	public int idGate;
	public GameObject svetofor;
	public GameObject[] botCar;
	private bool prov;
	private float timer=0f;
	private int modeGame;

	void Start () 
	{
		modeGame=PlayerPrefs.GetInt("modeGame");
	}
	
	void Update () 
	{
		if(modeGame==0)
		{
			// In gate mode all three bots are sent here, and prov blocks a resend until the timer
			// below runs out.
			if(prov==false && idGate==contPoint.numberGate)
			{
				botCar[0].SendMessage("SetTarget",this.transform);
				botCar[1].SendMessage("SetTarget",this.transform);
				botCar[2].SendMessage("SetTarget",this.transform);
				svetofor.SetActive(true);
				prov=true;
				timer=3f;
			}
		}
	
		if(modeGame==1)
		{
			if(prov==false && idGate==contPoint.numberGate)
			{
				// Only the bot holding the flag is sent here (flag.idCar 1..3 maps to
				// botCar[0..2]). With idCar 0 the player holds it and only the svetofor is shown.
				// With idCar 0 or 4 no bot is sent and prov stays false.
				if(flag.idCar==0)
				{
					svetofor.SetActive(true);
				}
				if(flag.idCar==1)
				{
					botCar[0].SendMessage("SetTarget",this.transform);
					svetofor.SetActive(true);
					prov=true;
					timer=3f;
				}
				if(flag.idCar==2)
				{
					botCar[1].SendMessage("SetTarget",this.transform);
					svetofor.SetActive(true);
					prov=true;
					timer=3f;
				}
				if(flag.idCar==3)
				{
					botCar[2].SendMessage("SetTarget",this.transform);
					svetofor.SetActive(true);
					prov=true;
					timer=3f;
				}
			}
		}
		
		// Any gate that is no longer the chosen one hides its svetofor, so only the current gate
		// shows it.
		if(idGate!=contPoint.numberGate)
		{
			svetofor.SetActive(false);
		}
		
		// After 3 seconds prov is cleared, so the SetTarget block above runs again if this gate is
		// still current.
		if(timer>0)
		{
			timer-=Time.deltaTime;
			if(timer<=0)
			{
				prov=false;
				timer=0f;
			}
		}
	}
	
	void OnTriggerEnter(Collider col)
	{
		// Points count only at the current gate and before finish. Each point sets
		// contPoint.active, so a new gate is drawn on contPoint's next Update. For example,
		// pointPlayer going from 4 to 5 makes contPoint set finish.
		if(idGate==contPoint.numberGate)
		{
			if(contPoint.finish==false)
			{
				if(modeGame==1)
				{
					// In flag mode a car scores only while its PickUpFlag.provFlag is set.
					if(col.tag=="Player"&& col.gameObject.GetComponent<PickUpFlag>().provFlag)
					{
						contPoint.active=true;
						contPoint.pointPlayer+=1;
					}
					if(col.tag=="CarBot_1"&& col.gameObject.GetComponent<PickUpFlag>().provFlag)
					{
						contPoint.active=true;		
						contPoint.pointBot_1+=1;
					}
					if(col.tag=="CarBot_2"&& col.gameObject.GetComponent<PickUpFlag>().provFlag)
					{
						contPoint.active=true;						
						contPoint.pointBot_2+=1;
					}
					if(col.tag=="CarBot_3"&& col.gameObject.GetComponent<PickUpFlag>().provFlag)
					{
						contPoint.active=true;						
						contPoint.pointBot_3+=1;
					}
				}
				if(modeGame==0)
				{
					if(col.tag=="Player")
					{
						contPoint.active=true;
						contPoint.pointPlayer+=1;
					}
					if(col.tag=="CarBot_1")
					{
						contPoint.active=true;		
						contPoint.pointBot_1+=1;
					}
					if(col.tag=="CarBot_2")
					{
						contPoint.active=true;						
						contPoint.pointBot_2+=1;
					}
					if(col.tag=="CarBot_3")
					{
						contPoint.active=true;						
						contPoint.pointBot_3+=1;
					}
				}
			}
		}
	}

}

/*
 * In flag mode the static idCar tracks which car is touching the flag: 0 for the player, 1 to 3
 * for the bots and 4 for none. Every three seconds the flag sends SetTarget with its transform to
 * the bots that do not hold it, and activePoint reads idCar to choose which bot goes to the gate.
 */
using UnityEngine;

public class flag : MonoBehaviour 
{
	public GameObject[] botCar;
	public static int idCar;
	private bool prov;
	private float timer;
	private int modeGame;
	
	void Start () 
	{
		idCar=4;
		modeGame=PlayerPrefs.GetInt("modeGame");
		if(modeGame==0)
		{
			this.gameObject.SetActive(false);
		}
	}
	
	void Update () 
	{
		if(modeGame==1)
		{	
			// When the player holds the flag or nobody does, all three bots chase it. idCar 1 maps
			// to botCar[0], so each bot case below skips that index.
			if(idCar==0 && !prov || idCar==4 && !prov)
			{
				botCar[0].SendMessage("SetTarget",this.transform);
				botCar[1].SendMessage("SetTarget",this.transform);
				botCar[2].SendMessage("SetTarget",this.transform);
				
				prov=true;
				timer=3f;
			}
	
			if(idCar==1 && !prov)
			{
				botCar[1].SendMessage("SetTarget",this.transform);
				botCar[2].SendMessage("SetTarget",this.transform);
				
				prov=true;
				timer=3f;
			}
		
			if(idCar==2 && !prov)
			{
				botCar[0].SendMessage("SetTarget",this.transform);
				botCar[2].SendMessage("SetTarget",this.transform);
				
				prov=true;
				timer=3f;
			}
		
			if(idCar==3 && !prov)
			{
				botCar[0].SendMessage("SetTarget",this.transform);
				botCar[1].SendMessage("SetTarget",this.transform);
				
				prov=true;
				timer=3f;
			}
		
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
	}
	
	void OnTriggerStay(Collider col)
	{
		if(modeGame==1)
		{
			if(col.tag=="Player")
			{
				idCar=0;
			}
			if(col.tag=="CarBot_1")
			{
				idCar=1;
			}
			if(col.tag=="CarBot_2")
			{
				idCar=2;
			}
			if(col.tag=="CarBot_3")
			{
				idCar=3;
			}
		}
	}
	
	/// <summary>
	/// Any of these cars leaving resets idCar to 4, until OnTriggerStay sets it again for a car
	/// still inside.
	/// </summary>
	void OnTriggerExit(Collider col)
	{
		if(modeGame==1)
		{
			if(col.tag=="Player")
			{
				idCar=4;
			}
			if(col.tag=="CarBot_1")
			{
				idCar=4;
			}
			if(col.tag=="CarBot_2")
			{
				idCar=4;
			}
			if(col.tag=="CarBot_3")
			{
				idCar=4;
			}
		}
	}
}

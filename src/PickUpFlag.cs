/*
 * In flag mode (modeGame 1) a car carries the flag. Entering a trigger tagged "flag" stores that
 * object's transform and sets provFlag, and Update then snaps the flag onto this car's flagpole
 * every frame. Touching a tagged car whose provFlag is set takes over its flag reference and nulls
 * it there. Leaving the flag trigger clears both fields.
 */
using UnityEngine;

public class PickUpFlag : MonoBehaviour
{
	public int idCar;
	public Transform flagpole;
	private Transform flag;
	public bool provFlag;
	private int modeGame;
	
	void Start () 
	{
		// Both values come from PlayerPrefs, and with any mode other than 1 every method here does
		// nothing.
		modeGame=PlayerPrefs.GetInt("modeGame");
		idCar = PlayerPrefs.GetInt ("indexCar");
	}
	
	void Update () 
	{
		if(modeGame==1)
		{
			if(flag)
			{	
				flag.position=flagpole.position;
				flag.rotation=flagpole.rotation;
			}
		}
	}
	
	void OnTriggerEnter(Collider col)
	{
		if(modeGame==1)
		{
			if(col.tag=="flag")
			{
				flag=col.transform;
				provFlag=true;
			}
			// The four tag checks differ only in the tag: each copies the other car's flag
			// transform here and clears it on that car.
			if(col.tag=="Player"&& col.gameObject.GetComponent<PickUpFlag>().provFlag)
			{
				flag=col.gameObject.GetComponent<PickUpFlag>().flag;
				col.gameObject.GetComponent<PickUpFlag>().flag=null;
			}
			if(col.tag=="CarBot_1"&& col.gameObject.GetComponent<PickUpFlag>().provFlag)
			{
				flag=col.gameObject.GetComponent<PickUpFlag>().flag;
				col.gameObject.GetComponent<PickUpFlag>().flag=null;
			}
			if(col.tag=="CarBot_2"&& col.gameObject.GetComponent<PickUpFlag>().provFlag)
			{
				flag=col.gameObject.GetComponent<PickUpFlag>().flag;
				col.gameObject.GetComponent<PickUpFlag>().flag=null;
			}
			if(col.tag=="CarBot_3"&& col.gameObject.GetComponent<PickUpFlag>().provFlag)
			{
				flag=col.gameObject.GetComponent<PickUpFlag>().flag;
				col.gameObject.GetComponent<PickUpFlag>().flag=null;
			}
		}
	}
	
	void OnTriggerExit(Collider col)
	{
		if(modeGame==1)
		{
			if(col.tag=="flag")
			{
				flag=null;	
				provFlag=false;
			}
		}
	}
}

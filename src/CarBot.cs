using UnityEngine;

/// <summary>
/// Sits on each bot car. activePoint and flag send SetTarget with a gate or the flag; Update drives
/// the car toward it, so a pause (timeScale 0) stops it.
/// </summary>
public class CarBot : MonoBehaviour
{
	public float speed=5f;
	private Transform target;
	
	void SetTarget(Transform target)
	{
		this.target=target;
	}
	
	void Update () 
	{
		if(target)
		{
			transform.position=Vector3.MoveTowards(transform.position,target.position,speed*Time.deltaTime);
		}
	}
}

/*
 * Switches a ship button between its Unlock and Select visuals from the saved unlock state of ship
 * index, on Start and whenever UpdateStatus is called.
 */
using UnityEngine;

public class HangerShipButton : MonoBehaviour 
{
	public GameObject Unlock;
	public GameObject Select;
	
	public int index;

	// Use this for initialization
	public void Start () 
	{
		UpdateStatus();
	}
	
	public void UpdateStatus()
	{
		if(PPAccess.GetInstance().GetUnlockedShip(index))
		{	
			Unlock.SetActive(false);
			Select.SetActive(true);
		}else
		{
			Select.SetActive(false);
			Unlock.SetActive(true);
		}
	}
}

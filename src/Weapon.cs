/*
 * Base weapon component with empty virtual Setup and EngageWeapon for subclasses, carrying fire
 * rate and energy cost.
 */
using UnityEngine;

[AddComponentMenu("Game/Weapons/Base")]
public class Weapon : MonoBehaviour 
{	

	public float FireRate = 0.5f; //in seconds
	public float EnergyUse = 5.0f;

	public virtual void Setup(GameObject WeaponPlacement)
	{

	}

	public virtual void EngageWeapon()
	{
		
	}
}

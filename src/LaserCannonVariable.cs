/*
 * Weapon that fires one laser per shot from the Setup placement, shifted up or down by a random
 * amount between -0.2 and 0.2 and keeping the placement's rotation.
 */
using UnityEngine;

[AddComponentMenu("Game/Weapons/Variable Laser Cannon")]
public class LaserCannonVariable : Weapon 
{
	public GameObject Laser;
	
	private GameObject Placement;
	
	// new vertical location for the laser every shot
	// varies the height every shot
	private float VaryingDistance = 0.2F;
	
	public override void Setup(GameObject WeaponPlacement)
	{
		Placement = WeaponPlacement;
	}
	
	public override void EngageWeapon()
	{
		base.EngageWeapon();
		
		// A new offset is drawn on each call, so successive shots come out at different heights.
		float VerticalDistance = UnityEngine.Random.Range(-VaryingDistance, VaryingDistance);
		
		Vector3 pos = new Vector3(Placement.transform.position.x, VerticalDistance + Placement.transform.position.y, Placement.transform.position.z);
		
		Instantiate(Laser, pos, Placement.transform.rotation);
	}
}

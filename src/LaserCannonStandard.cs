using UnityEngine;

[AddComponentMenu("Game/Weapons/Standard Laser Cannon")]
public class LaserCannonStandard : Weapon 
{	
	public GameObject Laser;
	
	private GameObject Placement;
	
	public override void Setup(GameObject WeaponPlacement)
	{
		Placement = WeaponPlacement;
	}
	
	public override void EngageWeapon()
	{
		// The base call runs before the laser spawns, just as in the other cannons.
		base.EngageWeapon();
		
		// one laser that goes shooting across the top of the screen 
		Instantiate(Laser, Placement.transform.position, Placement.transform.rotation);
	}
}

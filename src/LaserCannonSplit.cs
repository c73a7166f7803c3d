/*
 * Weapon that fires two lasers per shot from the Setup placement. One starts 0.15 above and is
 * turned +25 degrees about z, and the other starts 0.15 below and is turned -25 degrees, so the
 * pair spreads apart.
 */
using UnityEngine;

[AddComponentMenu("Game/Weapons/Split Laser Cannon")]
public class LaserCannonSplit : Weapon 
{	
	public GameObject Laser;
	
	private GameObject Placement;
	
	// this laser is an up and down line at a new angle
	private float VaryingDistance = 0.15F;
	private float VaryingAngle = 25F;
	
	/// <summary>
	/// Must run before EngageWeapon, which reads Placement.
	/// </summary>
	public override void Setup(GameObject WeaponPlacement)
	{
		Placement = WeaponPlacement;
	}
	
	public override void EngageWeapon()
	{
		base.EngageWeapon();
		
		// two separate lasers at the appropriate angle
		Vector3 pos1 = new Vector3(Placement.transform.position.x, Placement.transform.position.y + VaryingDistance, Placement.transform.position.z);
		Vector3 pos2 = new Vector3(Placement.transform.position.x, Placement.transform.position.y - VaryingDistance, Placement.transform.position.z);
		
		Quaternion r1 = Quaternion.identity; // blank quaternion
		// Keeps the placement's x and y angles and offsets only z. This turns each laser's
		// transform.right, which Laser uses for its velocity, away from the other laser's.
		r1.eulerAngles = new Vector3(Placement.transform.rotation.eulerAngles.x, Placement.transform.rotation.eulerAngles.y,
							    	Placement.transform.rotation.eulerAngles.z + VaryingAngle);
		
		Quaternion r2 = Quaternion.identity; // blank quaternion
		r2.eulerAngles = new Vector3(Placement.transform.rotation.eulerAngles.x, Placement.transform.rotation.eulerAngles.y,
							   		 Placement.transform.rotation.eulerAngles.z - VaryingAngle);
		
		Instantiate(Laser, pos1, r1);
		Instantiate(Laser, pos2, r2);
	}
}

/*
 * Weapon that fires a burst of fifteen lasers per shot from the placement given to Setup. Each
 * laser is scattered slightly ahead and above or below, and turned by a random angle.
 */
using UnityEngine;

[AddComponentMenu("Game/Weapons/Shot Laser Cannon")]
public class LaserCannonShot : Weapon 
{
	public GameObject Laser;
	
	private GameObject Placement;
	
	// generate a random count of lasers and place them in a vertical line
	// with a new angle 
	private float VaryingDistance = 0.2F;
	private float VaryingAngle = 15F;
	
	/// <summary>
	/// A float compared against an int loop counter, so 15 gives iterations 0 to 14.
	/// </summary>
	private float Count = 15F;
	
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
		
		for(int i = 0; i < Count; i++)
		{
			float VerticalDistance = UnityEngine.Random.Range(-VaryingDistance, VaryingDistance);
			// The forward offset runs only ahead, from 0 to 0.2. The vertical offset spans -0.2 to
			// 0.2, and the z tilt spans -15 to 15 degrees.
			float Distance = UnityEngine.Random.Range(0, VaryingDistance);
			float Angle = UnityEngine.Random.Range(-VaryingAngle, VaryingAngle);
			
			Vector3 pos = new Vector3(Placement.transform.position.x + Distance, Placement.transform.position.y + VerticalDistance, Placement.transform.position.z);
			
			Quaternion r = Quaternion.identity; // blank quaternion
			r.eulerAngles = new Vector3(Placement.transform.rotation.eulerAngles.x, Placement.transform.rotation.eulerAngles.y,
								    	Placement.transform.rotation.eulerAngles.z + Angle);
			
			Instantiate(Laser, pos, r);
		}
	}
}

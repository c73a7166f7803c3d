/*
 * Laser that overrides HandleCollision so an enemy-targeted shot damages enemies and keeps flying.
 * It is removed only by obstacles, by other lasers or by the inherited lifetime timer.
 */
using UnityEngine;

[AddComponentMenu("Game/Laser Pierce")]
public class LaserPierce : Laser 
{
	// same as the regular laser but doesn't despawn 
	// on hitting an enemy
	
	public override void HandleCollision(Collision2D collision)
	{
		if(TargetGroup == WeaponTarget.Enemy)
		{
			if(collision.gameObject.tag == Variables.TAG_Enemy)		
			{
				Enemy Enemy = (Enemy) collision.gameObject.GetComponent(typeof(Enemy));
				if(Enemy == null)
				{
					Enemy = (Enemy) collision.gameObject.transform.parent.GetComponent(typeof(Enemy));
				}
				
				if(Enemy == null)
				{
					Enemy = (Enemy) collision.gameObject.transform.parent.transform.parent.GetComponent(typeof(Enemy));
				}
				
				// There is no Destroy here, so the same shot can damage several enemies in turn.
				Enemy.Hit(Damage);
			}else if(collision.gameObject.tag == Variables.TAG_Obstacle)
			{
				Destroy(this.gameObject);
			}else if(collision.gameObject.tag == Variables.TAG_Laser)
			{
				// Unlike the base Laser, an enemy-targeted shot here is destroyed when it meets
				// another laser.
				Destroy(this.gameObject);
			}
		}else if(TargetGroup == WeaponTarget.Player)
		{
			// Player-targeted behaviour matches the base Laser: the shot damages the Ship, and
			// contact with any of these tags removes it.
			if(collision.gameObject.tag == Variables.TAG_Player)
			{
				Ship ship = (Ship) collision.gameObject.GetComponent(typeof(Ship));
				ship.Hit(Damage);
				
				Destroy(this.gameObject);
			}else if(collision.gameObject.tag == Variables.TAG_Enemy)
			{
				Destroy(this.gameObject);
			}else if(collision.gameObject.tag == Variables.TAG_Obstacle)
			{
				Destroy(this.gameObject);
			}else if(collision.gameObject.tag == Variables.TAG_Laser)
			{
				Destroy(this.gameObject);
			}else if(collision.gameObject.tag == Variables.TAG_GroundOrSky)
			{
				Destroy(this.gameObject);
			}
		}
	}
}

/*
 * Laser whose trigger contacts damage any Enemy found on the collider, its parent or its
 * grandparent, without destroying the projectile. Obstacles and other lasers destroy it.
 */
using UnityEngine;

[AddComponentMenu("Game/Laser Delivery")]
public class LaserDelivery : Laser 
{
	public void OnTriggerEnter2D(Collider2D collider)
	{
		// special handling for the delivery ship weapon collisions
		if(collider.gameObject.tag == Variables.TAG_Enemy)		
		{
			Enemy Enemy = (Enemy) collider.gameObject.GetComponent(typeof(Enemy));
			if(Enemy == null)
			{
				Enemy = (Enemy) collider.gameObject.transform.parent.GetComponent(typeof(Enemy));
			}
			
			if(Enemy == null)
			{
				Enemy = (Enemy) collider.gameObject.transform.parent.transform.parent.GetComponent(typeof(Enemy));
			}
			
			// Damage applies on each trigger entry, so one projectile can hit several enemies
			// during its lifetime.
			Enemy.Hit(Damage);
		}else if(collider.gameObject.tag == Variables.TAG_Obstacle)
		{
			Destroy(this.gameObject);
		}else if(collider.gameObject.tag == Variables.TAG_Laser)
		{
			Destroy(this.gameObject);
		}
	}		
}

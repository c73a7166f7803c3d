/*
 * Straight-flying projectile. Start sets a constant velocity along the object's right axis and an
 * expiry time, and Update destroys the laser once that time passes. Collisions route through the
 * virtual HandleCollision, which subclasses override. TargetGroup decides who takes damage:
 * enemy-targeted shots hit Enemy components, and player-targeted shots hit the player's Ship.
 */
using UnityEngine;

[AddComponentMenu("Game/Laser")]
public class Laser : MonoBehaviour 
{
	//The speed of the laser, as a multiplier
	private float LaserSpeed = 25;
	
	//How long should the laser last for?
	public float LifeTime = 0.65F;
	
	private float LifeTimeTimer;
	
	//Who does this bullet belong to?
	public WeaponTarget TargetGroup;
	//What damage will this bullet do?
	protected float Damage = 1f;
	
	void Start() 
	{
		//Movement
		GetComponent<Rigidbody2D>().velocity = transform.right * LaserSpeed;

		// Absolute expiry time. E.g. a laser spawned at 3.0 s with LifeTime 0.65 is destroyed in
		// the first Update after 3.65 s.
		LifeTimeTimer = Time.time + LifeTime;
	}
	void Update() 
	{
		// time based destroy without collision
		if(LifeTimeTimer < Time.time && LifeTimeTimer != 0)
		{
			Destroy(transform.gameObject);
		}
	}
	
	public virtual void HandleCollision(Collision2D collision)
	{
		if(TargetGroup == WeaponTarget.Enemy)
		{
			if(collision.gameObject.tag == Variables.TAG_Enemy)		
			{
				// The Enemy component may sit on the hit object, its parent or its grandparent.
				// Each lookup runs only if the earlier one found nothing.
				Enemy Enemy = (Enemy) collision.gameObject.GetComponent(typeof(Enemy));
				if(Enemy == null)
				{
					Enemy = (Enemy) collision.gameObject.transform.parent.GetComponent(typeof(Enemy));
				}
				
				if(Enemy == null)
				{
					Enemy = (Enemy) collision.gameObject.transform.parent.transform.parent.GetComponent(typeof(Enemy));
				}
				
				Enemy.Hit(Damage);
				
				// Destroyed on the first enemy hit. An enemy-targeted shot that meets another
				// laser keeps flying.
				Destroy(gameObject);
			}else if(collision.gameObject.tag == Variables.TAG_Obstacle)
			{
				Destroy(gameObject);
			}else if(collision.gameObject.tag == Variables.TAG_Laser)
			{
				
			}
		}else if(TargetGroup == WeaponTarget.Player)
		{
			// A player-targeted shot is removed by anything with one of these tags, but only the
			// player's Ship takes damage.
			if(collision.gameObject.tag == Variables.TAG_Player)
			{
				Ship ship = (Ship) collision.gameObject.GetComponent(typeof(Ship));
				ship.Hit(Damage);
				
				Destroy(gameObject);
			}else if(collision.gameObject.tag == Variables.TAG_Enemy)
			{
				Destroy(gameObject);
			}else if(collision.gameObject.tag == Variables.TAG_Obstacle)
			{
				Destroy(gameObject);
			}else if(collision.gameObject.tag == Variables.TAG_Laser)
			{
				Destroy(gameObject);
			}else if(collision.gameObject.tag == Variables.TAG_GroundOrSky)
			{
				Destroy(gameObject);
			}
		}
	}
	
	void OnCollisionEnter2D(Collision2D collision)
	{
		HandleCollision(collision);
	}
}

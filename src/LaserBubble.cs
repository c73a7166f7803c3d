/*
 * Laser that wobbles: each physics step adds a random vertical force between -50 and 50.
 */
using UnityEngine;

[AddComponentMenu("Game/Laser Bubble")]
public class LaserBubble : Laser 
{
	private float VerticalForce = 50;
	
	void FixedUpdate () 
	{
		// bubble movement
		float Dir = UnityEngine.Random.Range(-VerticalForce,VerticalForce);
		GetComponent<Rigidbody2D>().AddForce(new Vector2(0,Dir));
	}
}

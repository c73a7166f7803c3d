/*
 * A base enemy with one health point: Hit subtracts damage, and at zero or below the enemy awards
 * 50 score, spawns an explosion, may drop a core, and destroys itself.
 */
using System;
using UnityEngine;

[AddComponentMenu("Setup/EnemyBaseClass")]
public class Enemy : MonoBehaviour {
    public GameObject PrefabExplosion;
    public GameObject PrefabCoreDrop;
    public float DropCoreRate = 0.2f;
    private float Health = 1.0f;
    private int Score = 50;
    private bool Alive = true;

    public void Hit(float Damage) {
        // Destroy takes effect only at frame end, so Alive stops a second hit in the same frame
        // from scoring and exploding twice.
        if (Alive) {
            Health -= Damage;
            if (Health <= 0) {
                Explode();
                Alive = false;
            }
        }
    }

    private void Explode() {
        ((GameController)GameObject.FindGameObjectWithTag(Variables.TAG_GameController).GetComponent(typeof(GameController))).AddScore(Score);
        Instantiate(PrefabExplosion, transform.position, transform.rotation);

        var Chance = UnityEngine.Random.Range(0f, 1f);
        // With DropCoreRate 0.2, a roll from 0 to 0.2 drops a core, about one kill in five.
        if (Chance <= DropCoreRate) {
            Instantiate(PrefabCoreDrop, transform.position, transform.rotation);
        }
        Destroy(gameObject);
    }
}

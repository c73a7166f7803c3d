/*
 * A pickup: when the player, or any object under the player's root, touches it, it adds one core
 * to the GameController, spawns an explosion effect and removes itself.
 */
using UnityEngine;

public class CoreDrop : MonoBehaviour {
    public GameObject PrefabExplosion;

    public void OnTriggerEnter2D(Collider2D other) {
        // The root check lets colliders on child objects of the ship count as the player.
        if (other.tag == Variables.TAG_Player || other.transform.root.tag == Variables.TAG_Player) {
            Collect();
        }
    }

    private void Collect() {
        ((GameController)GameObject.FindGameObjectWithTag(Variables.TAG_GameController).GetComponent(typeof(GameController))).AddCore();
        Instantiate(PrefabExplosion, transform.position, transform.rotation);
        Destroy(gameObject);
    }
}

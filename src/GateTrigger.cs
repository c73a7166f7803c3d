/*
 * A gate trigger: when the player's own collider, or a collider whose direct parent is the player,
 * enters it, it calls ClearedGate on the player's Ship. The ship is found by tag, and laser
 * colliders are skipped.
 */
using UnityEngine;

public class GateTrigger : MonoBehaviour {

    private void OnTriggerEnter2D(Collider2D other) {
        if (other.transform.tag == Variables.TAG_Laser) {
            // ignore laser
        }
        else if (other.transform.tag == Variables.TAG_Player) {
            ((Ship)GameObject.FindGameObjectWithTag(Variables.TAG_Player).GetComponent(typeof(Ship))).ClearedGate();
        }
        else if (other.transform.parent != null && other.transform.parent.tag == Variables.TAG_Player) {
            ((Ship)GameObject.FindGameObjectWithTag(Variables.TAG_Player).GetComponent(typeof(Ship))).ClearedGate();
        }

    }
}

/*
 * A finish trigger: when the player's own collider, or a collider whose direct parent is the
 * player, enters it, it calls GameController.HitFinishLine. With FirstHit set, it disables the
 * player's Ship instead. Laser-tagged colliders are skipped.
 */
using UnityEngine;

[AddComponentMenu("Game/FinishLine")]
public class FinishLine : MonoBehaviour {
    public bool FirstHit;
    private GameController controller;

    private void Start() {
        // The controller is cached at Start, so an object tagged as GameController must exist by
        // then.
        controller = (GameController)GameObject.FindGameObjectWithTag(Variables.TAG_GameController).GetComponent(typeof(GameController));
    }

    private void OnTriggerEnter2D(Collider2D other) {
        if (other.transform.tag == Variables.TAG_Laser) {
            // ignore laser
        }
        else if (other.transform.tag == Variables.TAG_Player) {
            if (FirstHit) {
                ((Ship)GameObject.FindGameObjectWithTag(Variables.TAG_Player).GetComponent(typeof(Ship))).Disable();
            }
            else {
                controller.HitFinishLine();
            }
        }
        else if (other.transform.parent != null && other.transform.parent.tag == Variables.TAG_Player) {
            if (FirstHit) {
                ((Ship)GameObject.FindGameObjectWithTag(Variables.TAG_Player).GetComponent(typeof(Ship))).Disable();
            }
            else {
                controller.HitFinishLine();
            }
        }
    }

}

/*
 * An enemy that switches between normal scale and a puffed 3x scale on a timer, with a random
 * delay added to each puffed phase and to the first puff.
 */
using System;
using UnityEngine;

[AddComponentMenu("Game/Enemy/Exploder")]
public class Exploder : Enemy {
    private float ExplodeTimer;
    private bool Exploded;
    private float ExplodeTime = 1.4f;
    private float DeflateTime = 0.15f;
    private Vector2 ExplodeScale = new Vector2(3, 3);
    private Vector2 NormalScale = new Vector2(1, 1);

    private void Start() {
        float Offset = UnityEngine.Random.Range(0.1f, 1f);
        // The first puff comes between 1.5 and 2.4 seconds after Start.
        ExplodeTimer = Time.time + ExplodeTime + Offset;
    }

    private void Update() {
        if (ExplodeTimer < Time.time && ExplodeTimer != 0) {
            if (Exploded) {
                ExplodeTimer = Time.time + ExplodeTime;
                transform.localScale = NormalScale;
                Exploded = false;
            }
            else {
                // The puffed phase lasts DeflateTime plus 0.1 to 1 s, so 0.25 to 1.15 s, and the
                // normal phase after it lasts a fixed 1.4 s.
                float Offset = UnityEngine.Random.Range(0.1f, 1f);
                ExplodeTimer = Time.time + DeflateTime + Offset;
                transform.localScale = ExplodeScale;
                Exploded = true;
            }
        }
    }
}

/*
 * An enemy that bobs up and down around its start position, easing toward a new random height
 * offset that is picked every half second.
 */
using System;
using UnityEngine;

[AddComponentMenu("Game/Enemy/Basic Floater")]
public class BasicFloater : Enemy {
    private Vector3 BasePos;
    private float Offset;
    private float OffsetTimer;
    private float OffsetTime = 0.5f;

    private void Start() {
        BasePos = base.transform.position;
    }

    private void Update() {
        // The factor deltaTime * 0.5 is about 0.008 per frame at 60 fps, so the float covers only
        // part of the gap before the target changes.
        transform.position = Vector3.Lerp(transform.position, new Vector3(BasePos.x, BasePos.y + Offset, BasePos.z), Time.deltaTime * OffsetTime);
        if (OffsetTimer < Time.time) {
            OffsetTimer = Time.time + OffsetTime;
            // New offsets lie 1.5 units above or below BasePos.
            Offset = UnityEngine.Random.Range(-1.5f, 1.5f);
        }
    }
}

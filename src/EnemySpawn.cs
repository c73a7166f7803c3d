/*
 * A level marker; GameController casts myType to an index into its enemy prefabs.
 */
using UnityEngine;

[AddComponentMenu("Setup/Enemy Spawn")]
public class EnemySpawn : MonoBehaviour {
    public EnemyType myType;
}

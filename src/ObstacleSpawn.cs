using UnityEngine;

/// <summary>
/// Marker only; myType indexes GameController.ObstaclePrefabs, so enum order must match that array.
/// </summary>
[AddComponentMenu("Setup/Obstacle Spawn")]
public class ObstacleSpawn : MonoBehaviour {
    public ObstacleType myType;
}

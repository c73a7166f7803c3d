/*
 * Keeps the camera 4 units ahead of the player-tagged object on x, at z -10. Until such an object
 * exists, it searches again every frame. GameController calls Reset when it spawns a new ship, so
 * the camera takes up that ship and jumps to it.
 */
using UnityEngine;

[AddComponentMenu("Setup/Camera Slide")]
public class CameraSlide : MonoBehaviour {
    private Vector2 PlayerOldPos;
    private Vector3 PositionOffset = new Vector3(4.0f, 0, 0);

    public Transform Player;

    private void Start() {
        AssignPlayer();
    }

    private void Update() {
        if (Player != null) {
            // While following, y is pinned to 0, unlike AssignPlayer and Reset, which keep the
            // camera's current y.
            transform.position = new Vector3(Player.position.x, 0, -10) + PositionOffset;
            PlayerOldPos = Player.position;
        }
        else {
            AssignPlayer();
        }
    }

    private void AssignPlayer() {
        // Does nothing until an object with the player tag exists, and never replaces a Player
        // that is already set.
        if (Player == null && GameObject.FindGameObjectWithTag(Variables.TAG_Player) != null) {
            Player = GameObject.FindGameObjectWithTag(Variables.TAG_Player).transform;
            PlayerOldPos = Player.position;

            // Start the camera a little in front of the player
            transform.position = new Vector3(PlayerOldPos.x, transform.position.y, -10) + PositionOffset;
        }
    }

    /// <summary>
    /// Unlike AssignPlayer, this replaces any current Player and requires a player-tagged object to
    /// exist at the time of the call.
    /// </summary>
    public void Reset() {
        Player = GameObject.FindGameObjectWithTag(Variables.TAG_Player).transform;
        PlayerOldPos = Player.position;

        // Start the camera a little in front of the player
        transform.position = new Vector3(PlayerOldPos.x, transform.position.y, -10) + PositionOffset;
    }
}

/*
 * Pans the camera in its own X/Y plane, either by a one-finger drag or by the Horizontal and
 * Vertical input axes, while MenuOpen is false.
 */
using UnityEngine;


[AddComponentMenu("Map/Map Camera")]
public class MapCamera : MonoBehaviour
{
    bool MenuOpen;
    public float speed = 0.1f;
    // Update is called once per frame
    void Update()
    {
        if (!MenuOpen)
        {
            Vector2 touchDeltaPosition;
            if (Input.touchCount > 0)
            {
                Touch touch = Input.GetTouch(0);
                if (touch.phase == TouchPhase.Moved)
                {
                    touchDeltaPosition = Input.GetTouch(0).deltaPosition;
                    // Moving opposite to the finger's delta makes the map follow the drag.
                    transform.Translate(-touchDeltaPosition.x * Time.deltaTime, -touchDeltaPosition.y * Time.deltaTime, 0);
                }
            }

            Vector2 direction = new Vector2(Input.GetAxisRaw("Horizontal"), Input.GetAxisRaw("Vertical"));
            // This is not scaled by deltaTime, so a full axis moves speed units per frame, which
            // is 0.1 by default.
            transform.Translate(direction.x * speed, direction.y * speed, 0);
        }
    }
}

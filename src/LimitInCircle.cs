/*
 * While the mouse button is held, eases the object toward the cursor but keeps it within 2 units
 * of its start position; on release it eases back to the start.
 */
using UnityEngine;

public class LimitInCircle : MonoBehaviour
{

    public Vector3 mousePos;
    public Vector3 initialPos;
    void Start()
    {
        initialPos = transform.position;
    }

    void Update()
    {
        if (Input.GetMouseButton(0))
        {
            mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            mousePos.z = initialPos.z;

            Vector3 offset = mousePos - initialPos;
            // A cursor 5 units to the right gives an offset of (2, 0, 0).
            offset = Vector3.ClampMagnitude(offset, 2.0f);
            // Moves a frame-rate-scaled share of the remaining distance; at 60 fps, 15/60 covers
            // about a quarter of it each frame.
            transform.position = Vector3.Lerp(transform.position, initialPos + offset, Time.deltaTime * 15);

        }
        else
        {
            transform.position = Vector3.Lerp(transform.position, initialPos, Time.deltaTime * 15);

        }
    }
}

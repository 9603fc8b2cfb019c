/*
 * While the mouse button is held, follows the cursor and then forces the result into the
 * minX–maxX, minY–maxY box; on release it eases back to the start position.
 */
using UnityEngine;

public class LookAtMouse : MonoBehaviour
{

    public Transform Obj;

	// Use this for initialization
	void Start ()
	{
        // Overwrites any Obj set in the Inspector with this object's own transform.
        Obj = transform;
        initialPos = transform.position;
	}

    public float speed;

    Vector3 initialPos;

    public float minX;
    public float maxX;
    public float minY;
    public float maxY;

	// Update is called once per frame
	void Update () 
	{
		if(Input.GetMouseButton(0))
		{

            Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            // Keeps the current z, so only x and y follow the cursor.
            transform.position = Vector3.Lerp (transform.position, 
                new Vector3(mousePos.x, mousePos.y, transform.position.z), 
                Time.deltaTime * 10.0f);

            // Clamping after the lerp cuts the result back each frame: with maxX 2 and the cursor
            // at x = 5, x ends at 2.
            float x = Mathf.Clamp(transform.position.x, minX, maxX);
            float y = Mathf.Clamp(transform.position.y, minY, maxY);

            transform.position = new Vector3(x, y, transform.position.z);

        }
        else
        {

			

			// The return path is not clamped, so a start position outside the box is still
			// reached.
			transform.position = Vector3.Lerp (transform.position, initialPos, Time.deltaTime * 10.0f);

		}
	}
}

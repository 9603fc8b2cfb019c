using UnityEngine;

/// <summary>
/// Moves the object diagonally every frame and reverses an axis once its bound is reached.
/// </summary>
public class RandomMover : MonoBehaviour
{
    // Move speed, bounds
    private float moveSpeedX = 5.0f/1000f;
    private float moveSpeedY = 5.0f/1000f;
    private float minX = -3f;
    private float maxX = 3f;
    private float minY = 2.0f;
    private float maxY = 8.0f;

    // Start is called before the first frame update
    void Start()
    {
        RandomizeSpeedX();
    }

    private void RandomizeSpeedX()
    {
    }

    private void RandomizeSpeedY()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // The step is per frame and not scaled by time. At 0.005 units per frame, crossing x from
        // -3 to 3 takes 1200 frames.
        transform.position = transform.position + new Vector3(moveSpeedX, moveSpeedY, 0);
        CheckBounds();
     }

    // Sets the transform to move within the bounds
    private void SetToBounds()
    {
        float x = Mathf.Clamp(transform.position.x, minX, maxX);
        float y = Mathf.Clamp(transform.position.y, minY, maxY);
        transform.position = new Vector3(x, y, transform.position.z);
    }

    // Checks if transform has gone out of the screen bounds
    // Reverses direction if transform exceeds bounds
    private void CheckBounds()
    {
        // Only one axis can flip per frame, and x is checked first. At a corner, y flips only
        // after x is back inside its bound.
        if (transform.position.x >= maxX) { // UPPER X BOUND
            moveSpeedX = moveSpeedX * -1f;
        }
        else if (transform.position.x <= minX)
        { // LOWEST X BOUND
            moveSpeedX = moveSpeedX * -1f;
        }
        else if (transform.position.y >= maxY)
        { // UPPER Y BOUND
            moveSpeedY = moveSpeedY * -1f;
        }
        else if (transform.position.y <= minY)
        { // LOWEST Y BOUND
            moveSpeedY = moveSpeedY * -1f;
        }

    }
}

/*
 * Moves the object with the mouse, without easing, keeping the grab offset. The position is
 * clamped to the minX..maxX and minY..maxY box. Unlike DragObjectBase it stays where it was left
 * on release, and Update drives it every frame.
 */
using UnityEngine;

public class MicroScope : MonoBehaviour
{
    Vector3 orgPos;
    bool hits;

    bool ImClone;
    bool once;

    Vector2 initDef;
    public bool ShouldClone;
    public GameObject cloneObject;
    public float minX, maxX, minY, maxY;
    // Use this for initialization
    void Awake()
    {
        orgPos = transform.position;
    }
    // Use this for initialization
    void Start() { }
    void OnMouseDown()
    {
        hits = true;
    }
    void OnMouseUp()
    {
        hits = false;
    }
    public bool ShouldReset = true;
    public void UpdateFun()
    {
        if (hits)
        {
            if (!once)
            {
                // Offset captured once per drag so the grip point holds.
                initDef = (Vector2)(transform.position - Camera.main.ScreenToWorldPoint(Input.mousePosition));
                once = true;
            }
            if (ShouldClone)
            {
                return;
            }
            Vector3 curpos1 = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Placed at z -10 and then pushed 0.2 along Vector3.back, so the final z is -10.2.
            transform.position = new Vector3(curpos1.x + initDef.x, curpos1.y + initDef.y, -10.0f);
            transform.position += (Vector3.back * 0.2f);
            // Only x and y are clamped; with minX -2 and maxX 2, an x of 3.1 becomes 2.
            SetToBounds();

        }
        else
        {
            once = false;

        }
        // Any left-button release ends the drag, wherever the pointer is.
        if (Input.GetMouseButtonUp(0))
        {
            hits = false;
            if (ImClone)
            {
                Destroy(this.gameObject, 0.1f);
            }
        }

    }

    void SetToBounds()
    {
        float newX = Mathf.Clamp(gameObject.transform.position.x, minX, maxX);
        float newY = Mathf.Clamp(gameObject.transform.position.y, minY, maxY);
        gameObject.transform.position = new Vector3(newX, newY, gameObject.transform.position.z);
    }
    // Update is called once per frame
    void Update()
    {
        UpdateFun();
    }
}

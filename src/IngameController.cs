/*
 * Forces the in-game canvas active as soon as this object wakes.
 */
using UnityEngine;

public class IngameController : MonoBehaviour
{
    public GameObject ingameCanvas;

    void Awake()
    {
        ingameCanvas.SetActive(true);
    }

}

/*
 * Singleton that spawns a named pooled effect at a position with no rotation and returns the
 * spawned object.
 */
using UnityEngine;

public class EffectsController : MonoBehaviour {

    public static EffectsController instance;

    private void Awake()
    {
        instance = this;
    }
   public GameObject ShowEffect(string str, Vector3 pos)
    {
    return PoolingSystem.Instance.InstantiateAPS(str, pos, Quaternion.identity);
    }
}

// Stand-in for the PoolingSystem object pool: hands out copies of named prefabs, reusing inactive ones.
using System.Collections.Generic;
using UnityEngine;

public class PoolingSystem : MonoBehaviour
{
    public static PoolingSystem Instance;

    /// <summary>
    /// The prefabs the pool copies, found by name.
    /// </summary>
    public GameObject[] poolItems;
    readonly List<GameObject> pooled = new List<GameObject>();

    void Awake()
    {
        Instance = this;
    }

    public GameObject InstantiateAPS(string itemName, Vector3 position, Quaternion rotation)
    {
        GameObject item = pooled.Find(o => o != null && o.name == itemName && !o.activeSelf);
        if (item == null)
        {
            GameObject prefab = System.Array.Find(poolItems, p => p.name == itemName);
            if (prefab == null)
            {
                Debug.Log("PoolingSystem has no item " + itemName);
                return null;
            }
            item = (GameObject)Instantiate(prefab);
            item.name = itemName;
            pooled.Add(item);
        }
        item.transform.position = position;
        item.transform.rotation = rotation;
        item.SetActive(true);
        return item;
    }
}

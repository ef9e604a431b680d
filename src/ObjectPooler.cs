/*
 * Holds inactive instances of one prefab and hands out the first inactive one, adding a new
 * instance when all are in use. ObjectPooler.current is whichever pooler ran Awake last.
 * InitializePool must run before GetPooledObject; until then the list is null.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A simple extendable object pooler.
/// </summary>
public class ObjectPooler : MonoBehaviour {

    public enum PoolType
    {
        No_Effect,
        Explosion_Small,
        Explosion_Medium
    }

    public PoolType type;

    public static ObjectPooler current;
    public GameObject pooledObject;

    public List<GameObject> pooledObjects;

    private bool willGrow = true;

    void Awake()
    {
        current = this;
    }

    public void InitializePool(GameObject poolObj, int poolSize)
    {
        pooledObject = poolObj;

        pooledObjects = new List<GameObject>();

        for (int i = 0; i < poolSize; i++)
        {
            GameObject obj = Instantiate(pooledObject);
            obj.SetActive(false);
            pooledObjects.Add(obj);
        }
    }

    /// <summary>
    /// The returned object is still inactive, and the caller must activate it. Until it is
    /// activated, the next call returns the same object.
    /// </summary>
    public GameObject GetPooledObject()
    {
        for (int i = 0; i < pooledObjects.Count; i++)
        {
            if (!pooledObjects[i].activeInHierarchy)
            {
                return pooledObjects[i];
            }
        }

        // willGrow is set to true and never changed here, so the pool grows instead of returning
        // null.
        if (willGrow)
        {
            GameObject obj = Instantiate(pooledObject);
            obj.SetActive(false);
            pooledObjects.Add(obj);
            return obj;
        }


        return null;
    }

    public string GetPooledObjectName()
    {
        return pooledObject.name;
    }
}

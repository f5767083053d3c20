/*
 * Keeps one queue of inactive instances per prefab, keyed by the prefab Transform's instance id.
 * CreatePool fills a queue with capacity instances under a new parent GameObject. Reuse dequeues
 * one, activates it and calls ResetObject, and BackObjectToPool deactivates an object and enqueues
 * it again. The pool never grows, so reusing more objects than capacity before any return makes
 * Dequeue throw on an empty queue. An unpooled prefab throws on the dictionary lookup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PoolModule : BaseMonobehaviourObject
{
    public Dictionary<int, Queue<PoolableObject>> _poolDictionary = new Dictionary<int, Queue<PoolableObject>>();
    /// <summary>
    /// Method instatiates empty gameObject, puts it in queue (i.e. pool). Then instatiates prefabs, puts them in poolDataIndo (i.e dictionary) 
    /// and makes them children of previously built gameObject.
    /// </summary>
    /// <param name="prefab"></param>
    /// <param name="capacity"></param>
    /// <param name="name"></param>
    /// <param name="parent"></param>
    public GameObject CreatePool(Transform prefab, int capacity, string name, Transform parent)
    {
        GameObject _poolObject = new GameObject(name);
        _poolObject.transform.SetParent(parent);
        // Keying by the prefab's id lets Reuse find the pool from the same prefab; every instance
        // stores this key, not its own id.
        int _poolKey = prefab.GetInstanceID();
        Queue<PoolableObject> _poolableObjectsQueue = new Queue<PoolableObject>(capacity);

        for (int _i = 0; _i < capacity; _i++)
        {
            PoolableObject _poolObj = MainController.Instance.InstantiateModule.InstantiateObjectWithScript<PoolableObject>(prefab);
            _poolObj.SetPoolKey(_poolKey);
            _poolObj.gameObject.transform.SetParent(_poolObject.transform);
            _poolObj.Setup();
            // Setup runs once per instance at creation, while ResetObject runs on every reuse.
            _poolObj.gameObject.SetActive(false);
            _poolableObjectsQueue.Enqueue(_poolObj);
        }

        // Add throws if this prefab already has a pool.
        _poolDictionary.Add(_poolKey, _poolableObjectsQueue);
        return _poolObject;
    }

    /// <summary>
    /// Same as the overload above, but the pool object is parented to this PoolModule.
    /// </summary>
    public GameObject CreatePool(Transform prefab, int capacity, string name)
    {
        GameObject _poolObject = new GameObject(name);
        _poolObject.transform.SetParent(this.transform);
        int _poolKey = prefab.GetInstanceID();
        Queue<PoolableObject> _poolableObjectsQueue = new Queue<PoolableObject>(capacity);

        for (int _i = 0; _i < capacity; _i++)
        {
            PoolableObject _poolObj = MainController.Instance.InstantiateModule.InstantiateObjectWithScript<PoolableObject>(prefab);
            _poolObj.SetPoolKey(_poolKey);
            _poolObj.gameObject.transform.SetParent(_poolObject.transform);
            _poolObj.Setup();
            _poolObj.gameObject.SetActive(false);
            _poolableObjectsQueue.Enqueue(_poolObj);
        }

        _poolDictionary.Add(_poolKey, _poolableObjectsQueue);
        return _poolObject;
    }

    /// <summary>
    /// Method pulls out object that was previosly put in the pool
    /// </summary>
    /// <param name="prefab"></param>
    /// <returns></returns>
    public PoolableObject Reuse(Transform prefab)
    {
        int _poolKey = prefab.GetInstanceID();
        // Queues are first-in first-out, so the least recently returned object is reused first.
        PoolableObject _poolableToReuse = _poolDictionary[_poolKey].Dequeue();
        _poolableToReuse.gameObject.SetActive(true);
        _poolableToReuse.ResetObject();
        return _poolableToReuse;
    }

    public PoolableObject Reuse(Transform prefab, Transform _givenParentTransformObject)
    {
        int _poolKey = prefab.GetInstanceID();
        PoolableObject _poolableToReuse = _poolDictionary[_poolKey].Dequeue();
        // Objects keep this parent after being returned, since BackObjectToPool does not reparent
        // them.
        _poolableToReuse.transform.SetParent(_givenParentTransformObject);
        _poolableToReuse.gameObject.SetActive(true);
        _poolableToReuse.ResetObject();
        return _poolableToReuse;
    }

    /// <summary>
    /// Method deactivates passed object, then puts it back to the queue
    /// </summary>
    /// <param name="obj"></param>
    public void BackObjectToPool(PoolableObject obj)
    {
        int _poolKey = obj.ReadPoolKey();
        obj.gameObject.SetActive(false);
        // The key stored on the object selects the queue, which returns the object to its prefab's
        // pool.
        _poolDictionary[_poolKey].Enqueue(obj);

    }
}

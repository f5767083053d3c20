/*
 * Base class for pooled objects. The pool writes a key into PoolKey at creation, and Destroy hands
 * the object back to PoolModule under that key. Setup and ResetObject are empty hooks that
 * PoolModule calls at creation and on each reuse.
 */
using UnityEngine;

public class PoolableObject : BaseMonobehaviourObject
{
    [HideInInspector]
    public int PoolKey;

    /// <summary>
    /// Method generates Pool Key with gameObject.GetInstanceID() method
    /// </summary>
    /// <returns>_poolKey value</returns>
    public int GeneratePoolKey()
    {
        // This uses the object's own id, while PoolModule keys pools by the prefab's id through
        // SetPoolKey.
        return gameObject.GetInstanceID();
    }

    /// <summary>
    /// Method returns pool key value
    /// </summary>
    /// <returns></returns>
    public int ReadPoolKey()
    {
        return PoolKey;
    }

    /// <summary>
    /// Method sets pool key value
    /// </summary>
    /// <param name="_poolKey"></param>
    /// <returns></returns>
    public void SetPoolKey(int _poolKey)
    {
        PoolKey = _poolKey;
    }

    /// <summary>
    /// Method destroys Poolable Object
    /// </summary>
    public virtual void Destroy()
    {
        PoolModule.BackObjectToPool(this);
    }

    public virtual void Setup()
    {

    }

    public virtual void ResetObject()
    {

    }
}

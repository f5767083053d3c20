/*
 * A pooled point that, once given a target, moves toward it each time Follow is called. Catching
 * it moves it to another layer, and a pool reset moves it back.
 */
using UnityEngine;

public class Point : PoolableObject
{
    public float FollowSpeed;
    Collider2D _collider;
    Transform _followTransform;
    
	public void Follow()
    {
        // SetFollowTarget must be called before this, or there is no target to measure from.
        var distance = _followTransform.position - transform.position;
        // Each call closes the fraction deltaTime*FollowSpeed of the remaining gap; for example,
        // speed 5 at 0.02 s moves 10% of the way.
        Vector3 newPosition = new Vector3(transform.position.x + distance.x * Time.deltaTime * FollowSpeed,
            transform.position.y + distance.y * Time.deltaTime * FollowSpeed, transform.position.z + distance.z * Time.deltaTime * FollowSpeed); 
        transform.position = newPosition;
    }

    public void SetFollowTarget(Transform followTransform)
    {
        _followTransform = followTransform;
    }


    public void SetupAsCatched()
    {
        gameObject.layer = 8;
    }
    public override void ResetObject()
    {
        base.ResetObject();
        gameObject.layer = 1;
    }

    public override void Destroy()
    {
        base.Destroy();
        
    }
    void Awake()
    {
        _collider = GetComponent<Collider2D>();
    }

}

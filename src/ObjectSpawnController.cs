/*
 * Places pooled points or diamond blocks at a random whole-number x on a requested height, and
 * returns them to the pool once they fall far below the build pointer. TrySpawnObject first moves
 * this object to the chosen spot, then checks the pointer height and side raycasts, rolls a type
 * and spawns it. Each spawned object is queued in spawn order. PreformBehaviour trims that queue
 * from its front, while the two removal methods drop a single point or empty the queue entirely.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ObjectSpawnController : BaseMonobehaviourObject
{
    /// <summary>
    /// This object handles us spawning objects at required heights.
    /// </summary>

    private SpawnObjectType SpawnObjectType;
    private Collider2D collider2d;
    private Vector2 potentialObjectSpawnPosition;
    private Transform _prefab;
    private Queue<PoolableObject> spawnedObjects;   //Queue to pool spawned objacts. When out of range, a queue object gives back object to the pool.

    /// <summary>
    /// Spawning starts only once the build pointer's y exceeds this value.
    /// </summary>
    private float noSpawnHeightRange = 20;
    /// <summary>
    /// Minimum distance, in world units, that each side raycast's hit must report for the spot to
    /// count as clear; a side raycast that hits nothing is clear.
    /// </summary>
    private float obstacleToleranceDistance = 3;
    /// <summary>
    /// Objects lower than the build pointer's y minus this value are returned to the pool.
    /// </summary>
    private float bottomDestroyingRange = 150;

    //Called from elsewhere when SpawnGateReached
    public void PreformBehaviour()
    {
        // Only the front of the queue is tested, so at most one object is released per call.
        CheckIfAnyOutOfRangeObjectsToDestroy();

    }

    //Method for trying to spawn on certain height.
    //Gets called from WorldGenerator when Gate reached.
    public void TrySpawnObject(float yHeight)
    {
        // Moving first matters, because the raycasts and the spawned object's position both read
        // this object's position.
        SetObjectSpawnerAtPosition(yHeight);
        if (CheckIfSpawnConditionsReached()) //Check if requirements to be spawned are reached
        {
            RandomizeSpawnObjectType();
            SpawnObject();
        }
        else     //Else return from the method
        {
            return;
        }
    }


    /// <summary>
    /// Cycles through the queue exactly once and re-enqueues every entry except the given point, so
    /// the others keep their order. The removed point is not returned to the pool here.
    /// </summary>
    public void RemovePointFromOutOfRangeRemovalIterationQueue(Point _point)
    {
        int spawnedObjectQueueSize = spawnedObjects.Count;
        for (int i = 0; i < spawnedObjectQueueSize; i++)
        {
            PoolableObject _currentObject = spawnedObjects.Dequeue();
            if (_currentObject != _point)
            {
                spawnedObjects.Enqueue(_currentObject);
            }
        }

    }

    public void SetPosition(Vector3 position)
    {
        transform.position = position;
    }

    public void RemoveAllObjects()
    {
        // The size is read once because Dequeue shrinks the queue while the loop runs. Afterwards
        // the queue is empty and every entry has gone back to the pool.
        int spawnedObjectQueueSize = spawnedObjects.Count;
        for (int i = 0; i < spawnedObjectQueueSize; i++)
        {
            PoolModule.BackObjectToPool(spawnedObjects.Dequeue());
        }
    }



    //Check conditions to be spawned.
    //Objects are not spawned in the first screen space
    //or when the area around is not clear
    private bool CheckIfSpawnConditionsReached()
    {
        if (PlaygroundInstance.BuildPointer.transform.position.y > noSpawnHeightRange)
        {
            if (CheckIfAreaAroundIsClear())
            {
                return true;
            }
        }
        return false;
    }


    //Return objects to pool, if out of bottom range
    private void CheckIfAnyOutOfRangeObjectsToDestroy()
    {
        // Example: with the pointer at y 200, the threshold is 50.
        float destroyingHeight = PlaygroundInstance.BuildPointer.transform.position.y - bottomDestroyingRange;


        if (spawnedObjects.Count > 0)
        {
            // Entries are in spawn order, so only the oldest one is compared.
            if (spawnedObjects.Peek().transform.position.y < destroyingHeight)
            {
                PoolModule.BackObjectToPool(spawnedObjects.Dequeue());
            }

        }
    }

    //Use Raycasts to check if needed area is clear.
    private bool CheckIfAreaAroundIsClear()
    {
        //Implemented with raycasting left and right. If too close to a receiving hit, returns false. Otherwise true.


        RaycastHit2D rightHit = Physics2D.Raycast(transform.position, new Vector2(1, 0));
        RaycastHit2D leftHit = Physics2D.Raycast(transform.position, new Vector2(-1, 0));

        // A hit distance under 3 on either side blocks spawning.
        if (rightHit.collider != null && rightHit.distance < obstacleToleranceDistance)
        {
            return false; //hOLE NOT CLEAR
        }

        if (leftHit.collider != null && leftHit.distance < obstacleToleranceDistance)
        {
            return false; //hOLE NOT CLEAR
        }

        return true; //No holes, is clear
    }


    private void SpawnObject()
    {
        float scaleMultiplier;
        //Get prefab per type
        switch (SpawnObjectType)
        {
            case SpawnObjectType.diamondBlock:
                _prefab = PrefabCollection.DiamondPrefab;
                // Uses the float overload, so diamonds get a uniform scale between 1 and 2.5 on
                // all three axes.
                scaleMultiplier = Random.Range(1f, 2.5f);
                break;

            case SpawnObjectType.point:
                _prefab = PrefabCollection.PointPrefab;
                scaleMultiplier = 1;
                break;

            case SpawnObjectType.none:
                _prefab = null;
                scaleMultiplier = 1;
                break;

            default:
                _prefab = null;
                scaleMultiplier = 1;
                break;
        }

        //Get object from pool and set position, scale and rotation if prefab was defined
        if (_prefab != null)
        {
            PoolableObject spawnedObject = PoolModule.Reuse(_prefab);
            spawnedObject.transform.position = transform.position;
            spawnedObject.transform.localScale = new Vector3(scaleMultiplier, scaleMultiplier, scaleMultiplier);
            // Random tilt of 0 to 90 degrees around z only.
            spawnedObject.transform.rotation = Quaternion.Euler(new Vector3(0, 0, Random.Range(0f, 90f)));

            //Add to deletion queue
            spawnedObjects.Enqueue(spawnedObject);

        }
        else
        {
            Debug.Log("Prefab type not defined, object not spawned ");
        }
    }

    private void RandomizeSpawnObjectType()
    {
        //How often diamond spawns
        int spawnObjectTypeRatio = Random.Range(0, (3 + PlaygroundInstance.GameplayController.BlockSpawnRatio));
        // A roll above 6 matches no case, so the type from the previous roll is kept.
        switch (spawnObjectTypeRatio)
        {
            case 0:
                SpawnObjectType = SpawnObjectType.none;
                break;

            case 1:
                SpawnObjectType = SpawnObjectType.point;
                break;

            case 2:
                SpawnObjectType = SpawnObjectType.diamondBlock;
                break;

            case 3:
                SpawnObjectType = SpawnObjectType.diamondBlock;
                break;

            case 4:
                SpawnObjectType = SpawnObjectType.diamondBlock;
                break;

            case 5:
                SpawnObjectType = SpawnObjectType.diamondBlock;
                break;

            case 6:
                SpawnObjectType = SpawnObjectType.diamondBlock;
                break;
        }
    }

    private void SetObjectSpawnerAtPosition(float yHeight)
    {
        transform.position = new Vector2(RandomizeX(), yHeight);

    }

    private float RandomizeX()
    {
        // Uses the integer overload, so x is a whole number from -25 to 24.
        return Random.Range(-25, 25);
    }

    private void Awake()
    {
        collider2d = GetComponent<Collider2D>();
        // Starts with capacity for 64 entries and grows beyond that as needed.
        spawnedObjects = new Queue<PoolableObject>(64);
    }



}

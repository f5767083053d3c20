/*
 * Keeps a band of numbered height markers around the build pointer, spawning them above it and
 * returning them to the pool below it. Marks are queued in spawn order, which is also height
 * order. The oldest mark is therefore the lowest, and it is the only one checked for removal.
 */
using System.Collections.Generic;
using UnityEngine;

    public class HeightMarksController : BaseNonMonoBehaviourObject
    {
        public float xBaseMarksSpawnPosition = 25.5f;
        public float ZBaseMarksSpawnPosition = -0.5f;
        public int NextDistanceMarkHeight;
        public int SpawnRange = 250;
        public int DestroyRange = 250;
        public int MarkDistanceInterval = 50;
        public Queue<HeightMark> SpawnedHeightMarks;
        public HeightMarksController()
        {
            SpawnedHeightMarks = new Queue<HeightMark>();
            NextDistanceMarkHeight = 0;
        }
        public  void PreformBehaviour ()
        {
            TrySpawn();
            TryDestroy();
        }
        private void TrySpawn()
        {
            // Spawns at most one mark per call, at multiples of 50. With the pointer at 0, marks 0
            // through 200 appear over five frames, since 250 then fails the test.
            if (PlaygroundInstance.BuildPointer.transform.position.y > NextDistanceMarkHeight - SpawnRange)
            {
                HeightMark mark = PoolModule.Reuse(PrefabCollection.HeightMarkPrefab) as HeightMark;
                mark.transform.position = new Vector3(xBaseMarksSpawnPosition, NextDistanceMarkHeight, ZBaseMarksSpawnPosition);
                mark.SetNumber(NextDistanceMarkHeight);
                SpawnedHeightMarks.Enqueue(mark);
                NextDistanceMarkHeight += MarkDistanceInterval;
            }
        }
        private void TryDestroy()
        {
            if (SpawnedHeightMarks.Count >0)
            {
                Vector3 currentMarkPosition = SpawnedHeightMarks.Peek().transform.position;
                // A mark is returned only when it lies more than 250 units below the pointer, and
                // at most one is returned per call.
                if (currentMarkPosition.y < PlaygroundInstance.BuildPointer.transform.position.y - DestroyRange)
                {
                    HeightMark readyToDestroyMark = SpawnedHeightMarks.Dequeue();
                    PoolModule.BackObjectToPool(readyToDestroyMark);
                }
            }
            
        }
        public void Restart()
        {
            NextDistanceMarkHeight = 0;
            // Count is captured first because each Dequeue shrinks the queue.
            int numberOfSpawnedMarks = SpawnedHeightMarks.Count;
            for (int i = 0; i < numberOfSpawnedMarks ; i++)
            {
                PoolModule.BackObjectToPool(SpawnedHeightMarks.Dequeue());
            }
        }
    }

/*
 * Checks game rules on a live game from Play.Start: wall generation, the object spawner, the
 * object pool and click timing. Each test starts its own game and drives it by setting transforms,
 * calling controller methods directly or sending commands through Play.Type. Results are read back
 * through Play.Active, which lists the active objects of a type. SpawnerBetweenBounds places two
 * tall colliders at a chosen height, and SpawnedAt picks out the non-wall objects sitting exactly
 * at that height.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RuleTests
{
    [Theory]
    [InlineData(WallSide.RightWall, 5, 25, WallType.RightStraight, WallType.RightOut, WallType.RightIn)]
    [InlineData(WallSide.LeftWall, -25, -5, WallType.LeftStraight, WallType.LeftIn, WallType.LeftOut)]
    public void WallCornersStayInBoundsAndTypePrefabAndHeightFollowTheStep(WallSide side, int low, int high, WallType straight, WallType rightward, WallType leftward)
    {
        MainController game = Play.Start();
        PrefabCollection prefabs = game.PrefabCollection;
        // The array index is the absolute corner step, so a step of 0 expects Wall00Prefab and a
        // step of -3 expects Wall03Prefab.
        Transform[] prefabForStep = { prefabs.Wall00Prefab, prefabs.Wall01Prefab, prefabs.Wall02Prefab, prefabs.Wall03Prefab, prefabs.Wall04Prefab, prefabs.Wall05Prefab };
        var generator = new WallParametersGenerator();
        // The first wall is generated with no predecessor, and each loop pass then chains from the
        // previous wall.
        ConstructionParameters previous = generator.GenerateConstructionParameters(side);

        for (int i = 0; i < 300; i++)
        {
            ConstructionParameters next = generator.GenerateConstructionParameters(side, previous);
            int step = next.CornerPositionX - previous.CornerPositionX;

            Assert.InRange(next.CornerPositionX, low, high);
            Assert.InRange(step, -5, 5);
            // The sign of the step picks the type. On RightWall a step of +2 expects RightOut and
            // -2 expects RightIn, while on LeftWall the mapping is mirrored.
            Assert.Equal(step == 0 ? straight : step > 0 ? rightward : leftward, next.WallType);
            Assert.Same(prefabForStep[Math.Abs(step)], next.prefabType);
            // For example, previous YPosition 10 with YSize 1 and next YSize 2 gives 10 + 2 + 4 =
            // 16.
            Assert.Equal(previous.YPosition + 2 * previous.YSize + 2 * next.YSize, next.YPosition);
            previous = next;
        }
    }

    static List<PoolableObject> SpawnedAt(float height)
    {
        // The exact float comparison relies on spawns being placed at the height passed to
        // TrySpawnObject. Walls are excluded so that they are not counted.
        return Play.Active<PoolableObject>().FindAll(spawned => spawned.transform.position.y == height && !(spawned is Wall));
    }

    static ObjectSpawnController SpawnerBetweenBounds(MainController game, float height)
    {
        foreach (int x in new[] { -40, 40 })
        {
            // Each bound is 2 wide and 100 tall, centred at x = -40 or 40 at the spawn height.
            BoxCollider2D bound = new GameObject("Bound").AddComponent<BoxCollider2D>();
            bound.size = new Vector2(2, 100);
            bound.transform.position = new Vector3(x, height, 0);
        }
        return game.PlaygroundInstance.ObjectSpawnController;
    }

    [Fact]
    public void SpawnerNeedsHeightTwentyAndClearGroundAndGivesBackWhatFallsBelowRange()
    {
        MainController game = Play.Start();
        ObjectSpawnController spawner = SpawnerBetweenBounds(game, 5000);
        Transform buildPointer = game.PlaygroundInstance.BuildPointer.transform;
        // With the build pointer at y 20, thirty attempts must spawn nothing.
        buildPointer.position = new Vector3(0, 20, 0);
        for (int i = 0; i < 30; i++)
        {
            spawner.TrySpawnObject(5000);
        }

        Assert.Empty(SpawnedAt(5000));

        buildPointer.position = new Vector3(0, 100, 0);
        // The 60-wide block sits at the spawn height between the bounds, so it occupies the ground
        // and every attempt must fail.
        BoxCollider2D block = new GameObject("Block").AddComponent<BoxCollider2D>();
        block.size = new Vector2(60, 1);
        block.transform.position = new Vector3(0, 5000, 0);
        for (int i = 0; i < 30; i++)
        {
            spawner.TrySpawnObject(5000);
        }

        Assert.Empty(SpawnedAt(5000));

        block.gameObject.SetActive(false);
        for (int i = 0; i < 30; i++)
        {
            spawner.TrySpawnObject(5000);
        }
        int spawned = SpawnedAt(5000).Count;

        // Each attempt spawns at most one object, and at least one of thirty must succeed.
        Assert.InRange(spawned, 1, 30);

        // With the pointer 151 above the spawned objects, each PreformBehaviour call is expected
        // to give back one of them. It is called once per spawned object, so all of them should be
        // gone.
        buildPointer.position = new Vector3(0, 5151, 0);
        for (int i = 0; i < spawned; i++)
        {
            spawner.PreformBehaviour();
        }

        Assert.Empty(SpawnedAt(5000));

        // Side rays that hit nothing leave the spot clear.
        Play.Active<BoxCollider2D>().FindAll(bound => bound.gameObject.name == "Bound").ForEach(bound => bound.gameObject.SetActive(false));
        for (int i = 0; i < 30; i++)
        {
            spawner.TrySpawnObject(5000);
        }

        Assert.NotEmpty(SpawnedAt(5000));
    }

    [Fact]
    public void CaughtPointLeavesTheSpawnQueueSoCleaningTheLevelKeepsIt()
    {
        MainController game = Play.Start();
        ObjectSpawnController spawner = SpawnerBetweenBounds(game, 5000);
        game.PlaygroundInstance.BuildPointer.transform.position = new Vector3(0, 100, 0);
        Point point = null;
        // The loop stops at the first Point found, or after 100 attempts.
        for (int i = 0; i < 100 && point == null; i++)
        {
            spawner.TrySpawnObject(5000);
            point = SpawnedAt(5000).Find(spawned => spawned is Point) as Point;
        }
        Play.HoldBallAt(game, point.transform.position);
        // One frame with the ball held on the point lets the catch happen.
        Play.Type("frames 1");

        spawner.RemoveAllObjects();

        // A caught point is on layer 8 and stays active, while RemoveAllObjects removes every
        // other Point and Diamond.
        Assert.Equal(8, point.gameObject.layer);
        Assert.Equal(new List<PoolableObject> { point }, Play.Active<PoolableObject>().FindAll(spawned => spawned is Point || spawned is Diamond));
    }

    [Fact]
    public void PoolReusesTheOldestInstanceResetAndTakesItBackInactive()
    {
        MainController game = Play.Start();
        // The pool's queue is read directly, keyed by the prefab's instance id.
        Queue<PoolableObject> pool = game.PoolModule._poolDictionary[game.PrefabCollection.PointPrefab.GetInstanceID()];
        int size = pool.Count;
        PoolableObject oldest = pool.Peek();
        // The layer is set to 8 so that Reuse's reset back to 1 can be seen.
        oldest.gameObject.layer = 8;

        var point = (Point)game.PoolModule.Reuse(game.PrefabCollection.PointPrefab);

        Assert.Same(oldest, point);
        Assert.True(point.gameObject.activeSelf);
        Assert.Equal(1, point.gameObject.layer);
        Assert.Equal(size - 1, pool.Count);

        point.Destroy();

        Assert.False(point.gameObject.activeSelf);
        Assert.Equal(size, pool.Count);
        // Destroy puts the instance back at the tail of the queue.
        Assert.Same(point, pool.ToArray()[size - 1]);
    }

    [Fact]
    public void SecondClickWithinThreeTenthsOfASecondIsADoubleClickAndAfterItASingleOne()
    {
        MainController game = Play.Start();
        Play.Type("press StartRoundButton");
        Play.HoldBallAt(game, new Vector3(0, 12, 0));
        PlaygroundInstance playground = game.PlaygroundInstance;

        Play.Type("click 540 960");
        Assert.True(playground.InputAnswer.isClicked);
        Assert.False(playground.InputAnswer.isDoubleClicked);

        // Ten frames stays inside the three-tenths window, so the second click counts as a double
        // click.
        Play.Type("frames 10", "click 540 960");
        Assert.True(playground.InputAnswer.isDoubleClicked);

        // A click right after a double click is single, because the double click does not pair
        // with the next one.
        Play.Type("click 540 960");
        Assert.False(playground.InputAnswer.isDoubleClicked);

        // Eighteen frames goes past the window.
        Play.Type("frames 18", "click 540 960");
        Assert.True(playground.InputAnswer.isClicked);
        Assert.False(playground.InputAnswer.isDoubleClicked);
    }
}

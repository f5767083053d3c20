/*
 * Assembles a playground in a fixed order. It instantiates the PlaygroundInstance prefab, creates
 * the object pools, then creates the controllers and scene objects and hands them to
 * PlaygroundInstance.Build. The kick pointer is created before the player because Player.Setup
 * takes it. Pools exist before any wall is built, since WallBuilder takes walls from them through
 * PoolModule.Reuse.
 */
using UnityEngine;


/// <summary>
/// funcion of this is to build playground. BuildPools() creates the object pools used by the playground.
/// </summary>
public class PlaygroundBuilder : BaseNonMonoBehaviourObject {


    public PlaygroundBuilder() {

    }

    public PlaygroundInstance BuildPlayground() {
        var playground = InstantiateModule.InstantiateObjectWithScript<PlaygroundInstance>(PrefabCollection.PlaygroundPrefab);

        BuildPools();


        // GameplayController, WallController and HeightMarksController are plain objects made with
        // new. The kick pointer, player, build pointer and spawner are prefab instances, and only
        // their components are kept.
        var gameplayController = new GameplayController();
        var kickPointer = InstantiateModule.InstantiateObjectWithScript<KickPointer>(PrefabCollection.KickPointerPrefab);
        var player = InstantiateModule.InstantiateObjectWithScript<Player>(PrefabCollection.PlayerPrefab);
        player.Setup(kickPointer);
        var buildPointer = InstantiateModule.InstantiateObjectWithScript<BuildPointer>(PrefabCollection.BuildPointerPrefab);

        var wallController = new WallController();
        var spawnController = InstantiateModule.InstantiateObjectWithScript<ObjectSpawnController>(PrefabCollection.ObjectSpawnerPrefab);
        var heightMarksController = new HeightMarksController();


        // InputAnswer is not passed in, because PlaygroundInstance fills it from InputModule on
        // every gameplay step.
        playground.Build(gameplayController, player, spawnController, buildPointer, wallController, heightMarksController);

        return playground;
    }

    public void BuildPools() {

        // Each pool is created with a count of 25 under its own name.
        PoolModule.CreatePool(PrefabCollection.HeightMarkPrefab, 25, "HeightMarksPool");
        PoolModule.CreatePool(PrefabCollection.PointPrefab, 25, "PointsPool");
        PoolModule.CreatePool(PrefabCollection.DiamondPrefab, 25, "DiamondsPool");

        // There is one wall pool for each prefab that WallParametersGenerator.ChoosePrefab can
        // pick, covering corner steps of size 0 through 5.
        PoolModule.CreatePool(PrefabCollection.Wall00Prefab, 25, "Wall00Pool");
        PoolModule.CreatePool(PrefabCollection.Wall01Prefab, 25, "Wall01Pool");
        PoolModule.CreatePool(PrefabCollection.Wall02Prefab, 25, "Wall02Pool");
        PoolModule.CreatePool(PrefabCollection.Wall03Prefab, 25, "Wall03Pool");
        PoolModule.CreatePool(PrefabCollection.Wall04Prefab, 25, "Wall04Pool");
        PoolModule.CreatePool(PrefabCollection.Wall05Prefab, 25, "Wall05Pool");

    }
}

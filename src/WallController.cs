/*
 * Keeps two rising columns of walls around the build pointer. Each PreformBehaviour reads the
 * pointer's position and adds at most one wall when a side's top is less than UpperBuildRange
 * above the pointer. It then asks the spawner to try placing an object below the new wall, and
 * removes walls whose YPosition is more than BottomDestroyingRange below the pointer. The newest
 * wall on each side is tracked, because the next wall on that side is generated from its
 * parameters. BuildInitialWalls must run after RestartController and before PreformBehaviour,
 * since building up dereferences those newest walls.
 */
using System.Collections.Generic;
using UnityEngine;

public class WallController : BaseNonMonoBehaviourObject{

    public Vector2 BuildPointerPosition;

    public WallBuilder WallBuilder;

    /// <summary>
    /// Walls are added in build order, so the last element is the newest wall.
    /// </summary>
    public List<Wall> Walls;

    public Wall lastBuildWallOnTheLeftSide;
    public Wall lastBuildWallOnTheRightSide;

    public int UpperBuildRange=150;
    public int BottomDestroyingRange=150;

    public WallController() {
        WallBuilder = new WallBuilder();
        Walls = new List<Wall>();
    }

    /// <summary>
    /// Gives 0 while the side has no wall yet.
    /// </summary>
    private float rightWallHighestPoint {
        get {

            if (lastBuildWallOnTheRightSide==null) {
                return 0;
            }

            return lastBuildWallOnTheRightSide.ConstructionParameters.HighestPointY;
        }
    }

    private float leftWallHighestPoint {
        get {
            if (lastBuildWallOnTheLeftSide == null) {
                return 0;
            }

            return lastBuildWallOnTheLeftSide.ConstructionParameters.HighestPointY;
        }
    }

    private float rightWallUpperCornerPosition {
        get {

            if (lastBuildWallOnTheRightSide == null) {
                return 0;
            }

            return lastBuildWallOnTheRightSide.ConstructionParameters.CornerPositionX;
        }
    }

    private float leftWallUpperCornerPosition {
        get {
            if (lastBuildWallOnTheLeftSide == null) {
                return 0;
            }

            return lastBuildWallOnTheLeftSide.ConstructionParameters.CornerPositionX;
        }
    }



    public void PreformBehaviour() {
        GetBuildPointerPosition();

        if (BuildWallsIfNeedToBuildUp()) {
            // The spawn height is 5 below the y position of the wall just added.
            PlaygroundInstance.ObjectSpawnController.TrySpawnObject(Walls[Walls.Count - 1].transform.position.y-5);
        }

        DestroyIfOutOfRange();
    }

    /// <summary>
    /// This is a linear search by key. When nothing matches, it logs and returns the first wall
    /// instead of null, which throws if the list is empty.
    /// </summary>
    public Wall FindWallWithKey(int _wallKey) {
        for (int i = 0; i < Walls.Count; i++) {
            if(Walls[i].WallKey== _wallKey) {
                return Walls[i];
            }
        }

        Debug.Log("wall Not found");
        return Walls[0];

    }

    public void RestartController() {
        DestroyAllWalls();

        // Clearing these makes the highest-point getters return 0 again, ready for
        // BuildInitialWalls.
        lastBuildWallOnTheLeftSide = null;
        lastBuildWallOnTheRightSide = null;
    }

    public void BuildInitialWalls() {
        //right wall

        WallBuilder.GenerateConstructionParameters(WallSide.RightWall);
        // These first walls are generated from the preset base parameters, with corners at +10 and
        // -10.
        Wall firstWall = WallBuilder.Build();

        lastBuildWallOnTheRightSide = firstWall;
        Walls.Add(firstWall);
        
        //left wall

        WallBuilder.GenerateConstructionParameters(WallSide.LeftWall);
        Wall secondWall = WallBuilder.Build();
        lastBuildWallOnTheLeftSide=secondWall;
        Walls.Add(secondWall);
    }

    private bool BuildWallsIfNeedToBuildUp() {

        //right wall

        if (BuildPointerPosition.y + UpperBuildRange > rightWallHighestPoint) {
     
            // For example, with the pointer at y 20 and a range of 150, this side keeps growing
            // while its top is below 170.
            WallBuilder.GenerateConstructionParameters(WallSide.RightWall, lastBuildWallOnTheRightSide.ConstructionParameters);
            Wall wall = WallBuilder.Build();
            lastBuildWallOnTheRightSide = wall;
            Walls.Add(wall);
            // Returning here adds one wall per call, and the left side is only checked once the
            // right side is high enough.
            return true;
        }

        if (BuildPointerPosition.y + UpperBuildRange > leftWallHighestPoint) {
      
            WallBuilder.GenerateConstructionParameters(WallSide.LeftWall, lastBuildWallOnTheLeftSide.ConstructionParameters );
            Wall wall = WallBuilder.Build();
            lastBuildWallOnTheLeftSide = wall;
            Walls.Add(wall);
            return true;

        }

        return false;

    }

    private void DestroyIfOutOfRange() {

        // For example, a pointer at y 400 gives a bound of 250, and every wall whose YPosition is
        // below 250 is removed.
        float boundPoint = BuildPointerPosition.y-BottomDestroyingRange;

            // Walking backwards lets RemoveAt run without shifting entries that are still to be
            // visited.
            for (int i = Walls.Count-1; i >= 0; i--) {

                if (Walls[i].ConstructionParameters.YPosition < boundPoint ) { 
                    var wall = Walls[i];
                    Walls.RemoveAt(i);
                    wall.Destroy();
                }
            }
       
    }

    private void GetBuildPointerPosition() {
        BuildPointerPosition = PlaygroundInstance.BuildPointer.transform.position;
    }

    private void DestroyAllWalls() {
        if (Walls.Count > 0) {
            for (int i = Walls.Count-1; i >= 0; i--) {
                var wall = Walls[i];
                Walls.RemoveAt(i);
                wall.Destroy();
            }
        }
    }
}

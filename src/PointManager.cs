    /// <summary>
    /// Carries up to three collected points around the player. The constructor spawns a
    /// FollowGeometricSystem parented to the player, and its orbit anchors serve as follow targets.
    /// AddPoint claims the next anchor and stores the point. RemovePoint frees the last anchor and
    /// destroys the newest point, so it needs at least one held point. EmptyPointsCarrier releases
    /// all anchors and destroys every held point. The anchor count and the point count thus move
    /// together. Callers should check CheckIfAbleToCollectPoint before AddPoint. PreformBehaviour
    /// runs each frame, advancing the orbit and then letting each held point follow its anchor.
    /// </summary>
    public class PointManager : BaseNonMonoBehaviourObject {
    public FollowGeometricSystem FollowGeometricSystem;

    public PointManager(Player player)
    {
        FollowGeometricSystem = InstantiateModule.InstantiateObjectWithScript<FollowGeometricSystem>(PrefabCollection.FollowGeometricSystemPrefab);
        FollowGeometricSystem.transform.position = player.transform.position;
        FollowGeometricSystem.transform.SetParent(player.transform);
    }

    public void PreformBehaviour()
    {
        FollowGeometricSystem.PreformBehaviour();
        for (int i = 0; i < _numberOfpoints; i++)
        {
            _points[i].Follow();
        }
    }

    private int _numberOfpoints;
    private int _maxCollectedPointNumber = 3 ;
    private Point[] _points = new Point[3];

    public void EmptyPointsCarrier()
    {
        FollowGeometricSystem.ResetSystem();
        if (_numberOfpoints > 0)
        {
            for (int i = 0; i < _numberOfpoints; i++)
            {
                _points[i].Destroy();
            }
            _numberOfpoints = 0;
        }
    }

    public void RemovePoint()
    {
        FollowGeometricSystem.EmptyLastSlot();
        _points[_numberOfpoints-1].Destroy();
        _numberOfpoints --;
    }
    public void AddPoint(Point addedPoint)
    {
         addedPoint.SetupAsCatched();
         addedPoint.SetFollowTarget(FollowGeometricSystem.GetEmptySlot());

        _points[_numberOfpoints] = addedPoint;
        _numberOfpoints ++;
    }
    public bool CheckIfAbleToCollectPoint()
    {
        if (_numberOfpoints < _maxCollectedPointNumber)
        {
            return true;
        }
        return false;
    }
    public int GetCatchedPointsCount()
    {
        return _numberOfpoints;
    }
}

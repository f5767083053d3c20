/*
 * Moves three orbit anchors around its own transform along animation curves. When the markers are
 * visible, it eases one marker toward each anchor. Awake builds the markers, the anchors and the
 * CycleTimer, and PreformBehaviour must then run each frame to advance the cycle and place the
 * anchors. Other code borrows anchors as follow targets through GetEmptySlot, EmptyLastSlot and
 * ResetSystem, which only move a usage counter and never touch the anchors themselves.
 */
using UnityEngine;

public class FollowGeometricSystem : BaseMonobehaviourObject
{
    public AnimationCurve xPhasePattern1;
    public AnimationCurve zPhasePattern1;
    public AnimationCurve yPhasePattern1;

    public AnimationCurve xPhasePattern2;
    public AnimationCurve zPhasePattern2;
    public AnimationCurve yPhasePattern2;

    public AnimationCurve xPhasePattern3;
    public AnimationCurve zPhasePattern3;
    public AnimationCurve yPhasePattern3;

    public AnimationCurve xPhasePattern4;
    public AnimationCurve zPhasePattern4;
    public AnimationCurve yPhasePattern4;

    public CycleTimer _cycleTimer;

    /// <summary>
    /// Index i in both arrays pairs a marker with the anchor it chases.
    /// </summary>
    private GeometricPoint[] _geometricPoints = new GeometricPoint[3];
    private Transform[] _geometricPointsTransforms = new Transform[3];
    private float followSpeed = 2f;
    private bool areGeometricPointsVisible = false;
    private int numberOfUsedSlots;
    public float OrbitationDistanceMultiplier;

    public void PreformBehaviour()
    {
        _cycleTimer.UpdateTimer();
        float currentSinCycleTime = _cycleTimer.GetCurrentCycleTime();
        for (int i = 0; i < _geometricPointsTransforms.Length; i++)
        {
            // Cycle time spans 0 to 60, so an offset of 20 per index spaces the three anchors a
            // third of a cycle apart. At time 10 they sample 10, 30 and 50.
            float timeOffset = i * 20;
            float xPosition = xPhasePattern1.Evaluate(currentSinCycleTime + timeOffset) * OrbitationDistanceMultiplier;
            float yPosition = yPhasePattern1.Evaluate(currentSinCycleTime + timeOffset) * OrbitationDistanceMultiplier;
            float zPosition = zPhasePattern1.Evaluate(currentSinCycleTime + timeOffset) * OrbitationDistanceMultiplier;
            _geometricPointsTransforms[i].localPosition = new Vector3(xPosition, yPosition, zPosition);
        }

        if (areGeometricPointsVisible)
        {
            PreformGeometricPointsFollow();
        }
    }

    void PreformGeometricPointsFollow()
    {
        for (int i = 0; i < _geometricPoints.Length; i++)
        {
            Vector2 wayVector = (_geometricPointsTransforms[i].position - _geometricPoints[i].transform.position);
            // Each frame closes a deltaTime × 2 share of the remaining gap, so a marker slows as
            // it nears its anchor. The Vector2 cast means the z distance is not followed.
            _geometricPoints[i].transform.position += (Vector3)wayVector * Time.deltaTime * followSpeed;
        }
    }

    public void SetGeometricPointsVisibility(bool isVisible)
    {
        areGeometricPointsVisible = isVisible;
        for (int i = 0; i < _geometricPoints.Length; i++)
        {
            _geometricPoints[i].gameObject.SetActive(isVisible);
        }
    }

    public Transform GetEmptySlot()
    {
        // Slots are handed out in index order. Callers may hold at most three at once, because the
        // counter indexes a three-element array.
        numberOfUsedSlots ++;
        return _geometricPointsTransforms[numberOfUsedSlots-1];
    }
    public void EmptyLastSlot()
    {
        numberOfUsedSlots--;
    }
    public void ResetSystem()
    {
        numberOfUsedSlots = 0;
    }

    public void Awake()
    {
        for (int i = 0; i < _geometricPointsTransforms.Length ; i++)
        {
            _geometricPoints[i] = InstantiateModule.InstantiateObjectWithScript<GeometricPoint>(PrefabCollection.GeometricPointPrefab);
            _geometricPoints[i].transform.SetParent(transform);
            _geometricPointsTransforms[i] = InstantiateModule.InstantiateEmptyGameObject("pointTransform").transform;
            _geometricPointsTransforms[i].SetParent(transform);
        }
        _cycleTimer = new CycleTimer();
    }

}

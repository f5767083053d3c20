/*
 * A pooled wall segment that places itself from its ConstructionParameters and reports trigger
 * contacts to the playground by its key. Every Awake takes the next value of the static
 * WallKeyCount, so keys are 1, 2, 3 and so on in the order walls wake.
 */
using UnityEngine;

public class Wall : PoolableObject {

    public static int WallKeyCount;
    public WallSide WallSide;

    public WallType WallType;

    public int AngleStepValue;

    public int WallKey;
    public ConstructionParameters ConstructionParameters;
    public Collider2D InteractionTriggerCollider;
    public Collider2D WallCollider;

    public int ZBaseSize= 4;

    public void Awake() {
        GenerateWallKey();
    }

    public void ApplyConstructionParameters() {

        WallType = ConstructionParameters.WallType;
        WallSide = ConstructionParameters.WallSide;

        Vector3 position = new Vector3(ConstructionParameters.XPosition,ConstructionParameters.YPosition , 0);
        // The x rotation is 180 when the corner stepped toward the center, which flips the slant.
        // The y rotation is 180 for right walls, which mirrors them.
        Vector3 rotation = new Vector3(ConstructionParameters.XRotationTransformationRepresentingAnglePolarization, ConstructionParameters.YRotationTransformationRepresentingSide, 0);

        transform.rotation = Quaternion.Euler(rotation);
        transform.position = position;
        // Only the height scales with YSize, while x stays 1 and z uses ZBaseSize.
        transform.localScale = new Vector3(1, ConstructionParameters.YSize, ZBaseSize);
    }

    private void OnTriggerEnter2D(Collider2D collision) {
        // OnTriggerEnter2D fires for any collider entering a trigger on this object, and no check
        // is made on what entered before the key is reported.
        PlaygroundInstance.InteractionBegunWithWall(WallKey);

    }

    public void GenerateWallKey() {
        WallKeyCount++;
        WallKey = WallKeyCount;
    }
}

/*
 * Moves this object to mark the next height where building can happen, either to an absolute
 * position or by a relative y step.
 */
using UnityEngine;

public class BuildPointer : MonoBehaviour
{
    //Building pointer is the object, which points to next height where something can be build.

    public void IncrementHeight(float yIncrementValue)
    {
        float currentYPosition = transform.position.y;
        // Only y changes; x and z are kept.
        Vector3 newPosition = new Vector3(transform.position.x, (currentYPosition + yIncrementValue), transform.position.z);
        SetPosition(newPosition);
    }

    public void SetPosition(Vector3 _newPosition)
    {
        transform.position = _newPosition;
    }


}

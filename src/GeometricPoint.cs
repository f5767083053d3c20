/*
 * A component type with empty Start and Update bodies, so it adds no per-frame behaviour.
 */
using UnityEngine;

public class GeometricPoint : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

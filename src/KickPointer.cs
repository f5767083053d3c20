/*
 * Positions and rotates an aiming pointer in world space and gives an aim vector measured from a
 * pivot point. The pointer hides itself on load until Activate is called.
 */
using UnityEngine;

public class KickPointer:BaseMonobehaviourObject
{
	 public Transform directionPoint;
	 public Transform pivotPoint;
	 public Vector2 GetPointerVector()
	{
		return directionPoint.position - pivotPoint.position;
	} 
	public void SetAngle(float _angle)
	{
		// Replaces the whole rotation with a spin about the Z axis, given in degrees.
		this.transform.rotation = Quaternion.Euler(new Vector3(0f,0,_angle));
	}
	public void SetPosition(Vector2 _newPosition)
	{
		this.transform.position = _newPosition;
	}
	public void Activate()
	{
		gameObject.SetActive(true);
	} 
	public void Deactivate()
	{
		gameObject.SetActive(false);
	}
		 
	void Awake()
	{
		gameObject.SetActive(false);
	}
}

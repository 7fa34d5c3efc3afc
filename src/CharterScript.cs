using UnityEngine;

/// <summary>
/// Walks a passenger, civilian or traffic car along path while enabled: the children of path are
/// its points in order. It faces the next point, moves at speed and stops at the last point.
/// </summary>
public class CharterScript : MonoBehaviour
{
	public Transform path;
	public float speed = 2f;
	/// <summary>
	/// Shadows Component.tag; the traffic car's number, 1-based, read by heicalcollision.
	/// </summary>
	public int tag;
	int point;

	// Update is called once per frame
	void Update ()
	{
		if (point >= path.childCount)
			return;
		Transform next = path.GetChild (point);
		transform.LookAt (next);
		transform.position = Vector3.MoveTowards (transform.position, next.position, speed * Time.deltaTime);
		if (transform.position == next.position)
			point++;
	}
}

/*
 * Draws each waypoint in the editor as a sphere in its colour, plus an optional named icon placed
 * 1.5 radii above it; a radius of 0.25 puts the icon 0.375 units higher.
 */
using UnityEngine;

public class Waypoint : MonoBehaviour 
{
	public Color color;
	public string iconName;
	public float radius = 0.25f;
	public float delay;
	public float angle;
	public string callFunction;
    public string callExitFunction;
	public float newMoverSpeed;

	void OnDrawGizmos()
	{
		Gizmos.color = color;
		Gizmos.DrawSphere(this.transform.position, radius);
		
		// An empty icon name draws only the sphere.
		if(iconName != "")
			Gizmos.DrawIcon(new Vector3(transform.position.x, transform.position.y+(radius * 1.5f), transform.position.z), iconName, true);
	}
}

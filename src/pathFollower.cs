/*
 * Moves the object toward the current waypoint at speed units per second and faces it. It advances
 * to the next point when the distance measured before this frame's move is under reachDistance,
 * and it wraps to the first point after the last.
 */
using UnityEngine;

public class pathFollower : MonoBehaviour {

	public Transform[] path;
	[HideInInspector]
	public float speed;
	[HideInInspector]
	public float reachDistance = 0.5f;

	[HideInInspector]
	int currentPoint;
	bool is_gunshoot;
	// Use this for initialization
	void Start () {
		speed = 2;
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 dir = path[currentPoint].position - transform.position;
		transform.position = Vector3.MoveTowards(transform.position,path[currentPoint].position,Time.deltaTime*speed);

		transform.LookAt(path[currentPoint]);

		if(dir.magnitude < reachDistance)
		{
			currentPoint++;
		}
		if(currentPoint>=path.Length)
		{
			currentPoint = 0;
		}

	}
}

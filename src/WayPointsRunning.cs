/*
 * Moves a Rigidbody through waypooints in order by setting its velocity toward the current point
 * every frame. Once within one unit of that point, it moves on to the next one. After the last
 * point, it either loops back to the first or stops, depending on doPatrol.
 */
using UnityEngine;

public class WayPointsRunning : MonoBehaviour {

	public bool doPatrol= true;
	public Transform[] waypooints;
	public float Speed;
	public int curwayPoint;
	public Vector3 Target;
	public Vector3 MoveDirection;
	public Vector3 Velocity;
	public Animation anim;
	public AnimationClip runAnimation;
	public AnimationClip walkAnimation;
	
	void Start () 
	{
		Time.timeScale = 1f;
	}
	

void Update () 
	{
		anim.Play (runAnimation.name);
		anim.Stop (walkAnimation.name);
			
		if (curwayPoint < waypooints.Length) {
	
			Target = waypooints [curwayPoint].position;
			MoveDirection = Target - transform.position;
			Velocity = GetComponent<Rigidbody> ().velocity;
			// Example: at 0.8 units away, the index moves on, and this frame keeps the velocity
			// read back from the Rigidbody.
			if (MoveDirection.magnitude < 1) { 
				curwayPoint++;
			} else {
				Velocity = MoveDirection.normalized * Speed;
			
	
			}
		}
		else if (doPatrol)
		{
			curwayPoint=0;
		}
		else 
			{
			Velocity = Vector3.zero;
			
			}

	GetComponent<Rigidbody> ().velocity = Velocity;

		transform.LookAt (Target);
	}

}

/*
 * Moves a character to a target transform and seats it there. Walk or SitInCar store the target,
 * and Update walks and animates toward it each frame. StandOut puts the character at a stand point
 * and destroys it five seconds later.
 */
using UnityEngine;

public class AgentPick : MonoBehaviour
{
	private Animator Anim;
	public Transform targetPoint;
	public Transform seat;
	bool canWalk;
	bool canSit;

	void Start ()
	{
		Anim = GetComponent<Animator>();
		Anim.SetBool("Walk",false);
		Anim.SetBool("Sit",false);
	}

	public void Walk(Transform stopPoint,Transform sitPoint,bool w)
	{
		targetPoint = stopPoint;
		seat = sitPoint;
		canWalk = w;
	}

	public void StandOut(Transform standPoint)
	{
		targetPoint = null;
		canWalk = canSit = false;
		print(standPoint.gameObject.name);
		transform.position = standPoint.position;
		transform.rotation = standPoint.rotation;
		transform.parent = standPoint;
		Anim.SetBool("Walk",false);
		Anim.SetBool("Sit",false);
		transform.parent = null;
		Destroy(gameObject,5);
	}

	public void SitInCar(Transform sitPoint,bool s)
	{
		targetPoint = sitPoint;
		canSit = s;
	}

	void Update ()
	{
		if (targetPoint != null)
		{
			// The flags are worked out again from distance on every frame. MoveTowards with
			// Time.deltaTime moves one unit per second, so from 5 units away the character walks
			// about 3 seconds before it is inside the 2-unit range. Zeroing y keeps the turn
			// horizontal.
			if (Vector3.Distance(targetPoint.position,transform.position) > 2)
			{
				transform.position = Vector3.MoveTowards(transform.position,targetPoint.position,Time.deltaTime);
				Vector3 pos = targetPoint.position - transform.position;
				pos.y = 0;
				Quaternion lookPos = Quaternion.LookRotation(pos);
				transform.rotation = Quaternion.Slerp(transform.rotation,lookPos,Time.deltaTime*2);
				canSit = false;
				canWalk = true;
			}else{
				canSit = true;
				canWalk = false;
			}

			if (canWalk)
			{
				Anim.SetBool("Walk",true);
				Anim.SetBool("Sit",false);
			}else if (canSit)
			{
				Anim.SetBool("Walk",false);
				Anim.SetBool("Sit",true);
				// Seating reads seat, which must already be set by Walk or in the inspector. While
				// in range, the character is parented to the target and snapped to the seat on
				// every frame.
				transform.parent = targetPoint;
				transform.position = seat.position;
				transform.rotation = seat.rotation;
			}else{
				Anim.SetBool("Walk",false);
				Anim.SetBool("Sit",false);
			}
		}
	}
}

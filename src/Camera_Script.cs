/*
 * Moves this camera each frame after other updates, choosing by the match state held in an
 * InGameState_Script on the same object: in open play it trails the target, and during corners it
 * sits behind the player taking the kick.
 */
using UnityEngine;

public class Camera_Script : MonoBehaviour {

	public Transform target;
	public Vector3 targetOffsetPos;
	
	private Vector3 oldPos;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void LateUpdate ()
	{
		if (GetComponent<InGameState_Script>().state == InGameState_Script.InGameState.ONGOING ||
		    GetComponent<InGameState_Script>().state == InGameState_Script.InGameState.GOAL_KICK_RUNNING ||
		    GetComponent<InGameState_Script>().state == InGameState_Script.InGameState.GOAL_KICK_KICKING ||
		    GetComponent<InGameState_Script>().state == InGameState_Script.InGameState.PREPARE_TO_KICK_OFF)
		{
			oldPos = transform.position;
			Vector3 targetPos = new Vector3(target.position.x + targetOffsetPos.x, target.position.y + targetOffsetPos.y, target.position.z + targetOffsetPos.z);
			
			// Each axis moves 5% of the remaining gap per frame, so from x 0 toward 10 it reaches
			// 0.5, then 0.975; the trail therefore depends on frame rate.
			float posX = Mathf.Lerp(oldPos.x,targetPos.x, 0.05f);
			float posY = Mathf.Lerp(oldPos.y,targetPos.y, 0.05f);
			float posZ = Mathf.Lerp(oldPos.z,targetPos.z, 0.05f);
			
			transform.position = new Vector3(posX,posY,posZ);
			
			transform.LookAt(target);
		}
		
		if (GetComponent<InGameState_Script>().state == InGameState_Script.InGameState.CORNER_CHASING ||
		    GetComponent<InGameState_Script>().state == InGameState_Script.InGameState.CORNER_DOING)
		{
			GameObject candidate = GetComponent<InGameState_Script>().candidateToThrowIn;
			if (candidate)
			{
				// Snaps, without easing, to 15 units behind and 3 above the candidate; if there is
				// no candidate the camera is left where it is.
				transform.position = candidate.transform.position - candidate.transform.forward*15.0f + candidate.transform.up*3.0f;
				transform.LookAt(target);
			}
		}
	
	}
}

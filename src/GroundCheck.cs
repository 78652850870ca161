/*
 * Marks the parent PlayerController's left or right side as grounded while this trigger overlaps a
 * collider tagged "Ground", and clears it on exit; isLeft picks the side.
 */
using UnityEngine;

public class GroundCheck : MonoBehaviour {

	public bool isLeft;  

	void OnTriggerStay2D(Collider2D coll){
		if(coll.gameObject.tag == "Ground"){
			
			if(isLeft){
				transform.parent.GetComponent<PlayerController>().leftOnGround = true;
			}
			
			else{
				transform.parent.GetComponent<PlayerController>().rightOnGround=true;
			}
		}
	}
	
	void OnTriggerExit2D (Collider2D coll){
		if(coll.gameObject.tag == "Ground"){
			
			if(isLeft){
				transform.parent.GetComponent<PlayerController>().leftOnGround = false;
			}
			else{
				transform.parent.GetComponent<PlayerController>().rightOnGround= false;
			}
		}
	}
}

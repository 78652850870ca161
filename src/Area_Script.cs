using UnityEngine;

public class Area_Script : MonoBehaviour {

	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Any keeper leaving this area is sent back home. The tagged object must carry
	/// GoalKeeper_Script.
	/// </summary>
	void OnTriggerExit(Collider coll){
		
		if (coll.gameObject.tag == "GoalKeeper" || coll.gameObject.tag == "GoalKeeper_Oponent") {
			
			coll.gameObject.GetComponent<GoalKeeper_Script>().state = GoalKeeper_Script.GoalKeeper_State.GO_ORIGIN;
		}
	}
	
	
}

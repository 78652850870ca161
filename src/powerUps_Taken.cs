/*
 * Makes a pickup react when the ball passes through it: while power-ups are switched on in
 * MainScript, it plays a pop sound, spawns a copy of MainScript's taken effect at the ball, and
 * applies one effect on the ball's powerUps_ component, chosen by thisPowerUp and this object's
 * own name. The side that gets the effect comes from the ball's lastHit, so effects named Own go
 * to the team that last touched the ball and those named Opp go to the other team.
 */
using UnityEngine;



public class powerUps_Taken : MonoBehaviour {

	MainScript m;
	powerUps_ u;

	public string thisPowerUp;

	// Use this for initialization
	void Start () {

		// Both references are looked up by object name once in Start, so a MainObj and a
		// SoccerBall must exist in the scene before this pickup starts.
		m = GameObject.Find ("MainObj").GetComponent<MainScript> ();
		u = GameObject.Find ("SoccerBall").gameObject.GetComponent<powerUps_>();


	}
	
	// Update is called once per frame
	void Update () {
	


	}

	void OnTriggerEnter(Collider coll){

		if (m.powerUps) {
		
			if (coll.gameObject.name == "SoccerBall") {
				
				print ("Ball triggered to powerup.");
				
				GameObject.FindWithTag ("effectSource").gameObject.GetComponent<effectController> ().playPopTake ();
				// The effect copy is spawned before any name check, so it appears even when no
				// branch below matches.
				GameObject pickupEffect = Instantiate (m.takenObj, coll.gameObject.transform.position, Quaternion.identity);
				pickupEffect.SetActive (true);



				// A pickup whose name matches no branch under its colour is not destroyed, so it
				// stays in place and fires again on the next pass.
				if (thisPowerUp == "yellow") {

					if (gameObject.name == "YELLOWpowerupballBiggerObj") {
						u.ballBig ();
						Destroy (gameObject);
					} else if (gameObject.name == "YELLOWpowerupballSmallerObj") {
						u.ballSmall ();
						Destroy (gameObject);
					}

				} else if (thisPowerUp == "green") {
					
					if (gameObject.name == "GREENpowerupHeadOwnIncrease") {
						// lastHit "red" maps to index 0 and "blue" to index 1 for effects on the
						// hitter's own side; any other value applies nothing, yet the pickup is
						// still destroyed.
						if (u.lastHit == "red") {
							u.PlayerHeadIncrease (0);	
						} else if (u.lastHit == "blue") {
							u.PlayerHeadIncrease (1);
						} else {
						}
						Destroy (gameObject);
					}

					if (gameObject.name == "GREENpowerupHeadOppDecrease") {
						if (u.lastHit == "red") {
							// Opponent effects flip the index: a red last hit targets index 1, a
							// blue one index 0.
							u.PlayerHeadDecrease (1);	
						} else if (u.lastHit == "blue") {
							u.PlayerHeadDecrease (0);
						} else {
						}
						Destroy (gameObject);
					}

					if (gameObject.name == "GREENpowerupPlayerJumpIncrease") {
						if (u.lastHit == "red") {
							u.PlayerJumpIncrease (0);	
						} else if (u.lastHit == "blue") {
							u.PlayerJumpIncrease (1);
						} else {
						}
						Destroy (gameObject);
					}

					if (gameObject.name == "GREENpowerupPlayerOppFreeze") {
						if (u.lastHit == "red") {
							u.PlayerFreeze (1);	
						} else if (u.lastHit == "blue") {
							u.PlayerFreeze (0);
						} else {
						}
						Destroy (gameObject);
					}

					// Passes the same index as the own-basket decrease below, so these two names
					// make identical calls.
					if (gameObject.name == "GREENpowerupBasketSmaller") {
						if (u.lastHit == "red") {
							u.PlayerBasketDecrease (0);	
						} else if (u.lastHit == "blue") {
							u.PlayerBasketDecrease (1);
						} else {
						}
						Destroy (gameObject);
					}


					if (gameObject.name == "GREENpowerupBasketOwnDecrease") {
						if (u.lastHit == "red") {
							u.PlayerBasketDecrease (0);	
						} else if (u.lastHit == "blue") {
							u.PlayerBasketDecrease (1);
						} else {
						}
						Destroy (gameObject);
					}

					if (gameObject.name == "GREENpowerupBasketOppIncrease") {
						if (u.lastHit == "red") {
							u.PlayerBasketIncrease (1);	
						} else if (u.lastHit == "blue") {
							u.PlayerBasketIncrease (0);
						} else {
						}
						Destroy (gameObject);
					}
				} else if (thisPowerUp == "red") {

					if (gameObject.name == "REDpowerupHeadOppIncrease") {
						if (u.lastHit == "red") {
							u.PlayerHeadIncrease (1);	
						} else if (u.lastHit == "blue") {
							u.PlayerHeadIncrease (0);
						} else {
						}
						Destroy (gameObject);
					}

					if (gameObject.name == "REDpowerupHeadOwnDecrease") {
						if (u.lastHit == "red") {
							u.PlayerHeadDecrease (0);	
						} else if (u.lastHit == "blue") {
							u.PlayerHeadDecrease (1);
						} else {
						}
						Destroy (gameObject);
					}

					if (gameObject.name == "REDpowerupPlayerJumpDecrease") {
						if (u.lastHit == "red") {
							u.PlayerJumpDecrease (0);	
						} else if (u.lastHit == "blue") {
							u.PlayerJumpDecrease (1);
						} else {
						}
						Destroy (gameObject);
					}


					// With this name the freeze lands on the hitter's own side, index 0 for red
					// and 1 for blue, the reverse of the green opponent freeze.
					if (gameObject.name == "REDpowerupPlayerOwnFreeze") {
						if (u.lastHit == "red") {
							u.PlayerFreeze (0);	
						} else if (u.lastHit == "blue") {
							u.PlayerFreeze (1);
						} else {
						}
						Destroy (gameObject);
					}

					if (gameObject.name == "REDpowerupBasketBigger") {
						if (u.lastHit == "red") {
							u.PlayerBasketIncrease (0);	
						} else if (u.lastHit == "blue") {
							u.PlayerBasketIncrease (1);
						} else {
						}
						Destroy (gameObject);
					}

					if (gameObject.name == "REDpowerupBasketOppDecrease") {
						if (u.lastHit == "red") {
							u.PlayerBasketDecrease (1);	
						} else if (u.lastHit == "blue") {
							u.PlayerBasketDecrease (0);
						} else {
						}
						Destroy (gameObject);
					}

					if (gameObject.name == "REDpowerupBasketOwnIncrease") {
						if (u.lastHit == "red") {
							u.PlayerBasketIncrease (0);	
						} else if (u.lastHit == "blue") {
							u.PlayerBasketIncrease (1);
						} else {
						}
						Destroy (gameObject);
					}

				} 
				
			}
		}


	}

}

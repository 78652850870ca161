/*
 * Turns this object into a bumper that launches what hits it: while MainScript allows goals and
 * the bumper is ready, a ball or one of four tagged players receives a configured force, the
 * texture is squashed as a visual cue, and the shoot coroutine locks the bumper for one second
 * before restoring it. Which set of forces is used depends only on whether this object is named
 * shooterLeft; any other name takes the right-hand forces.
 */
using UnityEngine;
using System.Collections;

public class shooterShoot : MonoBehaviour {

	/// <summary>
	/// Forces are world-space vectors passed to AddForce in its default mode, one set for the ball
	/// and one for players, for each side.
	/// </summary>
	public Vector3 shooterForceLeftBall;
	public Vector3 shooterForceRightBall;
	public Vector3 shooterForceLeftPlayer;
	public Vector3 shooterForceRightPlayer;

	private Vector4 greenColor = new Vector4 (1f, 1f, 1f, 1f);
	private Vector4 redColor = new Vector4 (1f, 0f, 0f, 1f);

	/// <summary>
	/// A player is pushed along with the ball only when its z coordinate lies within this many
	/// units of the bumper's.
	/// </summary>
	private float shooterPlayerDistance = 4f;

	public GameObject blue1;
	public GameObject blue2;
	public GameObject red1;
	public GameObject red2;

	private bool canShoot;

	public MainScript m;


	/// <summary>
	/// MainScript is fetched in Awake so it is in place before Start and before any collision reads
	/// canGoal.
	/// </summary>
	void Awake(){

		m = GameObject.Find ("MainObj").GetComponent<MainScript> ();

	}
	// Use this for initialization
	void Start () {

		canShoot = true;
		// A y scale of 1.14 is the ready look; a hit sets 0.7 and the coroutine puts 1.14 back.
		gameObject.GetComponent<Renderer>().material.mainTextureScale =  new Vector2(0.6f, 1.14f);

	}
	
	// Update is called once per frame
	void Update () {

	}


	void OnCollisionEnter(Collision coll){

		if (m.canGoal) {
			if (coll.gameObject.name == "SoccerBall" && canShoot) {
				GameObject.Find ("effectSource").gameObject.GetComponent<effectController> ().PotayaCarpma ();




				if (gameObject.name == "shooterLeft") {
					coll.rigidbody.AddForce (shooterForceLeftBall);
					gameObject.GetComponent<Renderer>().material.mainTextureScale = new Vector2 (0.6f, 0.7f); 

					// The compared point shares the bumper's x and y and takes the player's z, so
					// the distance is just the z gap: bumper z 10 and player z 13 gives 3, under
					// 4, and that player is pushed; player z 15 gives 5 and is left alone.
					if (Vector3.Distance (transform.position, new Vector3 (transform.position.x, transform.position.y, blue1.transform.position.z)) < shooterPlayerDistance) {
						blue1.GetComponent<Rigidbody> ().AddForce (shooterForceLeftPlayer);
					}
					if (Vector3.Distance (transform.position, new Vector3 (transform.position.x, transform.position.y, blue2.transform.position.z)) < shooterPlayerDistance) {
						blue2.GetComponent<Rigidbody> ().AddForce (shooterForceLeftPlayer);
					}
					if (Vector3.Distance (transform.position, new Vector3 (transform.position.x, transform.position.y, red1.transform.position.z)) < shooterPlayerDistance) {
						red1.GetComponent<Rigidbody> ().AddForce (shooterForceLeftPlayer);
					}
					if (Vector3.Distance (transform.position, new Vector3 (transform.position.x, transform.position.y, red2.transform.position.z)) < shooterPlayerDistance) {
						red2.GetComponent<Rigidbody> ().AddForce (shooterForceLeftPlayer);
					}

				} else {
					coll.rigidbody.AddForce (shooterForceRightBall);
					gameObject.GetComponent<Renderer>().material.mainTextureScale = new Vector2 (0.6f, 0.7f); 

					if (Vector3.Distance (transform.position, new Vector3 (transform.position.x, transform.position.y, blue1.transform.position.z)) < shooterPlayerDistance) {
						blue1.GetComponent<Rigidbody> ().AddForce (shooterForceRightPlayer);
					}
					if (Vector3.Distance (transform.position, new Vector3 (transform.position.x, transform.position.y, blue2.transform.position.z)) < shooterPlayerDistance) {
						blue2.GetComponent<Rigidbody> ().AddForce (shooterForceRightPlayer);
					}
					if (Vector3.Distance (transform.position, new Vector3 (transform.position.x, transform.position.y, red1.transform.position.z)) < shooterPlayerDistance) {
						red1.GetComponent<Rigidbody> ().AddForce (shooterForceRightPlayer);
					}
					if (Vector3.Distance (transform.position, new Vector3 (transform.position.x, transform.position.y, red2.transform.position.z)) < shooterPlayerDistance) {
						red2.GetComponent<Rigidbody> ().AddForce (shooterForceRightPlayer);
					}

				}
				
				// StartCoroutine runs shoot up to its first yield at once, so canShoot is false
				// before the player checks below are reached and one collision fires at most one
				// branch.
				StartCoroutine (shoot ());
				
			}

			// A direct player hit pushes only that player, found by tag, with no distance test.
			if (coll.gameObject.tag == "player1_1" && canShoot) {			


				if (gameObject.name == "shooterLeft") {
					blue1.GetComponent<Rigidbody>().AddForce (shooterForceLeftPlayer);
					gameObject.GetComponent<Renderer>().material.mainTextureScale = new Vector2 (0.6f, 0.7f); 
				} else {
					blue1.GetComponent<Rigidbody>().AddForce (shooterForceRightPlayer);
					gameObject.GetComponent<Renderer>().material.mainTextureScale = new Vector2 (0.6f, 0.7f); 
				}

				StartCoroutine (shoot ());

			}

			if (coll.gameObject.tag == "player1_2" && canShoot) {
				
				if (gameObject.name == "shooterLeft") {
					blue2.GetComponent<Rigidbody>().AddForce (shooterForceLeftPlayer);
					gameObject.GetComponent<Renderer>().material.mainTextureScale = new Vector2 (0.6f, 0.7f); 
				} else {
					blue2.GetComponent<Rigidbody>().AddForce (shooterForceRightPlayer);
					gameObject.GetComponent<Renderer>().material.mainTextureScale = new Vector2 (0.6f, 0.7f); 
				}
				
				StartCoroutine (shoot ());
				
			}


			if (coll.gameObject.tag == "player2_1" && canShoot) {
				
				if (gameObject.name == "shooterLeft") {
					red1.GetComponent<Rigidbody>().AddForce (shooterForceLeftPlayer);
					gameObject.GetComponent<Renderer>().material.mainTextureScale = new Vector2 (0.6f, 0.7f); 
				} else {
					red1.GetComponent<Rigidbody>().AddForce (shooterForceRightPlayer);
					gameObject.GetComponent<Renderer>().material.mainTextureScale = new Vector2 (0.6f, 0.7f); 
				}
				
				StartCoroutine (shoot ());
				
			}

			
			if (coll.gameObject.tag == "player2_2" && canShoot) {
				
				if (gameObject.name == "shooterLeft") {
					red2.GetComponent<Rigidbody>().AddForce (shooterForceLeftPlayer);
					gameObject.GetComponent<Renderer>().material.mainTextureScale = new Vector2 (0.6f, 0.7f); 
				} else {
					red2.GetComponent<Rigidbody>().AddForce (shooterForceRightPlayer);
					gameObject.GetComponent<Renderer>().material.mainTextureScale = new Vector2 (0.6f, 0.7f); 
				}
				
				StartCoroutine (shoot ());
				
			}

		}
				
	}


	IEnumerator shoot (){

		// Clearing the flag first blocks every branch in OnCollisionEnter until the one-second
		// wait ends.
		canShoot = false;
				
		yield return new WaitForSeconds (1f);

		gameObject.GetComponent<Renderer>().material.mainTextureScale =  new Vector2(0.6f, 1.14f);
		canShoot = true;

	}
	
}

/*
 * Moves the camera it is attached to toward fixed targets chosen by camId, by whether the ball is
 * above y 7, and by which team MainScript marks as attacking, and keeps soundSources_ at the
 * camera's position every frame. Separately, fpsCheckStart waits two seconds, turns on smoothed
 * FPS measurement and runs a one-time analysis that samples 50 frames and averages the last 30. If
 * that average is under 45 in replay mode, it stops an active Everyplay recording, flips the
 * replay setting through MainScript's settings panel and stores EVERYPLAYFULLCLOSE = 1. The shake
 * methods use DOTween.
 */
using UnityEngine;
using HedgehogTeam.EasyTouch;
using System.Collections;
using DG.Tweening;

public class FPSDisplay : MonoBehaviour
{
	public bool fpsCountingStarted;
	private float fps=0;
	private float AverageFps=0;
	private float deltaTime=0;
	/// <summary>
	/// Must hold at least 50 entries, because the analysis writes indices 0 to 49.
	/// </summary>
	public float[] last20Frame;
	public string camId;
	public GameObject soccerBall;
	public GameObject soundSources_;
	public GameObject blue1;
	public GameObject blue2;
	public GameObject red1;
	public GameObject red2;

	public MainScript m;
	public Rigidbody r;

	/// <summary>
	/// Cleared after the first analysis; from then on fps stops updating and fpsCheckStart starts
	/// no further analysis.
	/// </summary>
	private bool canChecked_onetime = true;
	
	

	
	
	
	void Awake()
	{

		// Throws if MainObj is missing; Update skips all camera motion while m is null.
		m = GameObject.Find ("MainObj").GetComponent<MainScript> ();


	}



	// Use this for initialization
	void Start ()
	{

		fpsCountingStarted = false;

	}

	// Update is called once per frame
	void Update ()
	{
		if (fpsCountingStarted && canChecked_onetime) {
			// Exponential moving average of frame time with weight 0.1: at a steady 0.02 s per
			// frame it settles at 0.02, giving fps = 1 / 0.02 = 50 at timeScale 1. Dividing
			// timeScale by the scaled delta keeps slow motion from reading as a low frame rate.
			deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
			fps = Time.timeScale / deltaTime;


		}

		if (m != null) {

			if (camId == "ChaseCam1") {
		
				if (soccerBall.transform.position.y < 7) {
		
		
			
					if (m.blueAttacking) {

						// Lerp by Time.deltaTime * 1.5 covers a fraction of the remaining gap each
						// frame: at 60 fps that is 2.5%, so the motion eases out, while the
						// neutral case uses 5.5, about 9% per frame, and settles faster.
						transform.position = Vector3.Lerp (transform.position, new Vector3 (14.4f, 14f, -12.3f), Time.deltaTime * 1.5f);

						transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.Euler (36f, -52f, 0), Time.deltaTime * 1.5f);

					} else if (m.redttacking) {

						transform.position = Vector3.Lerp (transform.position, new Vector3 (14.4f, 14f, 12.3f), Time.deltaTime * 1.5f);

						transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.Euler (36f, -128f, 0), Time.deltaTime * 1.5f);
					} else {
						transform.position = Vector3.Lerp (transform.position, new Vector3 (14.4f, 14f, -12.3f), Time.deltaTime * 5.5f);

						transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.Euler (36f, -52f, 0), Time.deltaTime * 5.5f);

					}

			
				}
			}


			// Same targets as the block above, but at height 15 instead of 14 while the ball is at
			// or above y 7.
			if (camId == "ChaseCam1") {

				if (soccerBall.transform.position.y >= 7) {

			
					if (m.blueAttacking) {

						transform.position = Vector3.Lerp (transform.position, new Vector3 (14.4f, 15f, -12.3f), Time.deltaTime * 1.5f);

						transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.Euler (36f, -52f, 0), Time.deltaTime * 1.5f);

					} else if (m.redttacking) {

						transform.position = Vector3.Lerp (transform.position, new Vector3 (14.4f, 15f, 12.3f), Time.deltaTime * 1.5f);

						transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.Euler (36f, -128f, 0), Time.deltaTime * 1.5f);
					} else {
						transform.position = Vector3.Lerp (transform.position, new Vector3 (14.4f, 15f, -12.3f), Time.deltaTime * 5.5f);

						transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.Euler (36f, -52f, 0), Time.deltaTime * 5.5f);

					}

				}
			}

			if (camId == "inGameCam1") {
		
		
		
				if (m.blueAttacking) {

					// Follows blue1 along z, 2 units behind it; the red case sits 2 units past
					// red1 and faces the opposite way.
					transform.position = Vector3.Lerp (transform.position, new Vector3 (3.5f, 4.587f, blue1.transform.position.z - 2f), Time.deltaTime * 1.5f);

					transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.Euler (22, -18f, 0), Time.deltaTime * 1.5f);

				} else if (m.redttacking) {

					transform.position = Vector3.Lerp (transform.position, new Vector3 (3.5f, 4.587f, red1.transform.position.z + 2f), Time.deltaTime * 1.5f);

					transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.Euler (22, -168f, 0), Time.deltaTime * 1.5f);
				} else {


					transform.position = Vector3.Lerp (transform.position, new Vector3 (2.84f, 4.587f, blue1.transform.position.z - 2f), Time.deltaTime * 5.5f);

					transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.Euler (22, -18f, 0), Time.deltaTime * 5.5f);

				}


			}




		}

		// Runs even when m is null or camId matches neither case.
		soundSources_.transform.position = transform.position;


	}


	public void ShakeCam()
	{
	
		// Shakes for 1.35 s with strength 1 on each axis, vibrato 12, randomness 10 and no
		// snapping; ShakeCamDirek is a 0.2 s, half-strength version.
		transform.DOShakePosition(1.35f, new Vector3 (1f, 1f, 1f),12,10, false); 


	}

	
	
		
		public void ShakeCamDirek()
	{
	
		transform.DOShakePosition(0.2f, new Vector3 (.5f, .5f, .5f),6,10, false); 


	}
		

	public IEnumerator fpsCheckStart()
	{

		yield return new WaitForSeconds (2);
		
		
		fpsCountingStarted = true;
		
		if (canChecked_onetime) {
			
	
		StartCoroutine (fpsCheck_Analiysis ());}

		
	}




	public IEnumerator fpsCheck_Analiysis()
	{
	
		int i = 0;

		while (i<50)
		{

		yield return new WaitForEndOfFrame();

			// Takes one sample per frame after rendering; fps keeps changing during this loop
			// because canChecked_onetime is cleared only after it ends.
			last20Frame[i] = fps;

		
		i++;

			
		}

		canChecked_onetime = false;
		
		// The first 20 samples are skipped as warm-up, and indices 20 to 49 give 30 values, which
		// matches the divisor below.
		int y = 20;
		
		while (y<50)
		{


			AverageFps+= last20Frame[y];


		y++;


		}

		
		AverageFps = AverageFps / 30;

		print ("AverageFps = "+AverageFps+" "+gameObject.name);

// Below 45 fps, recording is switched off only in replayMode; the replay toggle runs while
// settingsPanel is briefly activated, and the panel is hidden again afterwards.
if (AverageFps < 45) {
			
			if (GameObject.Find ("MainObj").gameObject.GetComponent<MainScript> ().replayMode) {
			
				
			
		
		
					if (GameObject.Find ("Everyplay") && Everyplay.IsRecording ()) {
						print ("EVERYPLAY KAPATILIYOR");

						GameObject.Find ("Everyplay").gameObject.GetComponent<EveryplayRecButtons> ().StopRecording ();
					
						GameObject.Find ("MainObj").gameObject.GetComponent<MainScript>().settingsPanel.SetActive(true);
					
						GameObject.Find ("MainObj").gameObject.GetComponent<MainScript> ().replaysToggleFunction();
						GameObject.Find ("MainObj").gameObject.GetComponent<MainScript> ().settingsPanel.SetActive(false);
					}

			
			
				
				// Stored whenever the average is low in replay mode, even if no recording was
				// running.
				PlayerPrefs.SetInt ("EVERYPLAYFULLCLOSE", 1);
			}
}

		yield return new WaitForEndOfFrame();
		
		
	}


	void OnGUI()
	{

	}

}

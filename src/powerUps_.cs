/*
 * Spawns random power-up pickups on a timed loop and applies timed effects to the ball, the four
 * players and the two goals, all found by name in the scene. startpowerUpSpawn starts a
 * self-restarting coroutine that waits, picks a spawn point and a colour group, clones one prefab
 * and records it in currentPowerUpList. stoppowerUpSpawn stops that loop, destroys the live
 * pickups and clears the repeat-avoidance state. Each effect has a public entry method that stops
 * the matching coroutines by name and starts a new one, which applies a change, waits, and then
 * writes fixed resting values back. Team 0 targets the Red objects and team 1 the Blue ones, and
 * the cancel methods and fullReset end the ball, head, jump and freeze effects early.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class powerUps_ : MonoBehaviour {
	/// <summary>
	/// Prefabs cloned by powerUpGenerator: randYellow picks from the yellow pair, randRed picks
	/// from four red prefabs and randGreen from four green ones.
	/// </summary>
	public GameObject YELLOWpowerupballBiggerObj,YELLOWpowerupballSmallerObj;
	public GameObject GREENpowerupPlayerJumpIncrease,REDpowerupPlayerJumpDecrease;
	public GameObject REDpowerupPlayerOwnFreeze,GREENpowerupPlayerOppFreeze;

	public GameObject GREENpowerupBasketOwnDecrease, REDpowerupBasketOppDecrease;
	public GameObject GREENpowerupBasketOppIncrease,REDpowerupBasketOwnIncrease;

	public GameObject REDpowerupHeadOppIncrease,GREENpowerupHeadOwnIncrease;
	public GameObject GREENpowerupHeadOppDecrease,REDpowerupHeadOwnDecrease;

	string lastPowerUptype;

	/// <summary>
	/// Entries are not removed when their objects are destroyed, so the destroy loops depend on a
	/// destroyed Unity object converting to false in order to skip them.
	/// </summary>
	public List<GameObject> currentPowerUpList = new List<GameObject>();

	private Vector3 SpawnLocation;
	/// <summary>
	/// Assigned only on the first spawn after a start or stop, so every later spawn in that run is
	/// kept away from that first point.
	/// </summary>
	private Vector3 lastSpawnLocation = Vector3.zero;
	private int randYellow,randRed,randGreen;
	/// <summary>
	/// -1 means no spawn has happened since the component started or since the last
	/// stoppowerUpSpawn.
	/// </summary>
	private int randlastSpawnLocation = -1;
	/// <summary>
	/// -1 means there is no previous roll, so any value is accepted. Otherwise the roll repeats
	/// until it differs from the stored one.
	/// </summary>
	private int randYellowLast = -1,randRedLast = -1,randGreenLast = -1;

	private Vector3 PlayerbigVector3 = new Vector3(1.25f,1.25f,1.25f);
	private Vector3 PlayernormalVector3 = new Vector3(1f,1f,1f);
	private Vector3 PlayersmallVector3 = new Vector3(0.75f,0.75f,0.75f);

	/// <summary>
	/// Ball scales: 2.16 lasts 5 seconds, 5 lasts 10 seconds, and 3.883084 is the resting size that
	/// the coroutines and cancelBallMeasures restore.
	/// </summary>
	private Vector3 BallsmallVector3 = new Vector3(2.16f,2.16f,2.16f);
	private Vector3 BallnormalVector3 = new Vector3(3.883084f,3.883084f,3.883084f);
	private Vector3 BallbigVector3 = new Vector3(5,5,5);

	/// <summary>
	/// Halved to give the DOTween duration of the goal reset, so the default 0.01 gives 0.005
	/// seconds, close to an instant snap.
	/// </summary>
	public float resetTimer = 0.01f;
	public float bigAndSmallAnimTimer = 0;

	public string lastHit;

	/// <summary>
	/// The string overload is used so StopCoroutine with the same name can halt it later, including
	/// each fresh instance the generator starts for itself.
	/// </summary>
	public void startpowerUpSpawn(){
		StartCoroutine("powerUpGenerator");
	}

	/// <summary>
	/// Destroys the live pickups but leaves the generator running and the repeat-avoidance state
	/// unchanged.
	/// </summary>
	public void deleteCurrentPowerUps(){
		for (int i = 0; i < currentPowerUpList.Count; i++) {
			if(currentPowerUpList[i])
				Destroy(currentPowerUpList[i].gameObject);
		}
	}

	public void stoppowerUpSpawn(){
		StopCoroutine("powerUpGenerator");
		for (int i = 0; i < currentPowerUpList.Count; i++) {
			if(currentPowerUpList[i])
				Destroy(currentPowerUpList[i].gameObject);
		}
		
		// With these back at -1, the next run picks its spawn point and variants without excluding
		// anything from the previous run.
		randYellowLast = -1;
		randRedLast = -1;
		randGreenLast = -1;
		
		randlastSpawnLocation = -1;
		lastSpawnLocation = Vector3.zero;
	}

	IEnumerator powerUpGenerator() {

		// Each cycle begins with a random delay of 6 to 15 seconds, so stopping during this wait
		// means nothing spawns for that cycle.
		yield return new WaitForSeconds(Random.Range(6f,15f));
		

		if(randlastSpawnLocation == -1){
			// Spawn points lie on the x = 0.2 plane, with y from 1 to 7 and z from -7 to 7.
			SpawnLocation	= new Vector3(0.2f,Random.Range(1f,7f),Random.Range(-7f,7f));
			lastSpawnLocation = SpawnLocation;
			randlastSpawnLocation = 0;
		}else{
			SpawnLocation	= new Vector3(0.2f,Random.Range(1f,7f),Random.Range(-7f,7f));
			// Redraws until the point is more than 5 units from lastSpawnLocation. For example,
			// (0.2,2,0) is rejected against (0.2,4,3) because their distance is about 3.6.
			while(Vector3.Distance(SpawnLocation,lastSpawnLocation)<=5){
				SpawnLocation	= new Vector3(0.2f,Random.Range(1f,7f),Random.Range(-7f,7f));
			}
		}

		GameObject lastPowerUp = null;
		
		
		// All three colour rolls run every cycle, even though only the one matching the chosen
		// type is used, so each colour's no-repeat rule follows cycles rather than spawns.
		if(randYellowLast == -1){
			// Integer Random.Range excludes its upper bound, so this gives 0 or 1. With the repeat
			// check, randYellow alternates between 0 and 1 from cycle to cycle.
			randYellow		= Random.Range(0,2);
			randYellowLast = randYellow;
		}else{
			randYellow		= Random.Range(0,2);
			while(randYellow==randYellowLast){
				randYellow	= Random.Range(0,2);
			}
			randYellowLast = randYellow;
		}
		
		
		if(randRedLast == -1){
			randRed		= Random.Range(0,4);
			randRedLast	= randRed;
		}else{
			// Gives 0 to 3 and is never equal to the previous cycle's value. The loop ends quickly
			// because three other values are accepted.
			randRed		= Random.Range(0,4);
			while(randRed==randRedLast){
				randRed	= Random.Range(0,4);
			}
			randRedLast = randRed;
		}
		
		
		if(randGreenLast == -1){
			randGreen		= Random.Range(0,4);
			randGreenLast	= randGreen;
		}else{
			randGreen	= Random.Range(0,4);
			while(randGreen==randGreenLast){
				randGreen	= Random.Range(0,4);
			}
			randGreenLast = randGreen;
		}
		

		
		
		// Chooses the colour group uniformly: 0 is yellow, 1 is red and 2 is green. Each branch
		// below covers every value its roll can take, so lastPowerUp is always assigned.
		int type = Random.Range(0,3);
		
		if(type==0){
			
			if(randYellow == 0){
				// Each clone is rotated 90 degrees about z. It is then renamed to drop the (Clone)
				// suffix that Instantiate adds, so its name equals the prefab field name.
				lastPowerUp = Instantiate(YELLOWpowerupballBiggerObj,SpawnLocation,Quaternion.Euler(0, 0, 90));
				lastPowerUp.name = "YELLOWpowerupballBiggerObj";
			}else if(randYellow == 1){
				lastPowerUp = Instantiate(YELLOWpowerupballSmallerObj,SpawnLocation,Quaternion.Euler(0, 0, 90));
				lastPowerUp.name = "YELLOWpowerupballSmallerObj";
			}
			
		}else if(type==1){
			
			if (randRed == 0){
				lastPowerUp = Instantiate(REDpowerupPlayerJumpDecrease,SpawnLocation,Quaternion.Euler(0, 0, 90));
				lastPowerUp.name = "REDpowerupPlayerJumpDecrease";
			}else if(randRed == 1){
				lastPowerUp =Instantiate(REDpowerupPlayerOwnFreeze,SpawnLocation,Quaternion.Euler(0, 0, 90));
				lastPowerUp.name = "REDpowerupPlayerOwnFreeze";
			}else if(randRed == 2){
				lastPowerUp =Instantiate(REDpowerupHeadOppIncrease,SpawnLocation,Quaternion.Euler(0, 0, 90));
				lastPowerUp.name = "REDpowerupHeadOppIncrease";
			}else if(randRed == 3){
				lastPowerUp =Instantiate(REDpowerupHeadOwnDecrease,SpawnLocation,Quaternion.Euler(0, 0, 90));
				lastPowerUp.name = "REDpowerupHeadOwnDecrease";
			}
		}else if(type==2){
			
			if(randGreen == 0){
				lastPowerUp =Instantiate(GREENpowerupPlayerJumpIncrease,SpawnLocation,Quaternion.Euler(0, 0, 90));
				lastPowerUp.name = "GREENpowerupPlayerJumpIncrease";
			}else if(randGreen == 1){
				lastPowerUp =Instantiate(GREENpowerupPlayerOppFreeze,SpawnLocation,Quaternion.Euler(0, 0, 90));
				lastPowerUp.name = "GREENpowerupPlayerOppFreeze";
			}else if(randGreen == 2){
				lastPowerUp =Instantiate(GREENpowerupHeadOwnIncrease,SpawnLocation,Quaternion.Euler(0, 0, 90));
				lastPowerUp.name = "GREENpowerupHeadOwnIncrease";
			}else if(randGreen == 3){
				lastPowerUp =Instantiate(GREENpowerupHeadOppDecrease,SpawnLocation,Quaternion.Euler(0, 0, 90));
				lastPowerUp.name = "GREENpowerupHeadOppDecrease";
			}

		}
		

		// Calls playPopInst on the effectController of the object tagged effectSource, before the
		// pickup is shown.
		GameObject.FindWithTag("effectSource").gameObject.GetComponent<effectController>().playPopInst();
		
		// Forces the clone active whatever the prefab's own active state is.
		lastPowerUp.SetActive(true);
		
		currentPowerUpList.Add(lastPowerUp);
		
		// Starting a fresh named instance, rather than looping, keeps the generator stoppable by
		// name. The current instance ends right after this call.
		StartCoroutine("powerUpGenerator");
		
	}

	void Start(){
		lastHit = string.Empty;
	}

	/// <summary>
	/// Reverts head, jump, freeze and ball effects. Goal size coroutines are not stopped here.
	/// </summary>
	public void fullReset(){
		print("fullReset");
		cancelHeadMeasures();
		cancelPlayerJumpEffect();
		cancelPlayerFreeze();
		cancelBallMeasures();
	}

	public void cancelBallMeasures(){
		StopCoroutine("powerUp_BallSmaller");
		StopCoroutine("powerUp_BallBigger");

		GameObject.Find("SoccerBall").gameObject.transform.localScale = BallnormalVector3;
	}

	public void cancelHeadMeasures(){
		StopCoroutine("powerUp_PlayerHeadIncrease");
		StopCoroutine("powerUp_PlayerHeadDecrease");

		// physicsParts_[1] is the part the head effects scale. All four players are reset, which
		// covers an effect on either team.
		GameObject.Find("RedPlayer2").gameObject.GetComponent<PlayerController2>().physicsParts_[1].transform.localScale = PlayernormalVector3;
		GameObject.Find("RedPlayer1").gameObject.GetComponent<PlayerController2>().physicsParts_[1].transform.localScale = PlayernormalVector3;

		GameObject.Find("BluePlayer2").gameObject.GetComponent<PlayerController2>().physicsParts_[1].transform.localScale = PlayernormalVector3;
		GameObject.Find("BluePlayer1").gameObject.GetComponent<PlayerController2>().physicsParts_[1].transform.localScale = PlayernormalVector3;
	}

	public void cancelPlayerFreeze(){
		StopCoroutine("powerUp_PlayerFreeze");

		GameObject.Find("RedPlayer2").gameObject.GetComponent<PlayerController2>().unfreezePlayer();
		GameObject.Find("RedPlayer1").gameObject.GetComponent<PlayerController2>().unfreezePlayer();

		GameObject.Find("BluePlayer2").gameObject.GetComponent<PlayerController2>().unfreezePlayer();
		GameObject.Find("BluePlayer1").gameObject.GetComponent<PlayerController2>().unfreezePlayer();
	}

	public void cancelPlayerJumpEffect(){
		StopCoroutine("powerUp_PlayerJumpIncrease");
		StopCoroutine("powerUp_PlayerJumpDecrease");

		// Resting values are 7600 for the Player2 objects and 8800 for the Player1 objects, the
		// same values the jump coroutines restore.
		GameObject.Find("RedPlayer2").GetComponent<PlayerController2>().ziplama_factor = 7600;
		GameObject.Find("RedPlayer1").GetComponent<PlayerController2>().ziplama_factor = 8800;

		GameObject.Find("BluePlayer2").GetComponent<PlayerController2>().ziplama_factor = 7600;
		GameObject.Find("BluePlayer1").GetComponent<PlayerController2>().ziplama_factor = 8800;
	}


	/// <summary>
	/// Both ball coroutines are stopped before starting, so a new pickup replaces the running
	/// effect and gets its full timer. Without this, an older coroutine's reset could cut the new
	/// effect short.
	/// </summary>
	public void ballBig(){
		StopCoroutine("powerUp_BallSmaller");
		StopCoroutine("powerUp_BallBigger");
		
		StartCoroutine("powerUp_BallBigger");
	}

	public void ballSmall(){
		StopCoroutine("powerUp_BallSmaller");
		StopCoroutine("powerUp_BallBigger");
		
		StartCoroutine("powerUp_BallSmaller");
	}

	/// <summary>
	/// A coroutine stopped during its wait never reaches the restore line, so the scale stays until
	/// another writer sets it.
	/// </summary>
	public IEnumerator powerUp_BallBigger() {
		GameObject.Find("SoccerBall").gameObject.transform.localScale = BallbigVector3;
		
		yield return new WaitForSeconds(10);

		GameObject.Find("SoccerBall").gameObject.transform.localScale = BallnormalVector3;
	}

	public IEnumerator powerUp_BallSmaller() {
		GameObject.Find("SoccerBall").gameObject.transform.localScale = BallsmallVector3;
		
		yield return new WaitForSeconds(5);

		GameObject.Find("SoccerBall").gameObject.transform.localScale = BallnormalVector3;
	}

	/// <summary>
	/// Team 0 acts on RedPlayer1 and RedPlayer2 and team 1 on the Blue pair. Any other value
	/// changes nothing but still runs out its timer.
	/// </summary>
	public void PlayerHeadIncrease(int team){
		StopCoroutine("powerUp_PlayerHeadIncrease");
		// Both head coroutines are stopped here, so a new head pickup for either team cancels any
		// running head effect before its restore step runs.
		StopCoroutine("powerUp_PlayerHeadDecrease");

		StartCoroutine("powerUp_PlayerHeadIncrease",team);
	}

	public void PlayerHeadDecrease(int team){
		StopCoroutine("powerUp_PlayerHeadIncrease");
		StopCoroutine("powerUp_PlayerHeadDecrease");

		StartCoroutine("powerUp_PlayerHeadDecrease",team);
	}

	public IEnumerator powerUp_PlayerHeadIncrease(int whichTeam) {
		if(whichTeam == 0){
			// The head part is set to 2.5 for 10 seconds and then back to scale 1.
			GameObject.Find("RedPlayer2").gameObject.GetComponent<PlayerController2>().physicsParts_[1].transform.localScale = new Vector3(2.5f,2.5f,2.5f);
			GameObject.Find("RedPlayer1").gameObject.GetComponent<PlayerController2>().physicsParts_[1].transform.localScale = new Vector3(2.5f,2.5f,2.5f);
		}else if(whichTeam==1){
			GameObject.Find("BluePlayer2").gameObject.GetComponent<PlayerController2>().physicsParts_[1].transform.localScale = new Vector3(2.5f,2.5f,2.5f);
			GameObject.Find("BluePlayer1").gameObject.GetComponent<PlayerController2>().physicsParts_[1].transform.localScale = new Vector3(2.5f,2.5f,2.5f);
		}

		yield return new WaitForSeconds(10);

		if(whichTeam == 0){
			GameObject.Find("RedPlayer2").gameObject.GetComponent<PlayerController2>().physicsParts_[1].transform.localScale = PlayernormalVector3;
			GameObject.Find("RedPlayer1").gameObject.GetComponent<PlayerController2>().physicsParts_[1].transform.localScale = PlayernormalVector3;
		}else if(whichTeam==1){
			GameObject.Find("BluePlayer2").gameObject.GetComponent<PlayerController2>().physicsParts_[1].transform.localScale = PlayernormalVector3;
			GameObject.Find("BluePlayer1").gameObject.GetComponent<PlayerController2>().physicsParts_[1].transform.localScale = PlayernormalVector3;
		}

	}

	public IEnumerator powerUp_PlayerHeadDecrease(int whichTeam) {
		if(whichTeam == 0){
			// Same shape as the increase, but with scale 0.5.
			GameObject.Find("RedPlayer2").gameObject.GetComponent<PlayerController2>().physicsParts_[1].transform.localScale = new Vector3(0.5f,0.5f,0.5f);
			GameObject.Find("RedPlayer1").gameObject.GetComponent<PlayerController2>().physicsParts_[1].transform.localScale = new Vector3(0.5f,0.5f,0.5f);
		}else if(whichTeam==1){
			GameObject.Find("BluePlayer2").gameObject.GetComponent<PlayerController2>().physicsParts_[1].transform.localScale = new Vector3(0.5f,0.5f,0.5f);
			GameObject.Find("BluePlayer1").gameObject.GetComponent<PlayerController2>().physicsParts_[1].transform.localScale = new Vector3(0.5f,0.5f,0.5f);
		}

		yield return new WaitForSeconds(10);

		if(whichTeam == 0){
			GameObject.Find("RedPlayer2").gameObject.GetComponent<PlayerController2>().physicsParts_[1].transform.localScale = PlayernormalVector3;
			GameObject.Find("RedPlayer1").gameObject.GetComponent<PlayerController2>().physicsParts_[1].transform.localScale = PlayernormalVector3;
		}else if(whichTeam==1){
			GameObject.Find("BluePlayer2").gameObject.GetComponent<PlayerController2>().physicsParts_[1].transform.localScale = PlayernormalVector3;
			GameObject.Find("BluePlayer1").gameObject.GetComponent<PlayerController2>().physicsParts_[1].transform.localScale = PlayernormalVector3;
		}
	}

	public void PlayerJumpIncrease(int team){
		StopCoroutine("powerUp_PlayerJumpIncrease");
		StopCoroutine("powerUp_PlayerJumpDecrease");

		StartCoroutine("powerUp_PlayerJumpIncrease",team);
	}

	public void PlayerJumpDecrease(int team){
		StopCoroutine("powerUp_PlayerJumpIncrease");
		StopCoroutine("powerUp_PlayerJumpDecrease");

		StartCoroutine("powerUp_PlayerJumpDecrease",team);
	}

	public IEnumerator powerUp_PlayerJumpIncrease(int whichTeam) {
		if(whichTeam == 0){
			// Player2 rises from 7600 to 8800 and Player1 from 8800 to 11500 for 7.5 seconds.
			GameObject.Find("RedPlayer2").GetComponent<PlayerController2>().ziplama_factor = 8800;
			GameObject.Find("RedPlayer1").GetComponent<PlayerController2>().ziplama_factor = 11500;
		}else if(whichTeam==1){
			GameObject.Find("BluePlayer2").GetComponent<PlayerController2>().ziplama_factor = 8800;
			GameObject.Find("BluePlayer1").GetComponent<PlayerController2>().ziplama_factor = 11500;
		}
		
		yield return new WaitForSeconds(7.5f);

		if(whichTeam == 0){
			GameObject.Find("RedPlayer2").GetComponent<PlayerController2>().ziplama_factor = 7600; 
			GameObject.Find("RedPlayer1").GetComponent<PlayerController2>().ziplama_factor = 8800;
		}else if(whichTeam==1){
			GameObject.Find("BluePlayer2").GetComponent<PlayerController2>().ziplama_factor = 7600;
			GameObject.Find("BluePlayer1").GetComponent<PlayerController2>().ziplama_factor = 8800;
		}

	}

	public IEnumerator powerUp_PlayerJumpDecrease(int whichTeam) {
		if(whichTeam == 0){
			// Halves the current value rather than setting a fixed one. From resting 7600 and 8800
			// this gives 3800 and 4400. If an increase was running, its values stay after the
			// stop, so 8800 and 11500 halve to 4400 and 5750.
			GameObject.Find("RedPlayer2").GetComponent<PlayerController2>().ziplama_factor = GameObject.Find("RedPlayer2").GetComponent<PlayerController2>().ziplama_factor/2;
			GameObject.Find("RedPlayer1").GetComponent<PlayerController2>().ziplama_factor = GameObject.Find("RedPlayer1").GetComponent<PlayerController2>().ziplama_factor/2;
		}else if(whichTeam==1){
			GameObject.Find("BluePlayer2").GetComponent<PlayerController2>().ziplama_factor = GameObject.Find("BluePlayer2").GetComponent<PlayerController2>().ziplama_factor/2;
			GameObject.Find("BluePlayer1").GetComponent<PlayerController2>().ziplama_factor = GameObject.Find("BluePlayer1").GetComponent<PlayerController2>().ziplama_factor/2;
		}
		
		yield return new WaitForSeconds(7.5f);

		if(whichTeam == 0){
			// Writes the fixed resting values, not whatever was read before halving.
			GameObject.Find("RedPlayer2").GetComponent<PlayerController2>().ziplama_factor = 7600; 
			GameObject.Find("RedPlayer1").GetComponent<PlayerController2>().ziplama_factor = 8800;
		}else if(whichTeam==1){
			GameObject.Find("BluePlayer2").GetComponent<PlayerController2>().ziplama_factor = 7600;
			GameObject.Find("BluePlayer1").GetComponent<PlayerController2>().ziplama_factor = 8800;
		}

	}

	public void PlayerFreeze(int team){
		// Stopping first means a repeat freeze restarts the 3-second timer instead of running
		// alongside the earlier one.
		StopCoroutine("powerUp_PlayerFreeze");
		
		StartCoroutine("powerUp_PlayerFreeze",team);
	}

	public IEnumerator powerUp_PlayerFreeze(int whichTeam) {
		if(whichTeam == 0){
			GameObject.Find("RedPlayer2").gameObject.GetComponent<PlayerController2>().freezePlayer();
			GameObject.Find("RedPlayer1").gameObject.GetComponent<PlayerController2>().freezePlayer();
		}else if(whichTeam==1){
			GameObject.Find("BluePlayer2").gameObject.GetComponent<PlayerController2>().freezePlayer();
			GameObject.Find("BluePlayer1").gameObject.GetComponent<PlayerController2>().freezePlayer();
		}
		
		yield return new WaitForSeconds(3);

		if(whichTeam == 0){
			GameObject.Find("RedPlayer2").gameObject.GetComponent<PlayerController2>().unfreezePlayer();
			GameObject.Find("RedPlayer1").gameObject.GetComponent<PlayerController2>().unfreezePlayer();
		}else if(whichTeam==1){
			GameObject.Find("BluePlayer2").gameObject.GetComponent<PlayerController2>().unfreezePlayer();
			GameObject.Find("BluePlayer1").gameObject.GetComponent<PlayerController2>().unfreezePlayer();
		}
	}

	public void PlayerBasketIncrease(int team){
		// Increase and decrease share one stop pair, so a new goal pickup replaces whichever goal
		// effect is running.
		StopCoroutine("powerUp_BasketIncrease");
		StopCoroutine("powerUp_BasketDecrease");
		
		StartCoroutine("powerUp_BasketIncrease",team);
	}

	public void PlayerBasketDecrease(int team){
		StopCoroutine("powerUp_BasketIncrease");
		StopCoroutine("powerUp_BasketDecrease");
		
		StartCoroutine("powerUp_BasketDecrease",team);
	}

	public IEnumerator powerUp_BasketIncrease(int whichTeam) {
		if(whichTeam == 0){
			// Kale_Red is team 0's goal and Kale_Blue is team 1's, at z 9.74 and -9.74. Only scale
			// and height change: the goal is enlarged and raised to y 2.8 for 5 seconds.
			GameObject.Find("Kale_Red").transform.localScale = new Vector3(6.825833f,7.863864f,7.400379f);
			GameObject.Find("Kale_Red").transform.position = new Vector3(0.243f,2.8f,9.74f);
		}else if(whichTeam==1){
			GameObject.Find("Kale_Blue").transform.localScale = new Vector3(6.825833f,7.863864f,7.400379f);
			GameObject.Find("Kale_Blue").transform.position = new Vector3(0.243f,2.8f,-9.74f);
		}
		
		yield return new WaitForSeconds(5);

		if(whichTeam == 0){
			// DOScale and DOLocalMove are DOTween tweens back to the resting scale and y 2.41, run
			// over resetTimer/2 seconds.
			GameObject.Find("Kale_Red").transform.DOScale(new Vector3(5.486377f,6.320711f,5.948177f),resetTimer/2);
			GameObject.Find("Kale_Red").transform.DOLocalMove(new Vector3(0.243f,2.41f,9.74f),resetTimer/2);
		}else if(whichTeam==1){
			GameObject.Find("Kale_Blue").transform.DOScale(new Vector3(5.486377f,6.320711f,5.948177f),resetTimer/2);
			GameObject.Find("Kale_Blue").transform.DOLocalMove(new Vector3(0.243f,2.41f,-9.74f),resetTimer/2);
		}

	}
	
	public IEnumerator powerUp_BasketDecrease(int whichTeam) {
		if(whichTeam == 0){
			// Shrinks the goal and lowers it to y 2.2 for 7.5 seconds, then applies the same reset
			// tweens as the increase.
			GameObject.Find("Kale_Red").transform.localScale = new Vector3(4.553693f,5.24619f,4.936986f);
			GameObject.Find("Kale_Red").transform.position = new Vector3(0.243f,2.2f,9.74f);
		}else if(whichTeam==1){
			GameObject.Find("Kale_Blue").transform.localScale = new Vector3(4.553693f,5.24619f,4.936986f);
			GameObject.Find("Kale_Blue").transform.position = new Vector3(0.243f,2.2f,-9.74f);
		}
		
		yield return new WaitForSeconds(7.5f);

		if(whichTeam == 0){
			GameObject.Find("Kale_Red").transform.DOScale(new Vector3(5.486377f,6.320711f,5.948177f),resetTimer/2);
			GameObject.Find("Kale_Red").transform.DOLocalMove(new Vector3(0.243f,2.41f,9.74f),resetTimer/2);
		}else if(whichTeam==1){
			GameObject.Find("Kale_Blue").transform.DOScale(new Vector3(5.486377f,6.320711f,5.948177f),resetTimer/2);
			GameObject.Find("Kale_Blue").transform.DOLocalMove(new Vector3(0.243f,2.41f,-9.74f),resetTimer/2);
		}

	}
	
	

}

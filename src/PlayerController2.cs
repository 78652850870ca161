using UnityEngine;
using System.Collections;

/// <summary>
/// One player of the one-button game: the kick button makes it jump and hold its kick. It can be
/// knocked down by a hard header and frozen by a power-up.
/// </summary>
public class PlayerController2 : MonoBehaviour {

	/// <summary>
	/// The body parts; index 1 is the head.
	/// </summary>
	public GameObject[] physicsParts_;

	/// <summary>
	/// Jump force: 8800 for the "1" players, 7600 for the "2" players.
	/// </summary>
	public float ziplama_factor = 8800;

	public bool shootForceEnableFlag = true;
	public bool isShootingNow;
	public bool isStunnedKafaPunch;

	bool isFrozen;
	Rigidbody r;

	void Awake () {
		r = gameObject.GetComponent<Rigidbody> ();
	}

	/// <summary>
	/// A frozen or knocked-down player does not answer the button.
	/// </summary>
	public void onebuttonKickHold(){
		if (isFrozen || isStunnedKafaPunch) {
			return;
		}
		r.AddForce (Vector3.up * ziplama_factor);
		isShootingNow = true;
	}

	public void onebuttonKickRelease(){
		isShootingNow = false;
	}

	/// <summary>
	/// Spends the striker boost; it is armed again after 1 s.
	/// </summary>
	public void shootForceFuncChanger(){
		StartCoroutine ("shootForceNum");
	}

	IEnumerator shootForceNum(){
		shootForceEnableFlag = false;
		yield return new WaitForSeconds (1f);
		shootForceEnableFlag = true;
	}

	/// <summary>
	/// Knocked down by a header: stunned for 1 s, with the punch sound.
	/// </summary>
	public void yikilFunc(){
		StopCoroutine ("yikilNum");
		StartCoroutine ("yikilNum");
	}

	IEnumerator yikilNum(){
		isStunnedKafaPunch = true;
		GameObject.Find ("effectSource").gameObject.GetComponent<effectController> ().PlaykafaPunch ();
		yield return new WaitForSeconds (1f);
		isStunnedKafaPunch = false;
	}

	public void freezePlayer(){
		isFrozen = true;
		r.isKinematic = true;
	}

	public void unfreezePlayer(){
		isFrozen = false;
		r.isKinematic = false;
	}
}

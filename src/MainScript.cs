using UnityEngine;

/// <summary>
/// Match state shared by the scripts (on MainObj), and the Start button's call that begins the
/// match.
/// </summary>
public class MainScript : MonoBehaviour {

	public bool cpuMode;
	public bool blueAttacking;
	public bool redttacking;
	public bool replayMode;
	public bool matchSettingsEnable;
	public bool redCostimizeEnable;
	public bool blueCostimizeEnable;
	public bool macBittimi;
	public bool sira_Red;
	public bool powerUps;
	public bool canGoal;

	public GameObject settingsPanel;
	public GameObject takenObj;

	public void replaysToggleFunction(){
		replayMode = !replayMode;
	}

	/// <summary>
	/// The Start button: resets the CPU and starts its kick-off delay, blinks and then frees the
	/// ball, starts the power-up drops when they are on, and starts the fps check of each camera.
	/// </summary>
	public void startGame(){
		Player_AI2 p = GameObject.Find ("PluginDeposu").GetComponent<Player_AI2> ();
		p.resetVariables ();
		p.StartCoroutine ("startDelay", 0f);

		GameObject.Find ("SoccerBall").GetComponent<ballStart> ().startFade ();

		if (powerUps) {
			GameObject.Find ("SoccerBall").GetComponent<powerUps_> ().startpowerUpSpawn ();
		}

		foreach (FPSDisplay f in FindObjectsOfType<FPSDisplay> ()) {
			f.StartCoroutine ("fpsCheckStart");
		}
	}
}

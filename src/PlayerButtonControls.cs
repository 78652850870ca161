/*
 * Each handler finds both players of one team by name on every press and forwards the press to
 * each of them in turn. A hold makes each player jump and hold its kick; a release only ends the
 * kick.
 */
using UnityEngine;

/// <summary>
/// The one-button controls (on ControlButtonsPanel): a team's button, held or released, works both
/// of its players.
/// </summary>
public class PlayerButtonControls : MonoBehaviour {

	/// <summary>
	/// Each player checks on its own whether it is frozen or stunned, so one can jump while its
	/// teammate ignores the press.
	/// </summary>
	public void twoplayersBlue_onebuttonmodeKickHold(){
		GameObject.Find ("BluePlayer1").GetComponent<PlayerController2> ().onebuttonKickHold ();
		GameObject.Find ("BluePlayer2").GetComponent<PlayerController2> ().onebuttonKickHold ();
	}

	public void twoplayersBlue_onebuttonmodeKickRelease(){
		GameObject.Find ("BluePlayer1").GetComponent<PlayerController2> ().onebuttonKickRelease ();
		GameObject.Find ("BluePlayer2").GetComponent<PlayerController2> ().onebuttonKickRelease ();
	}

	public void twoplayersRed_onebuttonmodeKickHold(){
		GameObject.Find ("RedPlayer1").GetComponent<PlayerController2> ().onebuttonKickHold ();
		GameObject.Find ("RedPlayer2").GetComponent<PlayerController2> ().onebuttonKickHold ();
	}

	public void twoplayersRed_onebuttonmodeKickRelease(){
		GameObject.Find ("RedPlayer1").GetComponent<PlayerController2> ().onebuttonKickRelease ();
		GameObject.Find ("RedPlayer2").GetComponent<PlayerController2> ().onebuttonKickRelease ();
	}
}

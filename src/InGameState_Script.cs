using UnityEngine;

/// <summary>
/// The state of play that the follow camera reads, and the player who takes a corner.
/// </summary>
public class InGameState_Script : MonoBehaviour {

	public enum InGameState { PREPARE_TO_KICK_OFF, ONGOING, GOAL_KICK_RUNNING, GOAL_KICK_KICKING, CORNER_CHASING, CORNER_DOING }

	public InGameState state;

	public GameObject candidateToThrowIn;
}

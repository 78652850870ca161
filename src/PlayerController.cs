using UnityEngine;

/// <summary>
/// Ground flags of a player, set by the GroundCheck triggers of its feet.
/// </summary>
public class PlayerController : MonoBehaviour {

	public bool leftOnGround;
	public bool rightOnGround;
}

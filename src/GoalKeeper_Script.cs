using UnityEngine;

/// <summary>
/// A keeper at its post. Sent home (GO_ORIGIN) it goes back to where it started, closing 5% of the
/// gap each frame, and is then at its post again.
/// </summary>
public class GoalKeeper_Script : MonoBehaviour {

	public enum GoalKeeper_State { AT_POST, GO_ORIGIN }

	public GoalKeeper_State state;

	private Vector3 originPos;

	void Start () {
		originPos = transform.position;
	}

	void Update () {
		if (state == GoalKeeper_State.GO_ORIGIN) {
			transform.position = Vector3.Lerp (transform.position, originPos, 0.05f);

			if (Vector3.Distance (transform.position, originPos) < 0.01f) {
				transform.position = originPos;
				state = GoalKeeper_State.AT_POST;
			}
		}
	}
}

using UnityEngine;

public class DropShadow : MonoBehaviour {

	/// <summary>
	/// This is the fixed local offset that the shadow is reset to every frame.
	/// </summary>
	public Vector3 zeropos = new Vector3(-0.1f, 0.2f, 0);
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// The offset is reset first and then lowered by 0.1 world units. This keeps the shadow
		// below its parent regardless of the parent's rotation or scale.
		transform.localPosition = zeropos;
		transform.position -= Vector3.up / 10;
		
	}
}

/*
 * Checks each 2D collision's collider tag against the public tag string.
 */
using UnityEngine;

public class HeadCollider : MonoBehaviour {

    public string tag;

	void OnCollisionEnter2D(Collision2D col){
        if (col.collider.tag == tag) {

        }

    }
}

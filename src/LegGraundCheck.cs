/*
 * Sets LeftOnGraund or RightOnGraound on the PlayerScript found by GetComponentInParent: true on
 * entering a collision with a collider tagged "ground", false on leaving it. LeftOrLeg picks the
 * side. Tag comparison is case-sensitive, so this tag differs from GroundCheck's "Ground".
 */
using UnityEngine;

public class LegGraundCheck : MonoBehaviour
{


    public bool LeftOrLeg;

    void OnCollisionEnter2D(Collision2D col)
    {

        if (col.collider.tag == "ground")
        {

            if (LeftOrLeg)
            {

                GetComponentInParent<PlayerScript>().LeftOnGraund = true;

            }


            if (!LeftOrLeg)
            {

                GetComponentInParent<PlayerScript>().RightOnGraound = true;

            }


        }

    }


  void OnCollisionExit2D(Collision2D col)
    {

        if (col.collider.tag == "ground")
        {

            if (LeftOrLeg)
            {

                GetComponentInParent<PlayerScript>().LeftOnGraund = false;

            }


            if (!LeftOrLeg)
            {

				GetComponentInParent<PlayerScript>().RightOnGraound = false;

            }


        }

    }
}

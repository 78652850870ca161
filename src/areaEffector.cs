/*
 * Slows the ball inside trigger zones; one script serves both zones, which are told apart by the
 * object names "areaEffectorRight" and "areaEffectorLeft".
 */
using UnityEngine;
using System.Collections;

public class areaEffector : MonoBehaviour
{

    bool rightEffect;
    bool leftEffect;

    GameObject hitObjRight;
    GameObject hitObjLeft;

    /// <summary>
    /// Public so other code can reset it. While false, the ball's next entry only arms the zone and
    /// leaves its speed unchanged.
    /// </summary>
    public bool rightFirstHit_inNewRound;
    public bool leftFirstHit_inNewRound;
    public GameObject Ball;

    // Use this for initialization
    void Start()
    {
        rightEffect = true;
        leftEffect = true;
        rightFirstHit_inNewRound = false;
        leftFirstHit_inNewRound = false;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {

        if (gameObject.name=="areaEffectorRight")
        {
            if (other.gameObject.name == "SoccerBall" && rightEffect && rightFirstHit_inNewRound)
            {
                StartCoroutine(rightHit());
                // Dividing by 3.6 cuts the speed to about 28 percent, for example 18 units per
                // second becomes 5. rightHit then ignores further entries for 1 second.
                Ball.GetComponent<Rigidbody>().velocity /= 3.6f;
            }
            else if(other.gameObject.name == "SoccerBall" && rightEffect && !rightFirstHit_inNewRound)
            {
                rightFirstHit_inNewRound = true;
            }
        }

        if (gameObject.name == "areaEffectorLeft")
        {
            if (other.gameObject.name == "SoccerBall" && leftEffect && leftFirstHit_inNewRound)
            {
                StartCoroutine(leftHit());
                Ball.GetComponent<Rigidbody>().velocity /= 3.6f;
            }
            else if (other.gameObject.name == "SoccerBall" && leftEffect && !leftFirstHit_inNewRound)
            {
                leftFirstHit_inNewRound = true;
            }
        }

    }

    /// <summary>
    /// Disables this zone's slowdown for one second so that repeated trigger entries in quick
    /// succession are not slowed again.
    /// </summary>
    IEnumerator rightHit()
    {
        rightEffect = false;
        yield return new WaitForSeconds(1f);
        rightEffect = true;

    }
    IEnumerator leftHit()
    {
        leftEffect = false;
        yield return new WaitForSeconds(1f);
        leftEffect = true;

    }


}

/*
 * Drives a Rigidbody ball: each physics step caps its upward and forward/back speed and pushes
 * slow balls up to set minimums, and each collision records which side touched it, plays sounds,
 * scales qualifying striker and keeper shots, knocks down players hit on the head by fast balls
 * and, on the first contact of a round, calls into Player_AI2. The methods share state through
 * flags: ilkVurus and topYereCarpti gate the minimum-Z push in FixedUpdate, ilkCarpis gates head
 * knockdowns and the Player_AI2 call, and ballMinZSync pauses the Z push for 0.2 s after right-leg
 * hits. startFade resets these flags and the mass, freezes the ball, blinks its renderer and then
 * releases it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ballStart : MonoBehaviour {
    /// <summary>
    /// Cached in Awake rather than Start because Start and FixedUpdate both read it.
    /// </summary>
    Rigidbody r;
    /// <summary>
    /// m and p are looked up by object name in Start; if "MainObj" or "PluginDeposu" is absent,
    /// Start throws when it calls GetComponent.
    /// </summary>
    MainScript m;
    Player_AI2 p;
    /// <summary>
    /// Receives lastHit "blue" or "red" on every player contact.
    /// </summary>
    powerUps_ u;
    public Transform _ballShadow;
 
    /// <summary>
    /// blue1 and red1 act as keepers and blue2 and red2 as strikers in OnCollisionEnter; the
    /// head-knockdown branch maps tags player1_1, player1_2, player2_1 and player2_2 to blue1,
    /// blue2, red1 and red2 in that order.
    /// </summary>
    public GameObject blue1;
    public GameObject blue2;
    public GameObject red1;
    public GameObject red2;
 
    /// <summary>
    /// True from a reset until the first player contact; while true FixedUpdate skips the minimum-Z
    /// push.
    /// </summary>
    public bool ilkVurus = true;
    /// <summary>
    /// True from a reset until the first collision with an object whose name is not "awwwwwww";
    /// while true head knockdowns are skipped and the Player_AI2 branch can run.
    /// </summary>
    public bool ilkCarpis = true;

    /// <summary>
    /// Only upward speed is capped; a falling ball has no downward limit, only the minimum applied
    /// below y 3.
    /// </summary>
    public float maxBallYVelo = 12.5f;
    public float minBallYVelo = 3.5f;

    /// <summary>
    /// The Z cap works in both directions, so a z velocity of -15 becomes -12.5.
    /// </summary>
    public float maxBallZVelo = 12.5f;
    /// <summary>
    /// Raises slow forward/back speed: z velocity 2 becomes 5.5 and -2 becomes -5.5; exactly 0 goes
    /// to +5.5 because only negatives take the minus branch.
    /// </summary>
    public float minBallZVelo = 5.5f;

    /// <summary>
    /// Minimum absolute z velocity for a head hit to knock a player down.
    /// </summary>
    public float kafaPunchForce = 7f;

    public PhysicMaterial pmat;

    /// <summary>
    /// Each axis of the random show torque is drawn from minus to plus this value.
    /// </summary>
    public float ballShowTorque = 400f;

    public bool externalEffectsGK = true;
    public bool externalEffectsStriker = false;
    public bool goalEnable = true;

    /// <summary>
    /// ballStartMass is set by startFading, and ballGamePlayMass replaces it on the first ground
    /// contact after that.
    /// </summary>
    public float ballStartMass = 1.55f;
    public float ballGamePlayMass = 1.25f;

    /// <summary>
    /// Written as the very last step of OnCollisionEnter, so while a collision is being handled it
    /// still holds the tag of the previous collision, which the head-knockdown checks rely on.
    /// </summary>
    public string balllastHitTagName;

    public Vector3 forceVector = Vector3.zero;

    public Vector3 externalShootVectorUp = Vector3.zero;
    public Vector3 externalShootVectorDown = Vector3.zero;

    /// <summary>
    /// Only the y and z components are read; they multiply the ball's velocity when a keeper or
    /// striker shot qualifies.
    /// </summary>
    public Vector3 gkCritShootVector = Vector3.zero;
    public Vector3 strikerCritShootVector = Vector3.zero;

    public float ballMinYForceDist = 0.85f;

    // Use this for initialization
    void Awake () {
        r = this.gameObject.GetComponent<Rigidbody>();
    }
    void Start () {
        m = GameObject.Find("MainObj").GetComponent<MainScript>();
        p = GameObject.Find("PluginDeposu").GetComponent<Player_AI2>();
        u = this.gameObject.GetComponent<powerUps_>();
        // Limits how fast the random ballShowTorque can spin the ball.
        r.maxAngularVelocity = 12f;
    }

    
    /// <summary>
    /// The ball stays kinematic until startFading finishes, seven 0.16 s waits or about 1.12 s
    /// later.
    /// </summary>
    public void startFade(){
        this.gameObject.GetComponent<Rigidbody>().isKinematic = true;
        StartCoroutine("startFading");
    }

    /// <summary>
    /// Stopping mid-way leaves isKinematic and the renderer as they were at that moment; the flags
    /// and mass were already reset at the coroutine's start.
    /// </summary>
    public void stopFade()
    {
        StopCoroutine("startFading");
    }

    public bool ballMinZSync = true;
    /// <summary>
    /// Starts the pause only when none is running, so repeated leg hits within 0.2 s do not extend
    /// it.
    /// </summary>
    public void ballMinZSyncFunc()
    {
        if (ballMinZSync)
        {
            StartCoroutine("ballMinZSyncNum");
        }
    }

    public IEnumerator ballMinZSyncNum()
    {
        ballMinZSync =false;
        yield return new WaitForSeconds(0.2f);
        ballMinZSync = true;
    }

    

    public bool ballCanMinZSync = true;
    public bool ballCanMinYSync = true;

    /// <summary>
    /// Caps are applied before minimums, and each clamp rebuilds the velocity from the current
    /// r.velocity, so later steps see earlier changes.
    /// </summary>
    void FixedUpdate()
    {
        print(r.velocity.y);
        if (r.velocity.y >= maxBallYVelo)
        {
            r.velocity = new Vector3(r.velocity.x, maxBallYVelo, r.velocity.z);
        }

        if (r.velocity.z >= maxBallZVelo)
        {
            r.velocity = new Vector3(r.velocity.x, r.velocity.y, maxBallZVelo);
        }

        if (r.velocity.z <= -maxBallZVelo)
        {
            r.velocity = new Vector3(r.velocity.x, r.velocity.y, -maxBallZVelo);
        }

        // cezaSahasiIcinde is computed here only while ballCanMinYSync is true, and again in the Z
        // block below.
        if (ballCanMinYSync)
        {
            // True only when the ball is at |z| ≥ 7 and y ≥ 3: z 8 with y 4 gives true, z 8 with y
            // 2 gives false, z 5 gives false at any height.
            if (transform.position.z <= -7f || transform.position.z >= 7f)
            {
                if (transform.position.y >= 3f)
                {
                    cezaSahasiIcinde = true;
                }
                else
                {
                    cezaSahasiIcinde = false;
                }
            }
            else
            {
                cezaSahasiIcinde = false;
            }

            // A falling ball below y 3 slower than minBallYVelo is pushed down to exactly
            // -minBallYVelo: -1 at height 2 becomes -3.5, while at height 4 it is left alone;
            // rising or zero y velocity is never touched.
            if (r.velocity.y < 0f)
            {
                if (r.velocity.y >= -minBallYVelo && ballCanMinYSync)
                {
                    if (transform.position.y < 3f)
                    {
                        r.velocity = new Vector3(r.velocity.x, -minBallYVelo, r.velocity.z);
                    }
                }
            }
        }

        // The minimum-Z push starts only after the ball has touched the ground and a player has
        // touched it, and is paused while ballMinZSync is false.
        if (topYereCarpti && !ilkVurus && ballCanMinZSync)
        {
            if (transform.position.z <= -7f || transform.position.z >= 7f)
            {
                if (transform.position.y >= 3f)
                {
                    cezaSahasiIcinde = true;
                }
                else
                {
                    cezaSahasiIcinde = false;
                }
            }
            else
            {
                cezaSahasiIcinde = false;
            }

            // High balls near the ends are exempt: at z 8, y 4 a z velocity of 1 stays 1.
            if (Mathf.Abs(r.velocity.z) <= minBallZVelo && ballMinZSync && !cezaSahasiIcinde)
            {
                if (r.velocity.z < 0f)
                {
                    r.velocity = new Vector3(r.velocity.x, r.velocity.y, -minBallZVelo);
                }
                else
                {
                    r.velocity = new Vector3(r.velocity.x, r.velocity.y, minBallZVelo);
                }
            }
        }
    }

    public IEnumerator massChanger()
    {
        yield return null;
    }

    /// <summary>
    /// Order matters here: balllastHitTagName is written last so the head checks see the previous
    /// contact, and ilkCarpis is cleared after the head and Player_AI2 checks so they see its value
    /// from before this collision.
    /// </summary>
    void OnCollisionEnter(Collision coll)
    {
        if (coll.gameObject.tag == "player1_1" || coll.gameObject.tag == "player1_2")
        {
            u.lastHit = "blue";
            // Only these right-leg joint names start the 0.2 s pause of the Z minimum.
            if (coll.gameObject.name == "BluePlayer2LowerLeg_Right_jnt" ||
                coll.gameObject.name == "BluePlayer2UpperLeg_Right_jnt" ||
                coll.gameObject.name == "BluePlayer1LowerLeg_Right_jnt" ||
                coll.gameObject.name == "BluePlayer1UpperLeg_Right_jnt")
                {
                    ballMinZSyncFunc();
                }
        }
        else if (coll.gameObject.tag == "player2_1" || coll.gameObject.tag == "player2_2")
        {
            u.lastHit = "red";
            if (coll.gameObject.name == "RedPlayer2LowerLeg_Right_jnt" ||
                coll.gameObject.name == "RedPlayer2UpperLeg_Right_jnt" ||
                coll.gameObject.name == "RedPlayer1LowerLeg_Right_jnt" ||
                coll.gameObject.name == "RedPlayer1UpperLeg_Right_jnt")
                {
                    ballMinZSyncFunc();
                }
        }

        // The sound plays on every ground touch, subject to the effect object's cooldown, while
        // the mass switch happens once per round.
        if (coll.gameObject.tag == "Ground")
        {
            GameObject.FindWithTag("effectSourceBall").gameObject.GetComponent<effectControllerBall>().PlayTopYereCarpma();

            if (!topYereCarpti)
            {
                r.mass = ballGamePlayMass;
                topYereCarpti = true;
            }
        }

        if (externalEffectsStriker)
        {
            // A striker hit qualifies only if the collider is not the head, the striker's
            // shootForceEnableFlag and isShootingNow are set, the ball lies further along +Z than
            // blue2 and the striker is not stunned.
            if (coll.gameObject.tag == "player1_2" && coll.gameObject.name != "Head_jnt")
            {
                print("yo blue2");
                PlayerController2 striker = blue2.GetComponent<PlayerController2>();
                if (striker.shootForceEnableFlag)
                {
                    if (striker.isShootingNow)
                    {
                        if (this.transform.position.z > blue2.transform.position.z)
                        {
                            if (!striker.isStunnedKafaPunch)
                            {
                                // Example with strikerCritShootVector y 1.5 and z 2: velocity (1,
                                // -2, 6) becomes (1, 3, 12), since a downward y is flipped upward;
                                // FixedUpdate then caps z at 12.5.
                                if (r.velocity.z > 0f)
                                {
                                    if (r.velocity.y > 0f)
                                    {
                                        r.velocity = new Vector3(r.velocity.x, r.velocity.y * strikerCritShootVector.y, r.velocity.z * strikerCritShootVector.z);
                                        striker.shootForceFuncChanger();
                                    }
                                    else
                                    {
                                        r.velocity = new Vector3(r.velocity.x, (r.velocity.y * strikerCritShootVector.y) * -1f, r.velocity.z * strikerCritShootVector.z);
                                        striker.shootForceFuncChanger();
                                    }
                                }

                                // The torque is added even when the z velocity was not scaled.
                                r.AddTorque(Random.Range(-ballShowTorque, ballShowTorque), Random.Range(-ballShowTorque, ballShowTorque), Random.Range(-ballShowTorque, ballShowTorque));
                            }
                        }
                    }
                }
            }

            // Mirror of the blue striker block for red2, with the ball side and velocity sign
            // reversed.
            if (coll.gameObject.tag == "player2_2" && coll.gameObject.name != "Head_jnt")
            {
                PlayerController2 striker = red2.GetComponent<PlayerController2>();
                if (striker.shootForceEnableFlag)
                {
                    if (striker.isShootingNow)
                    {
                        // Red attacks towards -Z: the ball must be below red2's z.
                        if (this.transform.position.z < red2.transform.position.z)
                        {
                            if (!striker.isStunnedKafaPunch)
                            {
                                // Only balls already moving towards -Z are scaled, as in the red
                                // keeper block.
                                if (r.velocity.z < 0f)
                                {
                                    if (r.velocity.y > 0f)
                                    {
                                        r.velocity = new Vector3(r.velocity.x, r.velocity.y * strikerCritShootVector.y, r.velocity.z * strikerCritShootVector.z);
                                        striker.shootForceFuncChanger();
                                    }
                                    else
                                    {
                                        r.velocity = new Vector3(r.velocity.x, (r.velocity.y * strikerCritShootVector.y) * -1f, r.velocity.z * strikerCritShootVector.z);
                                        striker.shootForceFuncChanger();
                                    }
                                }

                                r.AddTorque(Random.Range(-ballShowTorque, ballShowTorque), Random.Range(-ballShowTorque, ballShowTorque), Random.Range(-ballShowTorque, ballShowTorque));
                            }
                        }
                    }
                }
            }
        }

        if (externalEffectsGK)
        {
            if (coll.gameObject.tag == "player1_1")
            {
                // A keeper hit counts only with the ball ahead of the keeper, the keeper behind
                // its striker and within 5 units of it: blue1 at z -10 and blue2 at z -7, 3 units
                // apart, passes; 6 units apart fails.
                if (this.gameObject.transform.position.z > coll.gameObject.transform.position.z)
                {
                    if (blue1.transform.position.z < blue2.transform.position.z && Vector3.Distance(blue1.transform.position, blue2.transform.position) <= 5f)
                    {
                        PlayerController2 keeper = blue1.GetComponent<PlayerController2>();
                        print("yo blue1 gk");
                        if (r.velocity.z > 0f)
                        {
                            if (r.velocity.y > 0f)
                            {
                                r.velocity = new Vector3(r.velocity.x, r.velocity.y * gkCritShootVector.y, r.velocity.z * gkCritShootVector.z);
                                keeper.shootForceFuncChanger();
                            }
                            else
                            {
                                // As with strikers, a non-rising ball is sent upward after
                                // scaling.
                                r.velocity = new Vector3(r.velocity.x, r.velocity.y * gkCritShootVector.y * -1f, r.velocity.z * gkCritShootVector.z);
                                keeper.shootForceFuncChanger();
                            }
                        }
                    }
                }
            }

            if (coll.gameObject.tag == "player2_1")
            {
                // Red mirror: the ball must be below red1 in z and red1 above red2.
                if (this.gameObject.transform.position.z < coll.gameObject.transform.position.z)
                {
                    if (red1.transform.position.z > red2.transform.position.z && Vector3.Distance(red1.transform.position, red2.transform.position) <= 5f)
                    {
                        PlayerController2 keeper = red1.GetComponent<PlayerController2>();

                        print("yo red1 gk");
                        if (r.velocity.z < 0f)
                        {
                            if (r.velocity.y > 0f)
                            {
                                r.velocity = new Vector3(r.velocity.x, r.velocity.y * gkCritShootVector.y, r.velocity.z * gkCritShootVector.z);
                                keeper.shootForceFuncChanger();
                            }
                            else
                            {
                                r.velocity = new Vector3(r.velocity.x, r.velocity.y * gkCritShootVector.y * -1f, r.velocity.z * gkCritShootVector.z);
                                keeper.shootForceFuncChanger();
                            }
                        }
                    }
                }
                    
            }
        }

        // Any player contact ends the opening state that blocks the minimum-Z push.
        if (coll.gameObject.tag == "player1_1" || coll.gameObject.tag == "player1_2" || coll.gameObject.tag == "player2_1" || coll.gameObject.tag == "player2_2")
        {
            if (ilkVurus)
            {
                ilkVurus = false;
            }
        }
        if (coll.gameObject.tag == "player1_1" || coll.gameObject.tag == "player1_2" || coll.gameObject.tag == "player2_1" || coll.gameObject.tag == "player2_2")
        {
            // Played on every player contact; effectControllerBall throttles repeats.
            GameObject.FindWithTag("effectSourceBall").gameObject.GetComponent<effectControllerBall>().BallKickSound();
        }

        if (coll.gameObject.tag == "kaleDirekUst")
        {
            GameObject.FindWithTag("effectSourceBall").gameObject.GetComponent<effectControllerBall>().PlayTopDirek();
        }

        if (coll.gameObject.tag == "kaleDirek_ip")
        {
            // This tag reuses the ground sound and so shares its cooldown.
            GameObject.FindWithTag("effectSourceBall").gameObject.GetComponent<effectControllerBall>().PlayTopYereCarpma();
        }

        // A head hit knocks the player down when ilkCarpis is false, the ball's |z| velocity
        // exceeds kafaPunchForce and the previous contact was another player: previous tag
        // "player2_1" with |z| velocity 8 over 7 downs blue1, while a previous "Ground" contact
        // downs no one.
        if (coll.gameObject.name == "Head_jnt" && !ilkCarpis)
        {
            if (coll.gameObject.tag == "player1_1")
            {
                if (Mathf.Abs(r.velocity.z) > kafaPunchForce)
                {
                    if (balllastHitTagName == "player2_1" || balllastHitTagName == "player2_2" || balllastHitTagName == "player1_2")
                    {
                        blue1.GetComponent<PlayerController2>().yikilFunc();
                    }
                }
            }

            if (coll.gameObject.tag == "player1_2")
            {
                if (balllastHitTagName == "player2_1" || balllastHitTagName == "player2_2" || balllastHitTagName == "player1_1")
                {
                    if (Mathf.Abs(r.velocity.z) > kafaPunchForce)
                    {   
                        blue2.GetComponent<PlayerController2>().yikilFunc();
                    }
                }
            }

            if (coll.gameObject.tag == "player2_1")
            {
                if (balllastHitTagName == "player1_1" || balllastHitTagName == "player1_2" || balllastHitTagName == "player2_2")
                {
                    if (Mathf.Abs(r.velocity.z) > kafaPunchForce)
                    {
                        red1.GetComponent<PlayerController2>().yikilFunc();
                    }
                }
            }

            if (coll.gameObject.tag == "player2_2")
            {
                if (balllastHitTagName == "player1_1" || balllastHitTagName == "player1_2" || balllastHitTagName == "player2_1")
                {
                    if (Mathf.Abs(r.velocity.z) > kafaPunchForce)
                    {
                        red2.GetComponent<PlayerController2>().yikilFunc();
                    }
                }
            }
        }
        // On the first collision of a round, a contact by the side matching m.sira_Red stops p's
        // "startDelay" coroutine and calls defence_FirstRedAttack; both sides call the same
        // method.
        if (coll.gameObject.tag == "player2_1" || coll.gameObject.tag == "player2_2")
        {
            if (ilkCarpis && m.sira_Red)
            {
                p.StopCoroutine("startDelay");
                p.defence_FirstRedAttack();
                print("kırmızı ilk carpıs yaptı");
            }
        }
        if (coll.gameObject.tag == "player1_1" || coll.gameObject.tag == "player1_2")
        {
            if (ilkCarpis && !m.sira_Red)
            {
                p.StopCoroutine("startDelay");
                p.defence_FirstRedAttack();
                print("mavi ilk carpıs yaptı");
            }
        }

        // Cleared here so the head and Player_AI2 checks above used the value from before this
        // collision.
        if (coll.gameObject.name != "awwwwwww" && ilkCarpis)
        {
            ilkCarpis = false;
        }

        balllastHitTagName = coll.gameObject.tag;
    }

    void Update()
    {
        // The shadow sits on the ground offset along -x and -z by 0.65 times the height: a ball at
        // (0, 2, 5) puts it at (-1.3, 0.02, 3.7).
        _ballShadow.position = new Vector3(transform.position.x - (transform.position.y * 0.65f), 0.02f, transform.position.z - (transform.position.y * 0.65f));

        // pmat is a shared material, so this affects every collider using it; the value is left
        // unchanged only while the ball is above 0.52 with y velocity 1 or more.
        if (transform.position.y > 0.52f)
        {
            if (r.velocity.y < 1f)
            {
                pmat.bounciness = 0.99f;
            }
        }
        else
        {
            pmat.bounciness = 0.99f;
        }
    }

    /// <summary>
    /// The round flags and mass are reset before the first wait, so they hold even if stopFade ends
    /// the blinking early.
    /// </summary>
    IEnumerator startFading()
    {
        ilkVurus = true;
        ilkCarpis = true;
        topYereCarpti = false;
        r.mass = ballStartMass;

        float waitTime = 0.16f;
        yield return new WaitForSeconds(waitTime);
        // Three off/on blinks, each phase 0.16 s.
        gameObject.GetComponent<MeshRenderer>().enabled = false;
        yield return new WaitForSeconds(waitTime);
        gameObject.GetComponent<MeshRenderer>().enabled = true;
        yield return new WaitForSeconds(waitTime);
        gameObject.GetComponent<MeshRenderer>().enabled = false;
        yield return new WaitForSeconds(waitTime);
        gameObject.GetComponent<MeshRenderer>().enabled = true;
        yield return new WaitForSeconds(waitTime);
        gameObject.GetComponent<MeshRenderer>().enabled = false;
        yield return new WaitForSeconds(waitTime);
        gameObject.GetComponent<MeshRenderer>().enabled = true;
        yield return new WaitForSeconds(waitTime);
        gameObject.GetComponent<Rigidbody>().isKinematic = false;
    }

    /// <summary>
    /// Recomputed in FixedUpdate each step; its value is shared between the Y and Z blocks there.
    /// </summary>
    public bool cezaSahasiIcinde;
    /// <summary>
    /// Set on the first ground contact and cleared by startFading.
    /// </summary>
    public bool topYereCarpti;
}

/*
 * Drives the computer-controlled kicking for the blue side, or for the side chosen by the
 * "currentSide" preference in multiplayer, by pressing and releasing the one-button kick controls
 * on PlayerButtonControls. Update starts kickFunc on a timer and restarts it early when
 * BluePlayer1 or BluePlayer2 comes within 5.5 units of the ball, but only after startWaitFlag has
 * been cleared. That flag is cleared 2.5 seconds after an opening kick, which AI_TurnNormalMode or
 * startDelay performs through firstkickFunc. resetVariables stops the round's coroutines and sets
 * the flag again, so kicking pauses until the next opening sequence.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Player_AI2 : MonoBehaviour
{

    /// <summary>
    /// Copied from MainScript.cpuMode on every frame, so switching the mode takes effect on the
    /// next Update.
    /// </summary>
    bool cpuFlag;
    /// <summary>
    /// Gate for the timed kick loop: kickFunc clears it on entry and sets it again only after its
    /// full hold and cooldown, so Update never runs two timed kicks at once.
    /// </summary>
    bool canKick;
    /// <summary>
    /// Cooldown for the ball-proximity kick, restored by canKick2Changer 0.4 to 1.0 seconds after
    /// each proximity kick.
    /// </summary>
    bool canKick2;

    Transform ballPoint;

    public bool canJumpNow_ExternalFactor = true;

    GameObject p1;
    GameObject p2;
    GameObject p3;
    GameObject p4;
    MainScript m;

    /// <summary>
    /// While true, Update starts no kicks at all; only AI_TurnNormalMode and startDelay set it back
    /// to false.
    /// </summary>
    bool startWaitFlag = true;

	// Use this for initialization
	void Start ()
    {
        canKick = true;
        canKick2 = true;

        canJumpNow_ExternalFactor = true;
        p1 = GameObject.Find("BluePlayer1").gameObject;
        p2 = GameObject.Find("BluePlayer2").gameObject;
        p3 = GameObject.Find("RedPlayer1").gameObject;
        p4 = GameObject.Find("RedPlayer2").gameObject;

        startWaitFlag = true;

        m = GameObject.Find("MainObj").GetComponent<MainScript>();
    
    }

    /// <summary>
    /// Coroutines started by name can be stopped by name, which is why the string forms are used
    /// throughout. Setting startWaitFlag again blocks Update until an opening sequence finishes.
    /// </summary>
    public void resetVariables()
    {
        StopCoroutine("startDelay");
        StopCoroutine("defence_FirstRedAttackNum");
        StopCoroutine("AI_TurnNormalMode");
        StopCoroutine("firstkickFunc");
        
        //İlk starta basıldığında iki player ın silikleşmiş halde kalması için güvenlik
        GameObject.Find("ControlButtonsPanel").gameObject.GetComponent<PlayerButtonControls>().twoplayersBlue_onebuttonmodeKickRelease();
        GameObject.Find("ControlButtonsPanel").gameObject.GetComponent<PlayerButtonControls>().twoplayersBlue_onebuttonmodeKickRelease();

        // Both gates are reopened so the first kick after the opening sequence is not delayed by a
        // cooldown left from the previous round.
        canKick = true;
        canKick2 = true;

        startWaitFlag = true;
    }

    IEnumerator canKick2Changer()
    {
        yield return new WaitForSeconds(Random.Range(0.4f, 1.0f));
        canKick2 = true;
    }

	// Update is called once per frame
	void Update ()
    {

        // GameObject.Find runs on each frame, so the ball transform always matches the object
        // currently named "Top".
        cpuFlag = GameObject.Find("MainObj").gameObject.GetComponent<MainScript>().cpuMode;
        ballPoint = GameObject.Find("Top").gameObject.transform;

        if (cpuFlag)
        {
            //2v2 de sadece bizim tarafimiz oynayacak
            if(Vector3.Distance(p1.gameObject.transform.position, ballPoint.position) < 5.5f
            || Vector3.Distance(p2.gameObject.transform.position, ballPoint.position) < 5.5f)
            {
                // A proximity kick interrupts any kick in progress. kickFunc is stopped and
                // restarted so its release and cooldown begin again from now.
                if (canKick2 && !startWaitFlag)
                {
                    Debug.Log("yakin");
                    StartCoroutine("canKick2Changer");
                    canKick2 = false;
                    StopCoroutine("kickFunc");
                    canKick = true;
                    
                    StartCoroutine("kickFunc");
                    // Returning here keeps the timed branch below from starting a second kickFunc
                    // in the same frame.
                    return;
                }
            }
            // Timed kick: with no player near the ball, a new kick starts whenever the previous
            // one's cooldown has ended, for example 0.25 s hold plus 1.8 s wait, giving a kick
            // roughly every 2 seconds.
            if (cpuFlag && canKick && !startWaitFlag)
            {
                StartCoroutine("kickFunc");
            }
        }

	}

    IEnumerator kickFunc()
    {
        // Cleared before any press so that Update, which checks canKick on each frame, cannot
        // start an overlapping kick during the yields below.
        canKick = false;

        // A press happens only when "isMultiplayer_" is 0 or 1. In local mode the press also needs
        // canJumpNow_ExternalFactor, and in tournament matches it also needs m.macBittimi to be
        // false.
        if (PlayerPrefs.GetInt("isMultiplayer_") == 0) //cpu local
        {
            if (PlayerPrefs.GetInt("isThisTournamentMatch") == 0) //normal maç
            {
                if (canJumpNow_ExternalFactor)
                {
                    GameObject.Find("ControlButtonsPanel").gameObject.GetComponent<PlayerButtonControls>().twoplayersBlue_onebuttonmodeKickHold();
                }

            }
            else if (PlayerPrefs.GetInt("isThisTournamentMatch") == 1 && !m.macBittimi && canJumpNow_ExternalFactor) //turnuva maçı
            {
                GameObject.Find("ControlButtonsPanel").gameObject.GetComponent<PlayerButtonControls>().twoplayersBlue_onebuttonmodeKickHold();
                
            }
        }
        else if(PlayerPrefs.GetInt("isMultiplayer_")==1 && !m.macBittimi)
        {
            if(PlayerPrefs.GetInt("currentSide") == 0)
            {
                GameObject.Find("ControlButtonsPanel").gameObject.GetComponent<PlayerButtonControls>().twoplayersBlue_onebuttonmodeKickHold();

            }
            else if(PlayerPrefs.GetInt("currentSide") == 1 && !m.macBittimi)
            {
                GameObject.Find("ControlButtonsPanel").gameObject.GetComponent<PlayerButtonControls>().twoplayersRed_onebuttonmodeKickHold();

            }
        }

        // The button is held for a random 0.1 to 0.4 seconds before release.
        yield return new WaitForSeconds(Random.Range(0.1f, 0.4f));

        //nicete kontrol
        if (PlayerPrefs.GetInt("isMultiplayer_") == 0) //cpu local
        {
            
            // In local mode the release runs even when the hold above was skipped.
            GameObject.Find("ControlButtonsPanel").gameObject.GetComponent<PlayerButtonControls>().twoplayersBlue_onebuttonmodeKickRelease();
        }
        else if (PlayerPrefs.GetInt("isMultiplayer_") == 1 && !m.macBittimi)
        {
            if (PlayerPrefs.GetInt("currentSide") == 0)
            {
                GameObject.Find("ControlButtonsPanel").gameObject.GetComponent<PlayerButtonControls>().twoplayersBlue_onebuttonmodeKickRelease();

            }
            else if (PlayerPrefs.GetInt("currentSide") == 1 && !m.macBittimi)
            {
                GameObject.Find("ControlButtonsPanel").gameObject.GetComponent<PlayerButtonControls>().twoplayersRed_onebuttonmodeKickRelease();

            }
        }
        
        // When m.macBittimi is set, both sides' buttons are released so neither stays held after
        // the kick.
        if(m.macBittimi)
        {
            GameObject.Find("ControlButtonsPanel").gameObject.GetComponent<PlayerButtonControls>().twoplayersRed_onebuttonmodeKickRelease();
            GameObject.Find("ControlButtonsPanel").gameObject.GetComponent<PlayerButtonControls>().twoplayersBlue_onebuttonmodeKickRelease();
        }

        // Cooldown of 1.0 to 2.5 seconds, so a full timed cycle lasts between 1.1 and 2.9 seconds.
        yield return new WaitForSeconds(Random.Range(1.0f, 2.5f));

        canKick = true;


    }


    /// <summary>
    /// Same hold-and-release as kickFunc without the tournament or external-factor checks and
    /// without touching canKick, for the one kick that opens a turn.
    /// </summary>
    IEnumerator firstkickFunc()
    {

        if (PlayerPrefs.GetInt("isMultiplayer_") == 0) //cpu local
        {

            GameObject.Find("ControlButtonsPanel").gameObject.GetComponent<PlayerButtonControls>().twoplayersBlue_onebuttonmodeKickHold();

        }
        else if (PlayerPrefs.GetInt("isMultiplayer_") == 1 && !m.macBittimi)
        {
            if (PlayerPrefs.GetInt("currentSide") == 0)
            {
                GameObject.Find("ControlButtonsPanel").gameObject.GetComponent<PlayerButtonControls>().twoplayersBlue_onebuttonmodeKickHold();

            }
            else if (PlayerPrefs.GetInt("currentSide") == 1 && !m.macBittimi)
            {
                GameObject.Find("ControlButtonsPanel").gameObject.GetComponent<PlayerButtonControls>().twoplayersRed_onebuttonmodeKickHold();

            }
        }

        yield return new WaitForSeconds(Random.Range(0.1f, 0.4f));

        //nicete kontrol
        if (PlayerPrefs.GetInt("isMultiplayer_") == 0) //cpu local
        {

            GameObject.Find("ControlButtonsPanel").gameObject.GetComponent<PlayerButtonControls>().twoplayersBlue_onebuttonmodeKickRelease();
        }
        else if (PlayerPrefs.GetInt("isMultiplayer_") == 1 && !m.macBittimi)
        {
            if (PlayerPrefs.GetInt("currentSide") == 0)
            {
                GameObject.Find("ControlButtonsPanel").gameObject.GetComponent<PlayerButtonControls>().twoplayersBlue_onebuttonmodeKickRelease();

            }
            else if (PlayerPrefs.GetInt("currentSide") == 1 && !m.macBittimi)
            {
                GameObject.Find("ControlButtonsPanel").gameObject.GetComponent<PlayerButtonControls>().twoplayersRed_onebuttonmodeKickRelease();

            }
        }

        
    }

    /// <summary>
    /// Opening kick first, then 2.5 seconds before Update may start its own kicks.
    /// </summary>
    IEnumerator AI_TurnNormalMode()
    {
        if (GameObject.Find("MainObj").gameObject.GetComponent<MainScript>().cpuMode)
        {
            StartCoroutine("firstkickFunc");
            yield return new WaitForSeconds(2.5f);
            startWaitFlag = false;
        }
    }

    /// <summary>
    /// Entry point that delays the AI's opening by 0.32 to 0.42 seconds, so Update is enabled about
    /// 2.82 to 2.92 seconds after this call.
    /// </summary>
    public void defence_FirstRedAttack()
    {
        print("defence_FirstRedAttack");
        StartCoroutine("defence_FirstRedAttackNum");
    }

    public IEnumerator defence_FirstRedAttackNum()
    {
        print("defence_FirstRedAttackNum");
        yield return new WaitForSeconds(Random.Range(0.32f, 0.42f));
        StartCoroutine("AI_TurnNormalMode");
    }
    /// <summary>
    /// When m.sira_Red is true it only waits 3 seconds. Otherwise it waits 2.2 seconds, taps the
    /// blue button for one frame, and presses it again 0.5 seconds later. Either way it then ends
    /// with the same opening kick and 2.5 second wait as AI_TurnNormalMode.
    /// </summary>
    IEnumerator startDelay(float t)
    {
        print(m.sira_Red);
        // A timed kick left running from before would otherwise press buttons during this scripted
        // opening.
        StopCoroutine("kickFunc");
        if (m.sira_Red)
        { 
           yield return new WaitForSeconds(3f);
        }
        else if(!m.sira_Red)
        {
            
            yield return new WaitForSeconds(2.2f);
            GameObject.Find("ControlButtonsPanel").gameObject.GetComponent<PlayerButtonControls>().twoplayersBlue_onebuttonmodeKickHold();
            yield return new WaitForEndOfFrame();
            GameObject.Find("ControlButtonsPanel").gameObject.GetComponent<PlayerButtonControls>().twoplayersBlue_onebuttonmodeKickRelease();
            yield return new WaitForSeconds(0.5f);
            GameObject.Find("ControlButtonsPanel").gameObject.GetComponent<PlayerButtonControls>().twoplayersBlue_onebuttonmodeKickHold();
            yield return new WaitForSeconds(1.0f);
            
        }


        if (GameObject.Find("MainObj").gameObject.GetComponent<MainScript>().cpuMode)
        {
            StartCoroutine("firstkickFunc");
            yield return new WaitForSeconds(2.5f);
            startWaitFlag = false;
        }
    }
}

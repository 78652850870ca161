/*
 * Plays UI and player sound effects through the AudioSource on the same GameObject using
 * PlayOneShot. Several methods fire the same clip two, three or nine times in one call, which
 * stacks identical copies at once rather than playing them in sequence. PlayJump alone is
 * throttled, by a flag that a 0.01 s coroutine clears.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class effectController : MonoBehaviour
{
    public AudioClip Click;
    public AudioClip Jump;
    public AudioClip potayaCarpma;
    public AudioClip bigwin;
    public AudioClip cspend;
    public AudioClip kafaPunch;
    public AudioClip hakemDudukKisa;
    public AudioClip hakemDudukMacSonu;
    public AudioClip multiClick;
    public AudioClip popInst;
    public AudioClip popTake;
    public AudioClip[] punchs;
    public AudioClip jumpDownSound;
    public AudioClip swooshBacak1;


    public MainScript m;

	public void PlayClick()
	{
		GetComponent<AudioSource> ().PlayOneShot (Click);
	}

    public void playJumpUp()
    {
        GetComponent<AudioSource>().PlayOneShot(swooshBacak1);
    }

    /// <summary>
    /// The three copies start together, so they overlap rather than repeat.
    /// </summary>
    public void playPopInst()
    {
        GetComponent<AudioSource>().PlayOneShot(popInst);
        GetComponent<AudioSource>().PlayOneShot(popInst);
        GetComponent<AudioSource>().PlayOneShot(popInst);
    }

    public void playPopTake()
    {
        GetComponent<AudioSource>().PlayOneShot(popTake);
        GetComponent<AudioSource>().PlayOneShot(popTake);
        GetComponent<AudioSource>().PlayOneShot(popTake);
    }

    public void playMultiClick()
    {
        GetComponent<AudioSource>().PlayOneShot(multiClick);
        GetComponent<AudioSource>().PlayOneShot(multiClick);
        GetComponent<AudioSource>().PlayOneShot(multiClick);
    }

    public void playJumpDown()
    {
        GetComponent<AudioSource>().PlayOneShot(jumpDownSound);
    }

    public void playPunch()
    {
        // One index is drawn and that same clip is stacked three times; an empty punchs array
        // makes Random.Range(0, 0) return 0 and the index throws.
        int punch = Random.Range(0, punchs.Length);
        GetComponent<AudioSource>().PlayOneShot(punchs[punch]);
        GetComponent<AudioSource>().PlayOneShot(punchs[punch]);
        GetComponent<AudioSource>().PlayOneShot(punchs[punch]);
    }

    public void PlaymacSonu()
    {
        GetComponent<AudioSource>().PlayOneShot(hakemDudukMacSonu);
        GetComponent<AudioSource>().PlayOneShot(hakemDudukMacSonu);
    }

    public void PlaykafaPunch()
    {
        GetComponent<AudioSource>().PlayOneShot(kafaPunch);
    }

    public void PlayhakemDudukKisa()
    {
        GetComponent<AudioSource>().PlayOneShot(hakemDudukKisa);
    }

    public void bigwingold()
    {
        GetComponent<AudioSource>().PlayOneShot(bigwin);
    }

    public void coin_spending()
    {
        // Nine overlapping copies of the same clip per call.
        GetComponent<AudioSource>().PlayOneShot(cspend);
        GetComponent<AudioSource>().PlayOneShot(cspend);
        GetComponent<AudioSource>().PlayOneShot(cspend);
        GetComponent<AudioSource>().PlayOneShot(cspend);
        GetComponent<AudioSource>().PlayOneShot(cspend);
        GetComponent<AudioSource>().PlayOneShot(cspend);
        GetComponent<AudioSource>().PlayOneShot(cspend);
        GetComponent<AudioSource>().PlayOneShot(cspend);
        GetComponent<AudioSource>().PlayOneShot(cspend);
    }

    public void unlockedform()
    {
        GetComponent<AudioSource>().PlayOneShot(bigwin);
    }	

	public void PotayaCarpma()
	{
		GetComponent<AudioSource> ().PlayOneShot (potayaCarpma);
	}

    bool isAvailableJump = true;
    bool isAvailableJump2 = true;
    /// <summary>
    /// Calls made while the flag is false are dropped, not queued.
    /// </summary>
    public void PlayJump()
    {
        if (isAvailableJump)
        {
            GetComponent<AudioSource>().PlayOneShot(Jump);
            StartCoroutine(fixerJump());
        }
    }
    /// <summary>
    /// Blocks further jump sounds for 0.01 s after one plays.
    /// </summary>
    IEnumerator fixerJump()
    {
        isAvailableJump = false;
        yield return new WaitForSeconds(0.01f);
        isAvailableJump = true;
    }
}

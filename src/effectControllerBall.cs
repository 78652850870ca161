/*
 * Plays ball sounds through the AudioSource on the same GameObject. Hit, ground and kick sounds
 * each have their own availability flag and cooldown coroutine, so repeated calls within the
 * window play once. The ground and kick cooldowns last 0.15 s while m.redttacking or
 * m.blueAttacking is true and 1 s otherwise, so m must be assigned before those sounds are used.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class effectControllerBall : MonoBehaviour
{
    public AudioClip ballSek1;
    public AudioClip ballSek2;
    public AudioClip ballSek3;
    public AudioClip ballShootSound;
    public AudioClip macBitti;
    public AudioClip potayaCarpma;
    public AudioClip basket_;
    public AudioClip topDirek1;
    public AudioClip topDirek2;
    public AudioClip topYereCarma;

    public MainScript m;

    bool isAvailableBall = true;
    bool isAvailableBall2 = true;
    bool isAvailableBall3 = true;

    public void PlayBallHit()
    {
        // After a hit sound plays, further hit sounds are dropped for 0.025 s.
        if (isAvailableBall)
        {
            // The roll picks one of the three hit sounds.
            int roll = Random.Range(0, 3);

            if (roll == 0)
            {
                GetComponent<AudioSource>().PlayOneShot(ballSek1);
            }
            else if (roll == 1)
            {
                GetComponent<AudioSource>().PlayOneShot(ballSek2);
            }
            else if (roll == 2)
            {
                GetComponent<AudioSource>().PlayOneShot(ballSek3);
            }
            StartCoroutine(fixerBallHit());
        }
    }

    public void PlayTopDirek()
    {
        // Has no cooldown, so each call plays.
        GetComponent<AudioSource>().PlayOneShot(topDirek1);
    }

    public void PlayTopYereCarpma()
    {
        // ballStart calls this on every ground and inner-post contact, so bounces within the
        // cooldown are silent.
        if (isAvailableBall3)
        {
            GetComponent<AudioSource>().PlayOneShot(topYereCarma);
            StartCoroutine(fixerBallHit3());
        }
    }

    public void BallKickSound()
    {
        if (isAvailableBall2)
        {
            GetComponent<AudioSource>().PlayOneShot(ballShootSound);
            StartCoroutine(fixerBallHit2());
        }
    }

    public void PlayBasket()
    {
        GetComponent<AudioSource>().PlayOneShot(basket_);
    }

    public void MacBitti()
    {
        GetComponent<AudioSource>().PlayOneShot(macBitti);
    }

    public void PotayaCarpma()
    {
        GetComponent<AudioSource>().PlayOneShot(potayaCarpma);
    }

    IEnumerator fixerBallHit()
    {
        isAvailableBall = false;
        yield return new WaitForSeconds(0.025f);
        isAvailableBall = true;
    }

    /// <summary>
    /// The length is chosen when the cooldown starts; a change to the attacking flags during the
    /// wait does not shorten it.
    /// </summary>
    IEnumerator fixerBallHit2()
    {
        isAvailableBall2 = false;
        if (m.redttacking || m.blueAttacking)
        {
            yield return new WaitForSeconds(0.15f);
        }
        else
        {
            yield return new WaitForSeconds(1f);
        }
        isAvailableBall2 = true;
    }

    /// <summary>
    /// Same timing as the kick cooldown, but kept on its own flag so ground and kick sounds do not
    /// block each other.
    /// </summary>
    IEnumerator fixerBallHit3()
    {
        isAvailableBall3 = false;
        if (m.redttacking || m.blueAttacking)
        {
            yield return new WaitForSeconds(0.15f);
        }
        else
        {
            yield return new WaitForSeconds(1f);
        }
        isAvailableBall3 = true;
    }

}

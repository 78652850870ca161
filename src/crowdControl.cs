/*
 * Bobs two pairs of crowd objects up and down with DOTween: each loop tweens a side's two objects
 * to one local position, waits, tweens them back, waits, then restarts itself by name. Red starts
 * 0.12 s after blue so the two sides stay out of phase, and each restart reads the speed field
 * again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class crowdControl : MonoBehaviour {

    public GameObject crowd1;
    public GameObject crowd2;

    public GameObject crowd1_1;
    public GameObject crowd2_1;

    public float blueCrowdSpeed = 0.6f;
    public float redCrowdSpeed = 0.6f;

    void Start()
    {
        StartCoroutine("startCrowds");
    }

    IEnumerator startCrowds()
    {
        StartCoroutine("crowdPlaying_Blue", blueCrowdSpeed);
        yield return new WaitForSeconds(0.12f);
        StartCoroutine("crowdPlaying_Red", redCrowdSpeed);
    }

    void Update()
    {
    }

    /// <summary>
    /// One cycle lasts twice the time, 1.2 s at 0.6; crowd1 moves 0.1 in y between -12.32 and
    /// -12.22. Because each restart is started by name, StopCoroutine("crowdPlaying_Blue") ends the
    /// chain.
    /// </summary>
    IEnumerator crowdPlaying_Blue(float time)
    {
        crowd1.transform.DOLocalMove(new Vector3(-7.6f, -12.32f, 14.9f), time).SetEase(Ease.Linear);
        crowd1_1.transform.DOLocalMove(new Vector3(-8.490974f, -9.740001f, 13.16f), time).SetEase(Ease.Linear);
        yield return new WaitForSeconds(time);
        crowd1.transform.DOLocalMove(new Vector3(-7.6f, -12.22f, 14.9f), time).SetEase(Ease.Linear);
        crowd1_1.transform.DOLocalMove(new Vector3(-8.490974f, -9.81f, 13.16f), time).SetEase(Ease.Linear);
        yield return new WaitForSeconds(time);
        StartCoroutine("crowdPlaying_Blue", blueCrowdSpeed);
    }

    /// <summary>
    /// Same cycle as blue for crowd2 and crowd2_1, with its own positions and redCrowdSpeed.
    /// </summary>
    IEnumerator crowdPlaying_Red(float time)
    {
        crowd2.transform.DOLocalMove(new Vector3(-30.83f, -12.32f, 14.9f), time).SetEase(Ease.Linear);
        crowd2_1.transform.DOLocalMove(new Vector3(-8.39214f, -9.739999f, 13.14205f), time).SetEase(Ease.Linear);
        yield return new WaitForSeconds(time);
        crowd2.transform.DOLocalMove(new Vector3(-30.83f, -12.22f, 14.9f), time).SetEase(Ease.Linear);
        crowd2_1.transform.DOLocalMove(new Vector3(-8.39214f, -9.8f, 13.14205f), time).SetEase(Ease.Linear);
        yield return new WaitForSeconds(time);
        StartCoroutine("crowdPlaying_Red", redCrowdSpeed);
    }

}

/*
 * Moves two objects back and forth along the world z axis with DOTween, each on its own coroutine
 * loop. Each cycle pauses 2 seconds, tweens the object 150 units forward or back at constant speed
 * with y pinned to 0, and then plays a 1-second turn. The cycle then starts itself again. The yon1
 * and yon2 flags alternate the direction on every trip, and arac1 starts toward +z while arac2
 * starts toward -z.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class arachareket : MonoBehaviour {

  public  GameObject arac1;
  public  GameObject arac2;

  /// <summary>
  /// Tweens are kept so the next cycle can kill them before starting new ones. SetAutoKill(false)
  /// keeps the position tweens alive after they finish.
  /// </summary>
  public Tween arac1PosTween;
  public Tween arac1RotTween;
  public Tween arac2PosTween;
  public Tween arac2RotTween;

  public bool yon1 = true;
  public bool yon2 = true;

	// Use this for initialization
	void Start () {
        StartCoroutine("arac1YurumeNum");
        StartCoroutine("arac2YurumeNum");
	}

    IEnumerator arac1YurumeNum()
    {
        yield return new WaitForSeconds(2f);
        // Integer Random.Range excludes the maximum, so each trip lasts 10 to 19 whole seconds, at
        // 150 units per trip.
        int gitmesuresi = Random.Range(10, 20);

        arac1RotTween.Kill();
        arac1PosTween.Kill();
        
        if(yon1)
        {
            Vector3 aracinGidicegiYer = new Vector3(arac1.transform.position.x, 0, arac1.transform.position.z + 150f);
            arac1PosTween = arac1.transform.DOMove(aracinGidicegiYer, gitmesuresi).SetEase(Ease.Linear).SetAutoKill(autoKillOnCompletion: false);
            // The flag is flipped at departure, so the rotation after arrival reads the new
            // direction. After a +z trip yon1 is false and arac1 turns to 0 degrees, and after a
            // -z trip it turns to 180.
            yon1 = false;

        }
        else
        {
            Vector3 aracinGidicegiYer = new Vector3(arac1.transform.position.x, 0, arac1.transform.position.z - 150f);
            arac1PosTween = arac1.transform.DOMove(aracinGidicegiYer, gitmesuresi).SetEase(Ease.Linear).SetAutoKill(autoKillOnCompletion: false);
            yon1 = true;

        }




        // Waiting exactly the tween duration means the turn starts as the object arrives, and it
        // finishes within the 2-second pause before the next trip.
        yield return new WaitForSeconds(gitmesuresi);

        if(!yon1)
        {
            arac1RotTween = arac1.transform.DORotate(Vector3.zero, 1.000f).SetEase(Ease.InOutBack);
        }
        else
        {
            arac1RotTween = arac1.transform.DORotate(new Vector3(0, 180, 0), 1.000f).SetEase(Ease.InOutBack);

        }
        
        
        
        // Each cycle starts a fresh coroutine and then ends, so only one loop per object runs at a
        // time.
        StartCoroutine("arac1YurumeNum");
    }



    IEnumerator arac2YurumeNum()
    {
        yield return new WaitForSeconds(2f);
        int gitmesuresi = Random.Range(10, 20);

        arac2RotTween.Kill();
        arac2PosTween.Kill();

        if (yon2)
        {
            Vector3 arac2inGidicegiYer = new Vector3(arac2.transform.position.x, 0, arac2.transform.position.z - 150f);
            arac2PosTween = arac2.transform.DOMove(arac2inGidicegiYer, gitmesuresi).SetEase(Ease.Linear).SetAutoKill(autoKillOnCompletion: false);

            yon2 = false;
        }
        else
        {
            Vector3 aracinGidicegiYer = new Vector3(arac2.transform.position.x, 0, arac2.transform.position.z + 150f);
            arac2PosTween = arac2.transform.DOMove(aracinGidicegiYer, gitmesuresi).SetEase(Ease.Linear).SetAutoKill(autoKillOnCompletion: false);

            yon2 = true;
        }




        yield return new WaitForSeconds(gitmesuresi);
        if (!yon2)
        {
            // arac2 uses the opposite rotation mapping to arac1 and a linear ease instead of
            // InOutBack.
            arac2RotTween = arac2.transform.DORotate(new Vector3(0, 180, 0), 1.000f).SetEase(Ease.Linear);
        }
        else
        {
            arac2RotTween = arac2.transform.DORotate(Vector3.zero, 1.000f).SetEase(Ease.Linear);
        }
        
        StartCoroutine("arac2YurumeNum");
    }
}

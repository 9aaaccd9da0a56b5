/*
 * Every pulseTime seconds, plays a staggered hop on three letter children (new_n, new_e, new_w) of
 * a badge object, each letter rising, settling, then briefly squashing. Start finds or
 * instantiates the badge under this object and records each letter's rest position. Update counts
 * time and calls AnimAll, which schedules AnimOneLetter for each letter with a fixed gap between
 * them. isRunning blocks a new round until the previous one has finished.
 */
using DG.Tweening;
using UnityEngine;

public class ButtonNewEffect : MonoBehaviour {

    private Transform effectTrans;
    private Transform N;
    private Transform E;
    private Transform W;
    private Vector3 pn;
    private Vector3 pe;
    private Vector3 pw;
    public float time = 0.5f;
    public float pulseTime = 1f;
    // 0~1
    public float overlap = 0.6f;
    public bool enable = true;

    /// <summary>
    /// Starts high so that the first Update already exceeds pulseTime and the badge plays at once.
    /// </summary>
    private float t = 1000f;
    private bool isRunning = false;
    void Start () {
		// A badge already under this object is reused before the prefab is loaded.
		effectTrans=transform.Find("ButtonNewEffect");
        if (effectTrans == null)
        {
            GameObject go = Instantiate<GameObject>(Resources.Load<GameObject>("Effect/ButtonNewEffect"));
            go.name = "ButtonNewEffect";
            effectTrans = go.transform;

            effectTrans.SetParent(transform);
            effectTrans.localPosition = Vector3.zero;
            effectTrans.localRotation = Quaternion.identity;
            effectTrans.localScale = new Vector3(1, 1, 1);
        }
        N = effectTrans.Find("new_n");
        E = effectTrans.Find("new_e");
        W = effectTrans.Find("new_w");
        // Rest positions are stored once, so every hop returns each letter to the same place.
        pn= N.localPosition;
        pe= E.localPosition;
        pw= W.localPosition;

        t = 1000f;

    }
    void OnEnable()
    {
        if (effectTrans != null)
        {
            effectTrans.gameObject.SetActive(true);
        }
    }
    void OnDisable()
    {
        // Disabled before Start ran: there is no badge yet.
        if (effectTrans == null)
        {
            return;
        }
        // The round stops so no further letter starts while hidden, and a later round may start.
        DOTween.Kill(this);
        isRunning = false;
        // Completing the tweens snaps the letters to their final position and scale before the
        // badge is hidden.
        N.DOKill(true);
        E.DOKill(true);
        W.DOKill(true);
        effectTrans.gameObject.SetActive(false);
    }
    private void AnimAll()
    {
        if (overlap < 0 || overlap > 1 || isRunning)
        {
            return;
        }
        isRunning = true;
        float oneTime = time * (1 - overlap);
        Sequence s= DOTween.Sequence();
        s.SetAutoKill();
        s.SetTarget(this);
        s.AppendCallback(()=>{ AnimOneLetter(N, pn); });
        s.AppendInterval(oneTime);
        s.AppendCallback(()=>{ AnimOneLetter(E, pe); });
        s.AppendInterval(oneTime);
        s.AppendCallback(()=>{ AnimOneLetter(W, pw); });
        // Waits a full letter duration so the last hop ends before isRunning clears. With the
        // defaults a round lasts 0.9 s.
        s.AppendInterval(time);
        s.AppendCallback(()=>{ isRunning = false; });
        s.Play();
    }

    private void AnimOneLetter(Transform t, Vector3 p)
    {
        Sequence s = DOTween.Sequence();
        s.SetAutoKill();
        // Targeted at the letter, so its DOKill in OnDisable finds the whole hop.
        s.SetTarget(t);
        // The four steps take 0.35, 0.35, 0.15 and 0.15 of time, so one letter's animation lasts
        // exactly time. The letter rises 10 units and shifts 1 unit left.
        s.Append(t.DOLocalMove(p+new Vector3(-1,10,0), time * 0.35f));
        s.Append(t.DOLocalMove(p, time * 0.35f));
        s.Append(t.DOScale(0.9f, time * 0.15f));
        s.Append(t.DOScale(1f, time * 0.15f));
        s.Play();
    }
    void Update () {
        if (enable)
        {
            t += Time.deltaTime;
            if (t > pulseTime)
            {
                t = 0f;
                if (effectTrans == null)
                {
                    Start();
                }
                AnimAll();
            }
        }
	}
}

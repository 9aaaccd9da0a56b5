/*
 * Shows a matchmaking panel that cycles placeholder hero heads for the opponent until a match is
 * reported, then shows the rival and starts the battle. Open resets the shared static state and
 * starts Rolling, which starts a matcher, waits for its callbacks to set isMatched, and then
 * schedules delayStart to run the caller's callback and close the panel. The matcher that produced
 * the match stays in pvpAI, where ViewPVPResult later reads the rival's score, kills, coins and
 * name. Close stops both coroutines and the tweens, and it disposes of the matchers when no match
 * was made.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class ViewPVPMatch 
{

	private static GameObject panel;
    private static GameObject content;


    private static Button btn_cancel;

    private static Text state;
    public static int heroId;

    static UnityEngine.Events.UnityAction callback;

    /// <summary>
    /// Open calls this only while panel is null, so the cancel listener is added once and the parts
    /// cached here are reused on later Opens.
    /// </summary>
    static void Init()
    {
        panel = ViewRoot.GetPanel("ViewPVPMatch");

        content = panel.transform.Find("content").gameObject;

        btn_cancel = content.transform.Find("btn_cancel").GetComponent<Button>();
        // A cancel after the match was found leaves the match as one before it.
        btn_cancel.onClick.AddListener(() => { isMatched = false; Close(); });
        state = content.transform.Find("state/label").GetComponent<Text>();


        p1 = content.transform.Find("Hero/hero_p1/icon").GetComponent<Image>();
        p1.sprite = GameRes.GetHeroHead(0);
        p2 = content.transform.Find("Hero/hero_p2/icon").GetComponent<Image>();

        myName = DataHelper.LoadString("nickName", "");
        if (myName == "")
        { myName = "我"; }
        content.transform.Find("Hero/hero_p1/name").GetComponent<Text>().text = myName ;


        bg_circle = content.transform.Find("Hero/vs_bg/vs_bg1").transform;
        vs = content.transform.Find("Hero/vs_bg/vs").transform;


        // Gives pvpAI a default instance so it is not null before any match.
        pvpAI = new PVPAI();
    }
    private static string myName = "";
    public static string playerName = "";

    static IEnumerator Rolling()
    {

        // The int overload of Random.Range excludes the maximum, so this is 2 or 3. It only sets
        // how long the head swapping takes to slow down, not when the match ends.
        float rollingTime = UnityEngine.Random.Range(2, 4);
        bg_circle.localRotation = Quaternion.identity;
        bg_circle.DORotate(new Vector3(0, 0, -360), 2, RotateMode.FastBeyond360).SetEase(Ease.Linear).SetLoops(-1);
        vs.localScale = Vector3.one;
        vs.DOScale(new Vector3(1.1f, 1.1f, 1), 0.5f).SetLoops(-1, LoopType.Yoyo);

        // Tweened from 0.01 to 0.1 over rollingTime, so the swapping of rival heads gradually
        // slows.
        float changeInterval = 0.01f;
        DOTween.To(() =>
        {
            return changeInterval;
        }, (x) =>
        {
            changeInterval = x;
        }, 0.1f, rollingTime).SetEase(Ease.Linear);

        float changeTime = 0;

        int imgIndex = 0;

        // With TallaRenUnityScript.Enabled a real match is tried. The first callback keeps the
        // real matcher and discards the fake one, and the second falls back to the fake one with a
        // random rival name and discards the real one.
        if (TallaRenUnityScript.Enabled)
        {
            RealPVPAI.Instance.StartMatch(()=>{
                isMatched = true;
                pvpAI = RealPVPAI.Instance;

                FakePVPAI.Instance.Destory();
             },()=>{
                 isMatched = true;
                pvpAI = FakePVPAI.Instance;
                pvpAI.rival_name = DataRank.RandomName();

                RealPVPAI.Instance.Destory();
             });
        }

        else
        {
            FakePVPAI.Instance.StartMatch(()=>{
                isMatched = true;
                pvpAI = FakePVPAI.Instance;
            },()=>{
            });
        }

        // Each frame adds the elapsed time, and once it passes changeInterval the rival head steps
        // through indices 0 to 3 and wraps back to 0.
        while (!isMatched)
        {
            yield return 1;
            changeTime += Time.deltaTime;
            if (changeTime > changeInterval)
            {
                p2.sprite = GameRes.GetHeroHead(imgIndex);
                imgIndex++;
                if (imgIndex > 3)
                {
                    imgIndex = 0;
                }
                changeTime = 0;
            }
        }
        RollStop();
       
        playerName = pvpAI.rival_name;
        content.transform.Find("Hero/hero_p2/name").GetComponent<Text>().text = playerName;
        p2.sprite = GameRes.GetHeroHead(pvpAI.rival_heroid);
        Debug.LogError("name=" + playerName + ",heroid=" + pvpAI.rival_heroid);
        yield return new WaitForSeconds(1);
        state.text = "匹配成功！开始对战...";
        startCoroutine = CoroutineRunner.StartCoroutineRunner(delayStart());

        Debug.Log("p2.sprite.name=" + p2.sprite.name);
        // Relies on the rival sprite's name being a number offset by 1000, so a sprite named 1002
        // gives heroId 2; a non-numeric name makes int.Parse throw.
        heroId = int.Parse(p2.sprite.name) - 1000;
        vs.localScale = new Vector3(4, 4, 1);
        vs.DOScale(Vector3.one, 0.3f);
        
    }

    private static void RollEnd()
    {
        state.text = "匹配成功！开始对战...";
        playerName = DataRank.RandomName();

        

        content.transform.Find("Hero/hero_p2/name").GetComponent<Text>().text = playerName;
        startCoroutine = CoroutineRunner.StartCoroutineRunner(delayStart());
        heroId = int.Parse(p2.sprite.name) - 1000;
        vs.localScale = new Vector3(4, 4, 1);
        vs.DOScale(Vector3.one, 0.3f);
    }


    private static IEnumerator delayStart()
    {
        yield return new WaitForSeconds(2);
        if (callback != null)
        {
            callback.Invoke();
        }
        Close();
    }

    public static void Open(UnityEngine.Events.UnityAction closeCallback = null)
    {
        if (panel == null)
        {
            Init();
        }
        panel.SetActive(true);
        p1.sprite = GameRes.GetHeroHead(HeroAgent.ID);
        content.transform.Find("Hero/hero_p2/name").GetComponent<Text>().text = "";
        state.text = "正在匹配你的对手...";
        callback = closeCallback;

        isMatched = false;
        rollCoroutine = CoroutineRunner.StartCoroutineRunner(Rolling());
    }
    /// <summary>
    /// isMatched decides the cleanup: matchers are destroyed only when the panel closes without a
    /// match, so a finished match keeps pvpAI alive for the battle and the result screen.
    /// </summary>
    static void Close()
    {
        panel.SetActive(false);
        CoroutineRunner.StopRunner(rollCoroutine);
        CoroutineRunner.StopRunner(startCoroutine);
        RollStop();
        if (!isMatched)
        {
            if (TallaRenUnityScript.Enabled)
            {
                RealPVPAI.Instance.Destory();
            }

            FakePVPAI.Instance.Destory();
        }
    }
    static void RollStop()
    {
        bg_circle.DOKill();
        vs.DOKill();
        
    }

    static bool isMatched = false;

    static Image p1;
    static Image p2;
    


    static Transform vs;
    static Transform bg_circle;

    public static PVPAI pvpAI;

    
    public static PVPMode pvpMode;

    static Coroutine rollCoroutine;
    static Coroutine startCoroutine;

}

/*
 * Static helper that plays short-lived UI feedback on one panel: floating damage and reward
 * numbers, flying coins, a boss warning and health bar, and reward, success and score tips. Init
 * must run first, because every other method reads the children it caches and CalPos uses the
 * scaleRatex it computes. World positions pass through CalPos into the panel's 720×1280 reference
 * space. The Pop methods clone a template under container and destroy it when its DOTween
 * animation ends. Coins instead come from a reused pool of at most 30 objects.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections;

public class ViewWidget
{
    /// <summary>
    /// Parent of every number clone; Clear destroys its children.
    /// </summary>
    static Transform container;
    /// <summary>
    /// Pooled coins live here rather than under container, so Clear never destroys an object still
    /// held in coinPool.
    /// </summary>
    static Transform coinContainer;

    /// <summary>
    /// Templates that are cloned or pooled, never animated themselves.
    /// </summary>
    static GameObject coin;
    static GameObject yellowNum;
    static GameObject greenNum;
    static GameObject redNum;
    static GameObject blueNum;
    static Image redFog;
    static Image bossWarning;
    static RectTransform bossBar;
    static RectTransform bossBarValue;
    static GameObject rewardTip;
    static RectTransform successTip;
    static Transform gameTip;
    //计算出来的固定大小
    static float width = 720;
    static float height = 1280;
    /// <summary>
    /// Horizontal correction for screens whose aspect differs from 1280/720. A 1080×1920 screen
    /// gives 1; a 1080×2340 screen gives 1.778 / 2.167 ≈ 0.82, pulling x positions inward.
    /// </summary>
    public static float scaleRatex = 1;

    /// <summary>
    /// Looks up each child by path under the "ViewWidget" panel. A missing child throws here.
    /// bossBarValue is not set here and is found lazily in UpdateBossBar.
    /// </summary>
    public static void Init()
    {
        Transform t = ViewRoot.GetPanel("ViewWidget").transform;
        container = t.transform.Find("container");
        coinContainer = t.transform.Find("coinContainer");

        coin = t.transform.Find("coin").gameObject;
        yellowNum = t.transform.Find("yellowNum").gameObject;
        greenNum = t.transform.Find("greenNum").gameObject;
        redNum = t.transform.Find("redNum").gameObject;
        blueNum = t.transform.Find("blueNum").gameObject;
        redFog = t.transform.Find("redFog").GetComponent<Image>();
        bossWarning = t.transform.Find("top/bossWarning").GetComponent<Image>();
        bossBar = t.transform.Find("top/bossBar").GetComponent<RectTransform>();
        rewardTip = t.transform.Find("rewardTip").gameObject;
        successTip = t.transform.Find("successTip").GetComponent<RectTransform>();
        gameTip = t.transform.Find("gameTip");

        scaleRatex = height / width / ((float)Screen.height / (float)Screen.width);
    }

    public static void PopRed(int value,Vector3 pos)
    {
        Text num = CloneNum(redNum, pos);
        num.text = "-" + value;
        // Integer Random.Range excludes its maximum, so the offset is -50..49 and the jump power
        // below is 50..79.
        Vector3 target = num.transform.localPosition + new Vector3(Random.Range(-50, 50), 0);
        num.transform.DOLocalJump(target, Random.Range(50, 80), 1, 2).SetEase(Ease.OutBack);
        // The shrink starts at 0.5 s and ends at 0.9 s, when the clone is destroyed.
        num.transform.DOScale(Vector3.zero, 0.4f).SetDelay(0.5f).SetEase(Ease.Linear).OnComplete(()=> 
        {
            NumDel(num.gameObject);
        });
    }

    /// <summary>
    /// 负面信息打印
    /// </summary>
    public static void PopHurt(int value, Vector3 pos)
    {
        Text num = CloneNum(redNum, pos);
        num.text = "-" + value;
        // Rises 200 units relative to its start. The yoyo scale of two 0.3 s loops grows to 2 and
        // back, then destroys the clone after 0.6 s.
        num.transform.DOLocalMoveY(200, 0.3f).SetRelative(true).SetEase(Ease.OutBack);
        num.transform.DOScale(new Vector2(2,2), 0.3f).SetLoops(2, LoopType.Yoyo).OnComplete(()=> {
            NumDel(num.gameObject);
        });
        //红色屏幕效果
        redFog.gameObject.SetActive(true);
        // Alpha is reset to 0 so every hit fades the overlay 0 → 0.5 → 0 over 0.4 s before hiding
        // it.
        redFog.color = new Color(1, 1, 1, 0);
        redFog.DOFade(0.5f, 0.2f).SetLoops(2, LoopType.Yoyo).OnComplete(() => 
        {
            redFog.gameObject.SetActive(false);
        });
    }

    /// <summary>
    /// 正面信息打印
    /// </summary>
    public static void PopGreen(int value, Vector3 pos)
    {
        // Same motion as PopHurt, but with a plus sign and no red overlay.
        Text num = CloneNum(greenNum, pos);
        num.text = "+" + value;
        num.transform.DOLocalMoveY(200, 0.3f).SetRelative(true).SetEase(Ease.OutBack);
        num.transform.DOScale(new Vector2(2, 2), 0.3f).SetLoops(2, LoopType.Yoyo).OnComplete(() => {
            NumDel(num.gameObject);
        });
    }

    /// <summary>
    /// Identical to PopGreen apart from the template colour.
    /// </summary>
    public static void PopBlue(int value, Vector3 pos)
    {
        Text num = CloneNum(blueNum, pos);
        num.text = "+" + value;
        num.transform.DOLocalMoveY(200, 0.3f).SetRelative(true).SetEase(Ease.OutBack);
        num.transform.DOScale(new Vector2(2, 2), 0.3f).SetLoops(2, LoopType.Yoyo).OnComplete(() => {
            NumDel(num.gameObject);
        });
    }

    public static void PopYellow(int value, Vector3 pos)
    {
        Text num = CloneNum(yellowNum, pos);
        num.text = "消灭 +" + value;
        num.transform.DOLocalMoveY(150, 0.4f).SetRelative(true).SetEase(Ease.OutBack);
        // Starts at half size so the yoyo grows to 1 and back to 0.5 over 0.8 s before the clone
        // is destroyed.
        num.transform.localScale = new Vector3(.5f, .5f);
        num.transform.DOScale(Vector3.one, 0.4f).SetLoops(2, LoopType.Yoyo).OnComplete(() => {
            NumDel(num.gameObject);
        });
    }

    /// <summary>
    /// Templates may be inactive, so each clone is activated. Its position is placed in panel space
    /// by CalPos.
    /// </summary>
    static Text CloneNum(GameObject obj, Vector3 pos)
    {
        GameObject num = GameObject.Instantiate(obj);
        num.SetActive(true);
        num.transform.SetParent(container);
        // SetParent keeps the world transform by default, which changes local scale under the
        // canvas, so scale is reset to 1.
        num.transform.localScale = Vector3.one;
        Text text = num.GetComponent<Text>();
        text.rectTransform.anchoredPosition3D = CalPos(pos);
        return text;
    }

    static Vector3 CalPos(Vector3 pos)
    {
        Vector2 worldPos = Camera.main.WorldToScreenPoint(pos);
        // Converts screen pixels into the 720×1280 reference. For the centre of a 1080×2340
        // screen: x = 720 × 0.5 × 0.82 ≈ 295, y = 1280 × 0.5 = 640. Depth from WorldToScreenPoint
        // is dropped, and z is 0.
        Vector3 openPos = new Vector3(width * (worldPos.x / Screen.width) * scaleRatex, height * (worldPos.y / Screen.height), 0);
        return openPos;
    }

    public static void FlyCoin()
    {
        GameObject coinClone;
        //初始化
        if (coinPool.Count < 30)
        {
            // Until 30 coins exist, each call adds a new one. After that, coins are reused in
            // round-robin order, oldest first, even if one is still flying.
            coinClone = GameObject.Instantiate(coin);
            coinPool.Add(coinClone);
        }
        else
        {
            coinClone = coinPool[coinIndex];
            coinIndex++;
            if (coinIndex > coinPool.Count - 1)
            {
                coinIndex = 0;
            }
        }
        
        coinClone.SetActive(true);
        coinClone.transform.SetParent(coinContainer);
        coinClone.transform.localScale = Vector3.one;
        // Starts one unit above the hero and flies to the counter position in 0.5 s.
        Vector3 from = CalPos(HeroAgent.tran.position + new Vector3(0, 1, 0));
        Vector2 to = ViewGame.CoinPos();
        coinClone.GetComponent<RectTransform>().anchoredPosition3D = from;
        coinClone.GetComponent<RectTransform>().DOAnchorPos(to, 0.5f).OnComplete(() =>
        {
            // Coins are hidden rather than destroyed so the pool entry stays valid.
            coinClone.SetActive(false);
        });
    }

    static void NumDel(GameObject num)
    {
        GameObject.Destroy(num);
    }

    /// <summary>
    /// 小boss来临提示
    /// </summary>
    public static void BossWarning()
    {
        bossWarning.gameObject.SetActive(true);
        // Drops from y 100 to -270 in 0.3 s, stays opaque for 2 s, then fades over 0.5 s.
        bossWarning.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 100);
        bossWarning.GetComponent<RectTransform>().DOAnchorPosY(-270, 0.3f);
        bossWarning.color = new Color(1, 1, 1, 1);
        bossWarning.DOFade(0, 0.5f).SetDelay(2).OnComplete(()=> 
        {
            bossWarning.gameObject.SetActive(false);
        });
        //红色屏幕效果
        redFog.gameObject.SetActive(true);
        redFog.color = new Color(1, 1, 1, 0);
        // Ten 0.3 s yoyo loops give five red pulses over 3 s.
        redFog.DOFade(0.5f, 0.3f).SetLoops(10, LoopType.Yoyo).OnComplete(() =>
        {
            redFog.gameObject.SetActive(false);
        });
    }

    /// <summary>
    /// 隐藏boss血条
    /// </summary>
    public static void HideBossBar()
    {
        // Also hides the warning banner and overlay, in case the boss ends while they are still
        // shown.
        bossBar.gameObject.SetActive(false);
        bossWarning.gameObject.SetActive(false);
        redFog.gameObject.SetActive(false);
    }

    /// <summary>
    /// 刷新boss血条
    /// 传入 百分比的值
    /// </summary>
    public static void UpdateBossBar(float value, float posX)
    {
        // On first use, the "value" child is found and cached. The bar is also reactivated on
        // later calls in case HideBossBar turned it off.
        if (bossBarValue == null)
        {
            bossBar.gameObject.SetActive(true);
            bossBarValue = bossBar.transform.Find("value").GetComponent<RectTransform>();
        }
        
        if (!bossBar.gameObject.activeSelf)
        {
            bossBar.gameObject.SetActive(true);
        }
        // value is a fraction: 0 gives width 20, 0.5 gives 185, 1 gives 350.
        bossBarValue.sizeDelta = new Vector2(20 + 330 * value, 34);
        // posX shifts the bar horizontally in steps of 50 units at a fixed y of -60.
        bossBar.anchoredPosition = new Vector2(50 * posX, -60);
    }

    /// <summary>
    /// A coroutine, so it has to be started from a MonoBehaviour. Its waits use real time and
    /// ignore Time.timeScale.
    /// </summary>
    public static IEnumerator ShowRewardTip(string type,int coinValue, int diamondValue)
    {
        rewardTip.SetActive(true);
        Transform title = rewardTip.transform.Find("title");
        // This local coin image shadows the static coin template.
        Image coin = rewardTip.transform.Find("coin").GetComponent<Image>();
        Image diamond = rewardTip.transform.Find("diamond").GetComponent<Image>();
        title.gameObject.SetActive(false);
        coin.gameObject.SetActive(false);
        diamond.gameObject.SetActive(false);

        title.gameObject.SetActive(true);
        Image text;
        // The type string selects title child "e" on a match and "f" otherwise.
        if (type.Equals("首次奖励"))
        {
            title.Find("e").gameObject.SetActive(true);
            title.Find("f").gameObject.SetActive(false);
            text = title.Find("e").GetComponent<Image>();
        }
        else
        {
            title.Find("e").gameObject.SetActive(false);
            title.Find("f").gameObject.SetActive(true);
            text = title.Find("f").GetComponent<Image>();
        }
        text.gameObject.SetActive(true);
        text.transform.localScale = Vector3.zero;
        text.color = Color.white;
        DOTween.Sequence().Append(text.transform.DOScale(Vector3.one, 0.3f).SetEase(Ease.OutBack)).Append(text.DOFade(0, 1));
        // Rows appear one after another: coin at 0.2 s, diamond at 0.4 s. A value of zero or below
        // leaves its row hidden.
        yield return new WaitForSecondsRealtime(0.2f);
        if (coinValue > 0)
        {
            coin.gameObject.SetActive(true);
            Text value = coin.transform.Find("value").GetComponent<Text>();
            value.text = "+" + coinValue;
            value.color = Color.white;
            coin.color = Color.white;
            // Each row stays for 1 s, then fades over 1 s.
            value.DOFade(0, 1).SetDelay(1);
            coin.DOFade(0, 1).SetDelay(1);
        }

        yield return new WaitForSecondsRealtime(0.2f);
        if (diamondValue > 0)
        {
            diamond.gameObject.SetActive(true);
            Text value = diamond.transform.Find("value").GetComponent<Text>();
            value.text = "+" + diamondValue;
            value.color = Color.white;
            diamond.color = Color.white;
            value.DOFade(0, 1).SetDelay(1);
            diamond.DOFade(0, 1).SetDelay(1);
        }

        // Hides the panel at about 2.4 s, when the diamond fade ends.
        yield return new WaitForSecondsRealtime(2);
        rewardTip.SetActive(false);
    }

    /// <summary>
    /// Holds the running tip animation so that a new call can cancel it.
    /// </summary>
    static Sequence tipSequence;
    public static void ShowSuccessTip(byte type,int posY = 100)
    {
        if (tipSequence != null)
        {
            if (tipSequence.IsPlaying())
            {
                // Kill(false) skips the old OnComplete, so the earlier sequence cannot hide the
                // tip being shown now.
                tipSequence.Kill(false);
            }
        }
        successTip.gameObject.SetActive(true);
        successTip.anchoredPosition = new Vector2(0, posY);
        // Toggling off and on fires the shine's disable and enable callbacks again.
        successTip.Find("shine").gameObject.SetActive(false);
        successTip.Find("shine").gameObject.SetActive(true);
        foreach (Transform item in successTip.Find("text"))
        {
            item.gameObject.SetActive(false);
        }
        // type is a child index under "text" and must be below its child count, or GetChild
        // throws.
        Image text = successTip.Find("text").GetChild(type).GetComponent<Image>();
        text.gameObject.SetActive(true);
        text.transform.localScale = Vector3.zero;
        text.color = Color.white;

        tipSequence = DOTween.Sequence();
        tipSequence.Append(text.transform.DOScale(Vector3.one, 0.3f).SetEase(Ease.OutBack)).
            Append(text.DOFade(0, 1)).
            OnComplete(() => 
            {
                successTip.gameObject.SetActive(false);
            });
    }

    public static void ShowGameTip(int value)
    {
        gameTip.gameObject.SetActive(true);
        Transform t = gameTip.Find("score");
        t.gameObject.SetActive(true);
        Image bg = gameTip.Find("score").GetComponent<Image>();
        var txt = gameTip.Find("score/value").GetComponent<Text>();
        txt.text = value.ToString();
        // Opaque white resets any fade left from an earlier call.
        Color c = Color.white;
        txt.color = c;
        bg.color = c;
        // The background and number fade together over 1 s after a 1 s delay, then the whole tip
        // is hidden.
        DOTween.Sequence().Append(bg.DOFade(0, 1)).Join(txt.DOFade(0, 1)).SetDelay(1).OnComplete(() => {
            gameTip.gameObject.SetActive(false);
        });
    }

    /// <summary>
    /// Next pool slot to reuse once coinPool holds 30 coins; it wraps back to 0.
    /// </summary>
    static int coinIndex = 0;
    static System.Collections.Generic.List<GameObject> coinPool=new System.Collections.Generic.List<GameObject>();

    /// <summary>
    /// Destroy takes effect at the end of the frame, so enumerating container while destroying its
    /// children is allowed. Pooled coins are not affected.
    /// </summary>
    public static void Clear()
    {
        foreach(Transform item in container)
        {
            GameObject.Destroy(item.gameObject);
        }
    }
}

/*
 * Shows the end-of-level screen in two variants. OpenVictory drops in the title, reveals the
 * stars, counts up score and coins, fills the goal rows and launches fireworks. OpenFail shows the
 * fail title with fixed numbers and an optional bonus line. Both go through Open, which runs Init
 * on first use to cache child transforms and wire the buttons, hides the game view, and keeps the
 * result content hidden until the ShowContent coroutine scales it in after a delay. The quit and
 * strengthen buttons both hide the panel and end the game through GameAttribute.curController.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class ViewResult
{

    private static GameObject panel;
    private static Transform content;

    private static Transform title;
    private static Transform[] stars;

    private static GameObject result_win;  //通关部分 和 失败部分需要交替出现
    private static GameObject bouns_score;

    /// <summary>
    /// One row per level goal. The rows are filled from curLevel.goal and gameAchv by index, so
    /// both arrays need at least three entries.
    /// </summary>
    private static Transform[] goalItems = new Transform[3];
    private static Text coinLabel;
    private static Text scoreLabel;
    private static Button btn_streng;
    private static Button btn_quit;

    private static Transform gift_bar;

    /// <summary>
    /// Goal label templates, chosen by game mode. [num] is replaced with the matching goal value,
    /// so entry n pairs with curLevel.goal[n].
    /// </summary>
    private static string[] goalStrTypeA = { "闯关成功", "获得[num]积分", "消灭[num]怪物" };
    private static string[] goalStrTypeB = { "撞击[num]个", "撞击[num]个", "撞击[num]个" };

    /// <summary>
    /// Caches the panel's children by path and adds the button listeners. Open calls it only while
    /// panel is unset, so the listeners are added once.
    /// </summary>
    static void Init()
    {
        panel = ViewRoot.GetPanel("ViewResult");

        content = panel.transform.Find("content");

        title = panel.transform.Find("title").transform;
        result_win = content.Find("content_win").gameObject;
        bouns_score = content.Find("bouns_score").gameObject;
        coinLabel = content.Find("coins/value").GetComponent<Text>();
        scoreLabel = content.Find("score").GetComponent<Text>();
        for (int i = 0; i < goalItems.Length; i++)
        {
            goalItems[i] = result_win.transform.Find("tasks/task_" + i);
        }

        btn_streng = content.Find("btn_streng").GetComponent<Button>();
        btn_quit = content.Find("btn_quit").GetComponent<Button>();
        btn_streng.onClick.AddListener(ClickStreng);
        btn_quit.onClick.AddListener(ClickQuit);

        stars = new Transform[3];
        stars[0] = title.Find("title_win/star1");
        stars[1] = title.Find("title_win/star2");
        stars[2] = title.Find("title_win/star3");

        gift_bar = content.Find("gift_bar");
        Button btn_buy = gift_bar.Find("btn_buy").GetComponent<Button>();
        btn_buy.onClick.AddListener(ClickBuy);
    }


    /// <summary>
    /// Follows the same isBlack flag that Open uses for the gift bar label: when it is set, the
    /// fixed product id is bought directly; otherwise the pass pack offer opens instead.
    /// </summary>
    static void ClickBuy()
    {
        if (NetTimeUtil.isBlack)
        {
            DataShop.Buy("DDXZ.And.V1.GiftPack3", 0, null);
        }
        else
        {
            ViewGiftbag.OpenPassPack();
        }
    }

    //关卡结算
    public static void OpenVictory(int star, int score, int coin, int[] gameAchv, Level curLevel, int plusScoreRate)
    {
        SoundManage.PlaySound("game_victory");

        Open();

        // For levels with id below 4 the strengthen button is hidden and quit is centred; from
        // level 4 on, the two buttons sit 140 units either side of centre.
        if (curLevel.id < 4)
        {
            btn_streng.gameObject.SetActive(false);
            btn_quit.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -480);
        }
        else
        {
            btn_streng.gameObject.SetActive(true);
            btn_streng.GetComponent<RectTransform>().anchoredPosition = new Vector2(-140, -480);
            btn_quit.GetComponent<RectTransform>().anchoredPosition = new Vector2(140, -480);
        }



        result_win.SetActive(true);
        title.Find("title_win").gameObject.SetActive(true);
        title.Find("title_fail").gameObject.SetActive(false);


        Image titleImg = title.Find("title_win").GetComponent<Image>();

        // Title and stars start eight times larger and fully transparent, so the tweens below
        // shrink and fade them into place.
        Vector3 tempVec = new Vector3(8, 8, 8);
        Color tempColor = new Color(1f, 1f, 1f, 0f);

        int i = 0;
        for (i = 0; i < 3; i++)
        {
            stars[i].GetComponent<Image>().color = tempColor;
            stars[i].localScale = tempVec;
        }

        titleImg.color = tempColor;
        title.localScale = tempVec;


        title.DOScale(1, 0.5f).SetEase(Ease.OutBounce);
        titleImg.DOFade(1, 0.5f);
        title.DOShakePosition(0.1f, 5, 30, 30);

        title.DOLocalMove(new Vector3(0, 360, 0), 0.05f);

        // star is expected to be 0 to 3, since only three star transforms exist. Each earned star
        // pops in 0.3 s after the previous one, starting at 0.6 s; with star = 2 they start at 0.6
        // s and 0.9 s.
        for (i = 0; i < star; i++)
        {
            stars[i].DOScale(Vector3.one, 0.25f).SetDelay(i * 0.3f + 0.6f);
            stars[i].GetComponent<Image>().DOFade(1, 0.25f).SetDelay(i * 0.3f + 0.6f);
            stars[i].DOShakePosition(0.1f, 4, 20, 20);
        }


        coinLabel.text = "0";
        scoreLabel.text = "0";


        // After the star loop, i equals star, so the count-up is timed after the last star. With
        // star = 2 the numbers start rolling at 1.1 s and run for 2 s.
        scoreLabel.DOText(score.ToString(), 2f, true, ScrambleMode.Numerals).SetDelay(i * 0.3f + 0.5f);
        coinLabel.DOText(coin.ToString(), 2f, true, ScrambleMode.Numerals).SetDelay(i * 0.3f + 0.5f);





        string[] goalStr;
        if (curLevel.gameMode == 2)
            goalStr = goalStrTypeB;
        else
            goalStr = goalStrTypeA;
        for (int n = 0; n < goalItems.Length; n++)
        {
            goalItems[n].Find("name").GetComponent<Text>().text = goalStr[n].Replace("[num]", curLevel.goal[n].ToString());
            goalItems[n].Find("value").GetComponent<Text>().text = gameAchv[n] + "/" + curLevel.goal[n];
        }


        CoroutineRunner.StartCoroutineRunner(ShowFirework());
        // The same timing applies here: with star = 2, the content scales in at 1.8 s, after the
        // last star lands.
        CoroutineRunner.StartCoroutineRunner(ShowContent(i * 0.3f + 1.2f));









    }

    //开启 闯关失败面板
    public static void OpenFail(int score, int coin, int plusScoreRate)
    {
        Open();

        coinLabel.text = coin.ToString();
        scoreLabel.text = score.ToString();
        // The bonus line shows only for a positive rate. Open hides it each time, so it never
        // carries over from an earlier result.
        bouns_score.SetActive(plusScoreRate > 0);
        bouns_score.transform.Find("value").GetComponent<Text>().text = "积分+" + plusScoreRate + "%";

        result_win.SetActive(false);
        title.Find("title_fail").gameObject.SetActive(true);
        title.Find("title_win").gameObject.SetActive(false);

        Image titleImg = title.Find("title_fail").GetComponent<Image>();
        titleImg.color = new Color(1f, 1f, 1f, 0f);
        title.localScale = new Vector3(8, 8, 8);


        // The level check here reads DataLevelNormal.Instance.TargetLevID instead of a level
        // argument, and the buttons sit higher, at y = -130.
        if (DataLevelNormal.Instance.TargetLevID < 4)
        {
            btn_streng.gameObject.SetActive(false);
            btn_quit.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -130);
        }
        else
        {
            btn_streng.gameObject.SetActive(true);
            btn_streng.GetComponent<RectTransform>().anchoredPosition = new Vector2(-140, -130);
            btn_quit.GetComponent<RectTransform>().anchoredPosition = new Vector2(140, -130);
        }

        title.DOScale(1, 0.5f).SetEase(Ease.OutBounce);
        titleImg.DOFade(1, 0.5f);
        title.DOShakePosition(0.1f, 5, 30, 30);

        title.DOLocalMove(new Vector3(0, 360, 0), 0.05f);
        // The default one-second wait lets the 0.5 s title bounce finish before the content
        // appears.
        CoroutineRunner.StartCoroutineRunner(ShowContent());

    }


    static IEnumerator ShowContent(float delay = 1.0f)
    {
        yield return new WaitForSeconds(delay);
        content.gameObject.SetActive(true);
        content.localScale = Vector3.zero;
        content.DOScale(Vector3.one, 0.3f);
    }


    /// <summary>
    /// Spawns ten firework effects around the hero, each up to one second apart. Integer
    /// Random.Range excludes its upper bound, so the offsets are x in -3..2, y in 2..6 and z in
    /// 10..16.
    /// </summary>
    static IEnumerator ShowFirework()
    {
        int count = 10;
        for (int i = 0; i < count; i++)
        {
            GameObject obj = Effect.GetEffectObj("Firework");
            Vector3 pos = HeroAgent.heroPos + new Vector3(Random.Range(-3, 3), Random.Range(2, 7), Random.Range(10, 17));
            obj.transform.position = pos;
            yield return new WaitForSeconds(Random.Range(0, 1f));

        }

    }

    /// <summary>
    /// Shared setup for both variants. The gift bar is hidden on operator channels. When isBlack is
    /// set, the price shows and the button reads "claim now"; otherwise the price is hidden and the
    /// button reads "buy now".
    /// </summary>
    static void Open()
    {
        if (!panel)
            Init();

        ViewGame.Close();
        panel.SetActive(true);

        content.gameObject.SetActive(false);
        bouns_score.SetActive(false);

        if (AndroidInterface.Instance.ISOperatorChannel())
        {
            gift_bar.gameObject.SetActive(false);
        }

        if (NetTimeUtil.isBlack)
        {
            gift_bar.Find("price").gameObject.SetActive(true);
            gift_bar.Find("btn_buy/text").GetComponent<Text>().text = "立即领取";
        }
        else
        {
            gift_bar.Find("price").gameObject.SetActive(false);
            gift_bar.Find("btn_buy/text").GetComponent<Text>().text = "立即购买";
        }

    }


    /// <summary>
    /// Ends the current game, then opens the character screen with true.
    /// </summary>
    static void ClickStreng()
    {
        panel.SetActive(false);
        GameAttribute.curController.GameQuit();
        ViewCharacterNew.Open(true);
    }


    static void ClickQuit()
    {
        panel.SetActive(false);
        GameAttribute.curController.GameQuit();

    }




}

/*
 * Shows the selected hero's stats, skill, talents and upgrade options, and handles upgrades paid
 * with coins, diamonds or a shop purchase. Open runs Init on first use to wire the buttons, plays
 * the slide-in and copies HeroAgent.ID into hero_id. It then calls initData, which reads that hero
 * from DataHero, so hero_id must be set before initData runs. Both upgrade paths end in UpSuccess,
 * which shows a tip and redraws through initData. Close slides the view out, records hero stats
 * through DataTask and returns to ViewReady unless the view was opened as a pop-up.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ViewCharacterNew
{

    private static GameObject panel;

    private static float time = 0.3f;

    private static Transform btn_close;

    private static void Init()
    {
        panel = ViewRoot.GetPanel("ViewCharacterNew");

        panel.transform.Find("btn_close").GetComponent<Button>().onClick.AddListener(Close);

        btn_close = panel.transform.Find("btn_close");


        var upgrade = panel.transform.Find("content/upgrade");
        btn_rmb = upgrade.Find("btn_rmb").GetComponent<Button>();
        btn_gold = upgrade.Find("btn_gold").GetComponent<Button>();
        btn_gold.onClick.AddListener(Click_gold_update);
        btn_rmb.onClick.AddListener(Click_rmb_update);

    }

    /// <summary>
    /// The hero on display; set on each Open and read by initData and both upgrade handlers.
    /// </summary>
    private static int hero_id;

    private static Button btn_rmb;

    private static Button btn_gold;


    private static void initData()
    {
        var player = DataHero.GetHero(hero_id);

        panel.transform.Find("content/img_prop/level/ch_desc").GetComponent<Text>().text = player.name + " Lv." + player.level + "/25";

        //属性 
        Transform pro = panel.transform.Find("content/properties");

        float total = 1000;
        // Bar widths scale against a fixed total of 1000. For example, HP 500 gives a fill 177.5
        // wide, and the background width follows maxHP the same way.
        pro.Find("hp/progress_bg/progress").GetComponent<RectTransform>().sizeDelta = new Vector2(player.HP / total * 355, 63);
        pro.Find("hp/progress_bg").GetComponent<RectTransform>().sizeDelta = new Vector2(player.maxHP / total * 355, 63);

        total = 1000;
        pro.Find("atk/Text").GetComponent<Text>().text = "攻击 " + player.baseATK + "(+" + player.plusATK + ")";
        // The attack fill adds a base width of 80 and its background adds 93, so even zero attack
        // shows a bar.
        pro.Find("atk/progress_bg/progress").GetComponent<RectTransform>().sizeDelta = new Vector2(player.ATK / total * 260 + 80, 22);
        pro.Find("atk/progress_bg").GetComponent<RectTransform>().sizeDelta = new Vector2(player.maxATK / total * 260 + 93, 32);

        total = 1000;
        pro.Find("mp/Text").GetComponent<Text>().text = "魔力 " + player.maxMP;
        pro.Find("mp/progress_bg/progress").GetComponent<RectTransform>().sizeDelta = new Vector2(player.maxMP / total * 320, 22);
        pro.Find("mp/progress_bg").GetComponent<RectTransform>().sizeDelta = new Vector2(player.MPUpBound / total * 320 + 13, 32);


        // Score rate scales against 60, so a rate of 30 fills 150 of 300.
        total = 60;
        pro.Find("eng/Text").GetComponent<Text>().text = "积分加成 " + player.baseScoreRate + "%(+" + player.plusScoreRate + "%)";
        pro.Find("eng/progress_bg/progress").GetComponent<RectTransform>().sizeDelta = new Vector2(player.ScoreRate / total * 300, 22);
        pro.Find("eng/progress_bg").GetComponent<RectTransform>().sizeDelta = new Vector2(player.maxScorePlus / total * 300 + 13, 32);
        // 技能
        var skillArr = player.skillDes.Split('/');
        Transform skillParent = panel.transform.Find("content/img_prop/level");
        // The skill level is level / 5 in integer division. Level 12 gives 2, so the title ends in
        // 2 and the first two of the five pips are shown.
        panel.transform.Find("content/img_prop/gold_jc/title").GetComponent<Text>().text = skillArr[0] + player.level / 5 + "级";
        panel.transform.Find("content/img_prop/gold_jc/desc").GetComponent<Text>().text = skillArr[1];
        for (int i = 0; i < 5; i++)
        {
            skillParent.Find("lv_bg_" + (i + 1) + "/lv").GetComponent<Image>().enabled = i < player.level / 5;
        }



        //天赋
        var talentDesArr = player.talentDes.Split('/');
        panel.transform.Find("content/img_talent/0/title").GetComponent<Text>().text = talentDesArr[0];
        panel.transform.Find("content/img_talent/0/desc").GetComponent<Text>().text = talentDesArr[1];
        panel.transform.Find("content/img_talent/0/unlock").gameObject.SetActive(!player.isUnlockTalent);
        panel.transform.Find("content/img_talent/1/title").GetComponent<Text>().text = "召唤机甲";
        panel.transform.Find("content/img_talent/1/desc").GetComponent<Text>().text = "可永久召唤机甲";
        panel.transform.Find("content/img_talent/1/unlock").gameObject.SetActive(!player.isUnlockMecha);



        // 升级按钮
        Transform upgrade = panel.transform.Find("content/upgrade");
        upgrade.Find("gold/text").GetComponent<Text>().text = "" + player.levCast;
        // When level % 5 == 4 (levels 4, 9, 14, 19 and 24) the cost shows icon 1, which matches
        // the diamond branch in Click_gold_update; other levels show icon 0 and pay coins.
        upgrade.Find("gold").GetComponent<Image>().sprite = GameRes.GetIcon(player.level % 5 == 4 ? 1 : 0);
        btn_gold.transform.Find("text").GetComponent<Text>().text = player.level >= 25 ? "已满级" : "升级";
        // At level 25 the gold button is disabled and relabelled, and the purchase button is
        // hidden.
        btn_gold.enabled = player.level >= 25 ? false : true;
        btn_rmb.gameObject.SetActive(player.level < 25);


        // 角色形象
        var imgRect = panel.transform.Find("content/character/img");
        var ief = imgRect.GetComponent<ImageEffect1>();
        // The portrait is swapped, indexed by hero_id, only when the image has an ImageEffect1;
        // img_copy is optional.
        if (ief != null)
        {
            imgRect.GetComponent<Image>().sprite = ief.sprites[hero_id];
            imgRect = panel.transform.Find("content/character/img_copy");
            if (imgRect != null)
                imgRect.GetComponent<Image>().sprite = ief.sprites[hero_id];
        }

    }


    private static void Click_gold_update()
    {
        int value = DataHero.GetHero(hero_id).levCast;
        if (DataHero.GetHero(hero_id).level % 5 == 4)
        {
            // If the currency check fails, nothing is deducted and no upgrade happens.
            if (Player.DiamondEnough(value))
            {
                Player.ModifyDiamond(-value);
                DataHero.Upgrade(hero_id);

                UpSuccess();
            }
        }
        else
        {
            if (Player.CoinEnough(value))
            {
                Player.ModifyCoin(-value);
                DataHero.Upgrade(hero_id);

                UpSuccess();
            }
        }
    }

    private static void UpSuccess()
    {
        ViewWidget.ShowSuccessTip(0, 100);

        initData();
    }
    private static void Click_rmb_update()
    {
        DataShop.Buy("DDXZ.And.V1.FullLevel2", hero_id, UpSuccess);
    }

    private static void OpenAnim()
    {
        btn_close.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -140, 0);
        panel.transform.Find("content").GetComponent<RectTransform>().anchoredPosition = new Vector3(0, 1300, 0);

        btn_close.GetComponent<RectTransform>().DOAnchorPosY(90, time);
        panel.transform.Find("content").GetComponent<RectTransform>().DOAnchorPosY(0, time);
    }

    public static void Open(bool isPopUp = false)
    {
        if (panel == null)
        {
            Init();
        }

        panel.SetActive(true);

        OpenAnim();

        hero_id = HeroAgent.ID;

        initData();

        isPopUpMode = isPopUp;

        // When NetTimeUtil.isBlack is set, the price text is dimmed to 10% opacity; otherwise it
        // is plain white.
        if (NetTimeUtil.isBlack)
        {
            btn_rmb.transform.Find("price").GetComponent<Text>().color = new Color(1, 1, 1, 0.1f);
        }
        else
        {
            btn_rmb.transform.Find("price").GetComponent<Text>().color = Color.white;
        }



    }

    private static bool isPopUpMode = false;

    private static void Close()
    {
        // The close button drops to -140 and the content rises to 1300, reversing OpenAnim. Stats
        // are recorded and the panel hidden only when the content tween completes.
        btn_close.GetComponent<RectTransform>().DOAnchorPosY(-140, time);
        /*****战绩统计 *********/
        panel.transform.Find("content").GetComponent<RectTransform>().DOAnchorPosY(1300, time).OnComplete(() =>
        {
            DataTask.HeroStats();
            panel.SetActive(false);
            if (!isPopUpMode)
            {
                ViewReady.Open(ViewReady.curType);
            }


        });
    }
}

/*
 * Drives the pre-game ready panel through static members only. Open builds the UI once through
 * Init, picks a button layout by mode, slides the four panel edges in, and refreshes counters and
 * red marks. Handlers either act in place, such as coin purchases and hero switching, or call
 * CloseThisAndDo. CloseThisAndDo slides the edges out and hides the panel before running the next
 * screen's opener. The start button charges stamina and hands off to StartGame, which plays an
 * effect before starting the current controller.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ViewReady {
    private static GameObject panel;
    /// <summary>
    /// Mode passed to Open: 0 selects the default layout, 1 the classic layout, and any other value
    /// the PVP layout.
    /// </summary>
    public static int curType;
    private static Button btn_task;
    private static Button btn_rank, btn_pvprank;
    private static Button btn_redpaper_l, btn_redpaper_s;

    private static Button btn_rush, btn_doubleCoin, btn_skill;
    private static Button btn_up, btn_upgrade, btn_ship;
    private static GameObject extraPlus;

    private static Text nameLabel, price;
    private static Button btn_right,btn_left, btn_black_up;
    /// <summary>
    /// Seconds shared by every slide tween, so the four edges start and finish together.
    /// </summary>
    private static float time = 0.3f;
    private static Button btn_start;
    
    /// <summary>
    /// Finds each child by a fixed path and wires each click handler. Open calls it only while
    /// panel is null, so listeners are never added twice.
    /// </summary>
    private static void Init() {
        panel = ViewRoot.GetPanel("ViewReady");
        extraPlus = panel.transform.Find("right/extraPlus").gameObject;

        Button btn_close = panel.transform.Find("left/btn_close").GetComponent<Button>();
        btn_start = panel.transform.Find("right/btn_start").GetComponent<Button>();
        // Back runs only after the slide-out has finished and the panel is hidden.
        btn_close.onClick.AddListener(() => { CloseThisAndDo(Back); });
        btn_start.onClick.AddListener(ClickStart);

        btn_black_up = panel.transform.Find("bottom/btn_black_up").GetComponent<Button>();
        btn_black_up.onClick.AddListener(ClickFullUp);

        btn_task = panel.transform.Find("right/btn_task").GetComponent<Button>();
        btn_task.onClick.AddListener(ClickTask);

        btn_rank = panel.transform.Find("left/btn_rank").GetComponent<Button>();
        btn_rank.onClick.AddListener(ClickRank);
        btn_pvprank = panel.transform.Find("left/btn_pvprank").GetComponent<Button>();
        btn_pvprank.onClick.AddListener(ClickPVPRank);

        btn_redpaper_l = panel.transform.Find("left/btn_redpaper_l").GetComponent<Button>();
        btn_redpaper_l.onClick.AddListener(ClickRedPaperLarge);
        btn_redpaper_s = panel.transform.Find("left/btn_redpaper_s").GetComponent<Button>();
        btn_redpaper_s.onClick.AddListener(ClickRedPaperSmall);

        btn_ship = panel.transform.Find("left/btn_ship").GetComponent<Button>();
        btn_ship.onClick.AddListener(ClickShip);

        Transform topTrans = panel.transform.Find("top");
        Button btn_randomSkin = topTrans.Find("btn_random").GetComponent<Button>();
        nameLabel = topTrans.Find("hero_title/name").GetComponent<Text>();
        price = topTrans.Find("hero_title/price").GetComponent<Text>();

        btn_rush = topTrans.Find("btn_rush").GetComponent<Button>();
        btn_doubleCoin = topTrans.Find("btn_doubleCoin").GetComponent<Button>();

        btn_randomSkin.onClick.AddListener(ClickBuyRandom);
        btn_rush.onClick.AddListener(ClickBuyRush);
        btn_doubleCoin.onClick.AddListener(ClickBuyDoubleCoin);

        btn_up = panel.transform.Find("right/btn_up").GetComponent<Button>();
        btn_up.onClick.AddListener(ClickUp);
        btn_upgrade = panel.transform.Find("right/btn_upgrade").GetComponent<Button>();
        btn_upgrade.onClick.AddListener(ClickUpgrade);
        btn_skill = panel.transform.Find("right/btn_skill").GetComponent<Button>();
        btn_skill.onClick.AddListener(ClickSkill); 

        btn_right = panel.transform.Find("right/btn_right").GetComponent<Button>();
        btn_left = panel.transform.Find("left/btn_left").GetComponent<Button>();
        btn_left.onClick.AddListener(ChangeHeroLeft);
        btn_right.onClick.AddListener(ChangeHeroRight);
    }

    private static void ClickTask() {
        ViewLevelTask.Open(false);
    }
    
    private static void ClickSkill() {
        CloseThisAndDo(() => {
            ViewProp.Open();
        });
    }

    private static void ClickUpgrade() {
        // isUnlockRole opens the purchase pack when the selected hero is not owned, so these
        // screens open only for owned heroes.
        if (isUnlockRole()) {
            CloseThisAndDo(()=>{
                ViewCharacterNew.Open(false);
            });
        }
    }

    private static void ClickUp() {
        if (isUnlockRole()) {
            CloseThisAndDo(()=>{
                ViewUpgrade.Open();
            });
        }
    }
    //打开排行榜
    private static void ClickRank() {
        CloseThisAndDo(()=>{
            ViewRank.Open();
        });
    }

    private static void ClickPVPRank() {
        // Without network the click does nothing and the panel stays open.
        if (NetTimeUtil.CheckNet()) {
            CloseThisAndDo(ViewPVPRank.Open);
        }
    }

    private static void ClickRedPaperLarge() {
        ViewRedPaper.OpenLRMB();
    }

    private static void ClickRedPaperSmall() {
        ViewRedPaper.OpenSRMB();
    }

    private static void ClickShip() {
        // With a null callback the panel hides by itself once it has slid out, while the map fade
        // and the spaceship view start at once.
        CloseThisAndDo(null);
        Environment.Instance.FadeToMap();
        ViewSpaceShip.Open();
    }

    private static bool isUnlockRole() {
        // SuccessBuyHero is the purchase callback, so the price label clears once the hero is
        // bought.
        if (!DataHero.GetHero(HeroAgent.ID).IsOwn) {
            ViewGiftbag.OpenRolePack(HeroAgent.ID,SuccessBuyHero);
            return false;
        }
        return true;
    }

    private static void ClickFullUp(){
        DataShop.Buy("DDXZ.And.V1.FullLevel2",HeroAgent.ID,UpSuccess);
    }

    private static void UpSuccess(){
        btn_black_up.gameObject.SetActive(false);
    }
    
    #region set

    /// <summary>
    /// Used for mode 1 and, through StylePVP, for every other non-zero mode, so both open the name
    /// box.
    /// </summary>
    private static void StyleCLASSIC() {
        btn_task.gameObject.SetActive(false);
        btn_pvprank.gameObject.SetActive(false);
        btn_rank.gameObject.SetActive(true);
        btn_redpaper_l.gameObject.SetActive(false);
        btn_redpaper_s.gameObject.SetActive(false);
        ViewNameBox.Open();
    }

    private static void StylePVP() {
        StyleCLASSIC();
        btn_pvprank.gameObject.SetActive(true);
        btn_rank.gameObject.SetActive(false);
    }

    private static void StyleDefault() {
        btn_task.gameObject.SetActive(true);
        btn_rank.gameObject.SetActive(false);
        btn_pvprank.gameObject.SetActive(false);
        btn_redpaper_l.gameObject.SetActive(NetTimeUtil.redpaperIconShow);
        btn_redpaper_s.gameObject.SetActive(NetTimeUtil.redpaperIconShow);
    }

    #endregion

    /// <summary>
    /// Each call resets curType, the layout, the power-up counts, the entry animation, the title
    /// bar and the system buttons. Example: Open(2) takes the else branch, so the PVP rank button
    /// shows and the task button hides.
    /// </summary>
    public static void Open(int type) {
        if (panel == null) {
            Init();
        }
        panel.SetActive(true);

        curType = type;
        if (curType == 0) {
            StyleDefault();
        } else if (curType == 1) {
            StyleCLASSIC();
        } else {
            StylePVP();
        }

        RefreshPowerUP();
        OpenAnim();
        ViewTitle.Open();

        btn_upgrade.gameObject.SetActive(DataGuide.upSysIsOpen);
        btn_up.gameObject.SetActive(DataGuide.upgradeSysIsOpen);
        btn_ship.gameObject.SetActive(DataGuide.shipSysIsOpen);

        Environment.Instance.Reset();
        CheckSysMark();
        ViewGuide.CheckShipGuide();
    }

    private static void CheckSysMark() {
        // Each child named mark is a dot shown when its data class reports that an upgrade is
        // possible.
        btn_skill.transform.Find("mark").gameObject.SetActive(DataPowerUp.SkillSYSCanUp());
        btn_ship.transform.Find("mark").gameObject.SetActive(DataPowerUp.ShipSYSCanUp());
        btn_upgrade.transform.Find("mark").gameObject.SetActive(DataHero.HeroCanUp());
        btn_up.transform.Find("mark").gameObject.SetActive(DataHero.AttCanUp());
    }

    private static void OpenAnim() {
        // Places the edges off-screen first, so each opening starts from the same spot. Example:
        // bottom moves from -140 to 140 and top from 200 to -147, both over 0.3 seconds.
        panel.transform.Find("bottom").GetComponent<RectTransform>().anchoredPosition = new Vector3(0f,-140f,0f);
        panel.transform.Find("top").GetComponent<RectTransform>().anchoredPosition = new Vector3(0f,200f,0f);
        panel.transform.Find("right").GetComponent<RectTransform>().anchoredPosition = new Vector3(130f,0f,0f);
        panel.transform.Find("left").GetComponent<RectTransform>().anchoredPosition = new Vector3(-130f,0f,0f);

        panel.transform.Find("bottom").GetComponent<RectTransform>().DOAnchorPosY(140f,time);
        panel.transform.Find("top").GetComponent<RectTransform>().DOAnchorPosY(-147f,time);
        panel.transform.Find("right").GetComponent<RectTransform>().DOAnchorPosX(-60f,time);
        panel.transform.Find("left").GetComponent<RectTransform>().DOAnchorPosX(60f,time);
    }

    /// <summary>
    /// Only the left tween has OnComplete. This works because all four tweens share one duration.
    /// It hides the panel and then invokes call if that is not null.
    /// </summary>
    private static void CloseThisAndDo(UnityEngine.Events.UnityAction call) {
        panel.transform.Find("bottom").GetComponent<RectTransform>().DOAnchorPosY(-140f,time);
        panel.transform.Find("top").GetComponent<RectTransform>().DOAnchorPosY(200f,time);
        panel.transform.Find("right").GetComponent<RectTransform>().DOAnchorPosX(130f,time);
        panel.transform.Find("left").GetComponent<RectTransform>().DOAnchorPosX(-130f,time).OnComplete(()=>{
            panel.SetActive(false);
            if (call != null) {
                call();
            }
        });
    }

    private static void ClickStart() {
        if (!isUnlockRole()) {
            return;
        }
        // Stamina cost is 1 by default, 2 for PVP and 3 for HARD. If PhyEnough fails, nothing
        // starts and nothing is charged.
        int needPhy = 1;
        if (GameAttribute.gameType == GameAttribute.GameType.PVP) {
            needPhy = 2;
        }
        else if (GameAttribute.gameType == GameAttribute.GameType.HARD) {
            needPhy = 3;
        }
        if (!Player.PhyEnough(needPhy)) {
            return;
        }
        if (GameAttribute.gameType == GameAttribute.GameType.PVP) {
            // A pending previous result blocks a new match, and a ready result is shown instead.
            // Both returns skip the stamina charge below.
            if (ViewPVPResult.LastGameNotEnd) {
                ViewMsg.Open("正在等待上局比赛结果\n请稍后...","提示");
                return;
            }
            if (ViewPVPResult.LastGameResultReady) {
                ViewPVPResult.OpenLastResult();
                return;
            }
            ViewPVPMatch.Open(StartGame);
        }
        else {
            StartGame();
        }

        // Reached only after StartGame or the match view has been opened, so a click that gets
        // this far charges needPhy once.
        Player.ModifyPhy(-needPhy);
    }

    private static void StartGame() {
        // UI input stays off until the final OnComplete, so no other button can fire during the
        // transition.
        ViewRoot.SetUIEventEnable(false);
        GameObject go = Effect.GetEffectObj("UI_FlyPhy");
        go.transform.position = ViewTitle.PhyPos();
        go.GetComponent<ParticleSystem>().Play();
        // The effect jumps from the stamina counter to just left of the start button in 0.7
        // seconds. The scale tween waits those 0.7 seconds and runs 0.2 more. At about 0.9 seconds
        // it closes the panel and starts the controller.
        go.transform.DOJump((btn_start.transform.position - new Vector3(0.15f,0,0)),0.35f,1,0.7f);
        go.transform.DOScale(new Vector3(2f,1f,2f),0.2f).SetDelay(0.7f).OnComplete(() => {
            Close();
            GameAttribute.curController.Start();
            ViewRoot.SetUIEventEnable(true);
        });
    }

    private static void RefreshPowerUP() {
        // Ids 202 and 303 are the same ones that ClickBuyRush and ClickBuyDoubleCoin add to.
        btn_rush.transform.Find("num").GetComponent<Text>().text = DataPowerUp.GetPowerUp(202).num.ToString();
        btn_doubleCoin.transform.Find("num").GetComponent<Text>().text = DataPowerUp.GetPowerUp(303).num.ToString();
        extraPlus.SetActive(DataPowerUp.isHasExtraPlus);
    }

    private static void ClickBuyRandom() {
        // Each buy handler costs 1000 coins and returns unchanged when the player has too few.
        if (!Player.CoinEnough(1000)) {
            return;
        }
        Player.ModifyCoin(-1000);
        // The result is split on '&' into a type and a number. Type "0" picks the first label and
        // any other type the second, then the number and "%" are appended. Example: "0&10" gives
        // the first label followed by "10%".
        string tmpStr = DataPowerUp.RandomExtraPlus();
        string[] tmpStrs = tmpStr.Split('&');
        string type = tmpStrs[0];
        string num = tmpStrs[1];
        extraPlus.SetActive(true);
        string str = string.Empty;
        if (type.Equals("0")) {
            str = "攻击增加";
        }
        else {
            str = "积分增加";
        }
        str += num + "%";
        extraPlus.transform.Find("label").GetComponent<Text>().text = str;
        Effect.Play("UI_Shine",new Vector3(0,-0.5f,-30f));
        ViewWidget.ShowSuccessTip(3);
    }

    private static void ClickBuyDoubleCoin() {
        if (!Player.CoinEnough(1000)) {
            return;
        }
        Player.ModifyCoin(-1000);
        DataPowerUp.Add(303, 1);
        RefreshPowerUP();
        ViewWidget.ShowSuccessTip(3);
    }

    private static void ClickBuyRush() {
        if (!Player.CoinEnough(1000)) {
            return;
        }
        Player.ModifyCoin(-1000);
        DataPowerUp.Add(202, 1);
        RefreshPowerUP();
        ViewWidget.ShowSuccessTip(3);
    }

    private static void ChangeHeroRight() {
        HeroAgent.SelectHeroByDir(1);
        // The coroutine hides both arrows for 0.5 seconds, so no further switch can be clicked
        // until then.
        CoroutineRunner.StartCoroutineRunner(HideChange());
    }

    private static void ChangeHeroLeft() {
        HeroAgent.SelectHeroByDir(-1);
        CoroutineRunner.StartCoroutineRunner(HideChange());
    }

    /// <summary>
    /// Does nothing unless the panel exists and is active. The name is read from HeroAgent.ID,
    /// while ownership, price and the level button use the given id.
    /// </summary>
    public static void ShowHeroTitle(sbyte id) {
        if (panel == null) {
            return;
        }
        if (!panel.activeSelf) {
            return;
        }
        HeroInfo tmpInfo = DataHero.GetHero(id);
        nameLabel.text = DataHero.GetHero(HeroAgent.ID).name;
        if (tmpInfo.IsOwn) {
            price.text = string.Empty;
        }
        else {
            // An unowned hero gets a fixed price string: one for id 1, one for id 2, and a third
            // for any other id.
            if (tmpInfo.id == 1) {
                price.text = "15元";
            }
            else if (tmpInfo.id == 2) {
                price.text = "25元";
            }
            else {
                price.text = "30元";
            }

            if (NetTimeUtil.isBlack) {
                price.color = new Color(1f,1f,1f,0.2f);
            }
            else {
                price.color = Color.white;
            }           
        }
        if (NetTimeUtil.isBlack) {
            // The full-level button shows only when isBlack is set, the hero is owned and its
            // level is below 25.
            if (tmpInfo.IsOwn && tmpInfo.level < 25) {
                btn_black_up.gameObject.SetActive(true);
            }
            else {
                btn_black_up.gameObject.SetActive(false);
            }
        }
        else {
            btn_black_up.gameObject.SetActive(false);
        }
    }

    public static void SuccessBuyHero() {
        price.text = string.Empty;
    }

    /// <summary>
    /// Started through CoroutineRunner because this class is not a MonoBehaviour and cannot start
    /// coroutines itself.
    /// </summary>
    private static IEnumerator HideChange() {
        btn_right.gameObject.SetActive(false);
        btn_left.gameObject.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        btn_right.gameObject.SetActive(true);
        btn_left.gameObject.SetActive(true);
    }

    /// <summary>
    /// Mode 0 opens the map. Any other mode opens home and resets the environment that Close just
    /// hid.
    /// </summary>
    private static void Back() {
        Close();
        if (curType == 0) {
            ViewMap.Open();
        }
        else {
            ViewHome.Open();
            Environment.Instance.Reset();
        }
    }

    /// <summary>
    /// Hides the panel at once without tweens, together with the environment.
    /// </summary>
    private static void Close() {
        panel.SetActive(false);
        Environment.Instance.Hide();
    }
}

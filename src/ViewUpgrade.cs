/*
 * Shows and applies per-hero upgrades of three stats, HP, attack and score rate, each with its own
 * level. Open takes hero_id from HeroAgent.ID and builds the panel once through Init. initData
 * then fills every stat row from DataHero and rewires its button. ClickUpdate charges the player
 * and upgrades the stat, and UpSuccess shows a tip and calls initData again so the rows follow the
 * new levels. The close button slides the panel out and reopens ViewReady. All state is static and
 * shared by every caller.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;

public class ViewUpgrade : MonoBehaviour
{
    static GameObject panel;
    /// <summary>
    /// Set by Open before initData runs; ClickUpdate and Click_rmb_update both read it.
    /// </summary>
    static int hero_id;

    static Transform btn_atk;
    static Transform btn_close;
    static Button btn_rmb;

	/// <summary>
	/// Duration in seconds of every slide tween in OpenAnim and CloseThisAndDo.
	/// </summary>
	private static float time = 0.3f;

	static void Init()
    {
        panel = ViewRoot.GetPanel("ViewUpgrade");
        btn_close = panel.transform.Find("btn_close");
        // ViewReady opens only after the closing tween has finished and the panel is deactivated.
        btn_close.GetComponent<Button>().onClick.AddListener(() =>
        {
            CloseThisAndDo(()=> {
                ViewReady.Open(ViewReady.curType);
            });
        });
        btn_atk = panel.transform.Find("content/upgrade_btn/upgrade_atk");
        btn_rmb = panel.transform.Find("content/upgrade/btn_rmb").GetComponent<Button>();
        btn_rmb.onClick.AddListener(Click_rmb_update);
    }

    static void UpSuccess()
    {
        ViewWidget.ShowSuccessTip(0, 100);
        initData();
    }

    static void initData()
    {
        HeroInfo _hero = DataHero.GetHero(hero_id);

        Transform _upgradeBtn = panel.transform.Find("content/upgrade_btn");
        // Levels 4 and 9 cost diamonds and other levels cost coins; the suffix matches the
        // currency ClickUpdate charges. Example: hpLevel 4 gives 4 % 5 == 4, so the diamond text
        // is shown.
        _upgradeBtn.Find("upgrade_hp/desc_bg/desc").GetComponent<Text>().text = _hero.plusHPCast + (_hero.hpLevel % 5 == 4 ? "钻石升级" : "金币升级");
        _upgradeBtn.Find("upgrade_hp/icon/value").GetComponent<Text>().text = "+" + _hero.plusHP;
		       
		_upgradeBtn.Find("upgrade_hp/arrow/value").GetComponent<Text>().text = "+" + _hero.plusHPNext;

        // The shown cap is 5 below level 5 and 10 from level 5 on: level 3 reads 3/5, and level 7
        // reads 7/10.
        _upgradeBtn.Find("upgrade_hp/lv_status").GetComponent<Text>().text = "等级" + _hero.hpLevel + "/" + (_hero.hpLevel >= 5 ? "10" : "5");
        // Listeners are cleared on every refresh so that repeated calls after each upgrade don't
        // stack several ClickUpdate handlers. At level 10 or above none is added, and the row
        // ignores clicks.
        _upgradeBtn.Find("upgrade_hp").GetComponent<Button>().onClick.RemoveAllListeners();
        if (_hero.hpLevel >= 10)
        {
            _upgradeBtn.Find("upgrade_hp/desc_bg/desc").GetComponent<Text>().text = "已满级";
            _upgradeBtn.Find("upgrade_hp/icon/value").GetComponent<Text>().text = "+" + _hero.plusHP;
            _upgradeBtn.Find("upgrade_hp/arrow").gameObject.SetActive(false);

        }
        else
        {
            _upgradeBtn.Find("upgrade_hp/arrow").gameObject.SetActive(true);
            _upgradeBtn.Find("upgrade_hp").GetComponent<Button>().onClick.AddListener(ClickUpdate);
        }
		
        btn_atk.Find("desc_bg/desc").GetComponent<Text>().text = _hero.plusATKCast + (_hero.atkLevel % 5 == 4 ? "钻石升级" : "金币升级");
        btn_atk.Find("icon/value").GetComponent<Text>().text = "+" + _hero.plusATK;
        btn_atk.Find("arrow/value").GetComponent<Text>().text = "+" + _hero.plusATKNext;

        btn_atk.Find("lv_status").GetComponent<Text>().text = "等级" + _hero.atkLevel + "/" + (_hero.atkLevel >= 5 ? "10" : "5");
        btn_atk.GetComponent<Button>().onClick.RemoveAllListeners();
        if (_hero.atkLevel >= 10)
        {
            btn_atk.Find("desc_bg/desc").GetComponent<Text>().text = "已满级";
            btn_atk.Find("icon/value").GetComponent<Text>().text = "+" + _hero.plusATK;
            btn_atk.Find("arrow").gameObject.SetActive(false);

        }
        else
        {
            btn_atk.Find("arrow").gameObject.SetActive(true);
            btn_atk.GetComponent<Button>().onClick.AddListener(ClickUpdate);
        }
		
        _upgradeBtn.Find("upgrade_sco/desc_bg/desc").GetComponent<Text>().text = _hero.plusScoreRateCast + (_hero.scoreLevel % 5 == 4 ? "钻石升级" : "金币升级");
        _upgradeBtn.Find("upgrade_sco/icon/value").GetComponent<Text>().text = "+" + _hero.plusScoreRate;
        _upgradeBtn.Find("upgrade_sco/arrow/value").GetComponent<Text>().text = "+" + _hero.plusScoreRateNext;

        _upgradeBtn.Find("upgrade_sco/lv_status").GetComponent<Text>().text = "等级" + _hero.scoreLevel + "/" + (_hero.scoreLevel >= 5 ? "10" : "5");
        _upgradeBtn.Find("upgrade_sco").GetComponent<Button>().onClick.RemoveAllListeners();
        if (_hero.scoreLevel >= 10)
        {
            _upgradeBtn.Find("upgrade_sco/desc_bg/desc").GetComponent<Text>().text = "已满级";
            _upgradeBtn.Find("upgrade_sco/icon/value").GetComponent<Text>().text = "+" + _hero.plusScoreRate;
            _upgradeBtn.Find("upgrade_sco/arrow").gameObject.SetActive(false);
        }
        else
        {
            _upgradeBtn.Find("upgrade_sco/arrow").gameObject.SetActive(true);
            _upgradeBtn.Find("upgrade_sco").GetComponent<Button>().onClick.AddListener(ClickUpdate);
        }
        // The paid button is hidden only when all three stats are at level 10 or above.
        if (_hero.hpLevel >= 10 && _hero.atkLevel>=10 && _hero.scoreLevel >= 10)
        {
            btn_rmb.gameObject.SetActive(false);
        }else
        {
            btn_rmb.gameObject.SetActive(true);
        }
    }

    static void ClickUpdate()
    {
        // One handler serves all three rows, so the clicked stat is told by the selected object's
        // name. It must equal the row names used in initData, or no case matches and nothing
        // happens.
        string type = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name;
        Debug.Log("Click:" + type);
        HeroInfo _hero = DataHero.GetHero(hero_id);
        switch (type)
        {
            case "upgrade_hp":
                // Diamonds are charged at levels 4 and 9 and coins otherwise, as in initData. If
                // the balance is short, the branch falls through: nothing is spent, no upgrade
                // happens and no tip is shown.
                if (_hero.hpLevel % 5 == 4)
                {
                    if (Player.DiamondEnough(_hero.plusHPCast))
                    {
                        // Spending comes before the upgrade, and UpSuccess then redraws the rows
                        // with the next level's cost.
                        Player.ModifyDiamond(-_hero.plusHPCast);
                        DataHero.UpgradePlusHP(hero_id);
                        UpSuccess();
                    }
                }
                else
                {
                    if (Player.CoinEnough(_hero.plusHPCast))
                    {
                        Player.ModifyCoin(-_hero.plusHPCast);
                        DataHero.UpgradePlusHP(hero_id);
                        UpSuccess();
                    }
                }
                break;
            case "upgrade_atk":
                if (_hero.atkLevel % 5 == 4)
                {
                    if (Player.DiamondEnough(_hero.plusATKCast))
                    {
                        Player.ModifyDiamond(-_hero.plusATKCast);
                        DataHero.UpgradePlueAtk(hero_id);
                        UpSuccess();
                    }
                }
                else
                {
                    if (Player.CoinEnough(_hero.plusATKCast))
                    {
                        Player.ModifyCoin(-_hero.plusATKCast);
                        DataHero.UpgradePlueAtk(hero_id);
                        UpSuccess();
                    }
                }
                break;
            case "upgrade_sco":
                if (_hero.scoreLevel % 5 == 4)
                {
                    if (Player.DiamondEnough(_hero.plusScoreRateCast))
                    {
                        Player.ModifyDiamond(-_hero.plusScoreRateCast);
                        DataHero.UpgradePlueScore(hero_id);
                        UpSuccess();
                    }
                }
                else
                {
                    if (Player.CoinEnough(_hero.plusScoreRateCast))
                    {
                        Player.ModifyCoin(-_hero.plusScoreRateCast);
                        DataHero.UpgradePlueScore(hero_id);
                        UpSuccess();
                    }
                }
                break;
        }

    }

	private static void Click_rmb_update()
	{
		// Passes hero_id and UpSuccess, as the callback, to DataShop.Buy.
		DataShop.Buy("DDXZ.And.V1.FullLevel1", hero_id, UpSuccess);
	}
    public static void Open()
    {
        if (panel == null)
        {
            Init();
        }
        panel.SetActive(true);
        // hero_id must be set before initData, which looks the hero up by it.
        hero_id = HeroAgent.ID;
        initData();
        OpenAnim();
		// When NetTimeUtil.isBlack is set, the price text is drawn at 10% opacity; otherwise it is
		// fully white.
		if (NetTimeUtil.isBlack){
			btn_rmb.transform.Find("price").GetComponent<Text>().color = new Color (1,1,1,0.1f);
		} else {
			btn_rmb.transform.Find("price").GetComponent<Text>().color = Color.white;
		}
    }

    static void OpenAnim()
    {
        // Both parts are first snapped to their off-screen start (close button at -140, content at
        // 1300), then tweened in to 90 and 0 over time seconds.
        btn_close.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -140, 0);
        panel.transform.Find("content").GetComponent<RectTransform>().anchoredPosition = new Vector3(0, 1300, 0);
        btn_close.GetComponent<RectTransform>().DOAnchorPosY(90, time);
        panel.transform.Find("content").GetComponent<RectTransform>().DOAnchorPosY(0, time);
    }

    static void CloseThisAndDo(UnityAction call)
    {
        btn_close.GetComponent<RectTransform>().DOAnchorPosY(-140, time);
        // The panel is deactivated and the callback run only when the content tween completes.
        panel.transform.Find("content").GetComponent<RectTransform>().DOAnchorPosY(1300, time).OnComplete(()=> {
            panel.SetActive(false);
            call();
        });
    }
}

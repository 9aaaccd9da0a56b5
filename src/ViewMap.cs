/*
 * Drives a level-select map screen with two level sets, normal and hard, built from the same kind
 * of layout: each set is a scroll content whose "point" children are buttons matched by index to
 * the Level entries of a DataLevel. Init runs once and wires the buttons and fills both maps, then
 * Open and ClickSwichMode call SwichMap, which picks the content by mapType and sets the current
 * data and controller. SwichMap then calls LevelInfoUpdate, which places the lock and the pulsing
 * flash on the target level. The static mapType, dataLevel, targetIndex and curLev are shared, so
 * GetPoint and SetFlash rely on that order. Level points with gameMode of 10 or more act as gift
 * boxes whose star value (0 to 3) chooses which child is shown, and the shop buttons either buy
 * directly or open gift-bag views depending on NetTimeUtil.doubleBlack.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using DG.Tweening;

public class ViewMap
{
    /// <summary>
    /// Also serves as the "already initialised" flag checked by Init and Open.
    /// </summary>
    private static GameObject panel;
    private static Transform right;
    private static Transform left;
    private static Text starLabel;
    private static Image flash;
    private static GameObject levLock;

    private static ScrollRect scroll;
    private static RectTransform viewPort;
    private static RectTransform contentNormal;
    private static RectTransform contentHard;

    /// <summary>
    /// Filled in the child order of each map's "point" container; index i is matched to LeveList[i]
    /// and is the level id that GetPoint looks up.
    /// </summary>
    private static List<Transform> normalPoints = new List<Transform>();
    private static List<Transform> hardPoints = new List<Transform>();

    /// <summary>
    /// Copy of the current data's TargetLevID, refreshed in LevelInfoUpdate; level points above it
    /// ignore clicks.
    /// </summary>
    private static int targetIndex;
    private static Level curLev;
    /// <summary>
    /// Id of the last clicked level, used by ReceiveFreeGift and ReceiveRMBGift to pick the box.
    /// </summary>
    private static int curClickLevID = 0;
    private static Button btn_startFight;
    private static Tweener tween;
    /// <summary>
    /// Collects the flash tweens so Close can kill them all.
    /// </summary>
    private static List<Tweener> tweens = new List<Tweener>();
    private static Button gift_role_zgl;
    private static Button gift_role_ld;
    /// <summary>
    /// 0 selects the normal map and normalPoints, any other value the hard map and hardPoints.
    /// </summary>
    private static int mapType = 0;
    /// <summary>
    /// Set true by SetCanForward and set back to false by LevelInfoUpdate.
    /// </summary>
    private static bool canForward = true;
    private static DataLevel dataLevel;
    private static Button btn_mode;
    private static UnityAction hy;

    public static void Init()
    {
        // Returning early keeps a second call from adding every button listener again.
        if(panel != null)
        {
            return;
        }
        
        panel = ViewRoot.GetPanel("ViewMap");
        panel.SetActive(false);

        right = panel.transform.Find("right");
        left = panel.transform.Find("left");

        Button btn_close = left.Find("btn_close").GetComponent<Button>();
        btn_close.onClick.AddListener(()=> {
            BackToHome();
        });

        starLabel = right.Find("value").GetComponent<Text>();
        btn_startFight = right.Find("startFight").GetComponent<Button>();
        btn_startFight.onClick.AddListener(ClickStartFight);

        btn_mode = right.Find("btn_mode").GetComponent<Button>();
        btn_mode.onClick.AddListener(ClickSwichMode);
        ButtonEffect effect = ButtonEffect.Add(btn_mode.gameObject);
        effect.Play(ButtonEffect.EffectType.Hexagon);

        scroll = panel.transform.Find("scroll").GetComponent<ScrollRect>();
        viewPort = panel.transform.Find("scroll/viewPort").GetComponent<RectTransform>();
        contentNormal = panel.transform.Find("scroll/viewPort/contentNormal").GetComponent<RectTransform>();
        contentHard = panel.transform.Find("scroll/viewPort/contentHard").GetComponent<RectTransform>();
        flash = panel.transform.Find("flash").GetComponent<Image>();
        levLock = panel.transform.Find("lock").gameObject;

        Button gift_phy = left.Find("gift_phy").GetComponent<Button>();
        Button gift_prop = left.Find("gift_prop").GetComponent<Button>();
        gift_role_zgl = left.Find("gift_role_zgl").GetComponent<Button>();
        gift_role_ld = left.Find("gift_role_ld").GetComponent<Button>();

        gift_phy.onClick.AddListener(ClickGiftPhy);
        gift_prop.onClick.AddListener(ClickGiftProp);
        gift_role_zgl.onClick.AddListener(ClickGiftRoleZGL);
        gift_role_ld.onClick.AddListener(ClickGiftRoleLD);

        // Loops of -1 make the title punches repeat for as long as the objects exist.
        gift_phy.transform.Find("title").DOPunchScale(new Vector3(0.1f, 0.1f, 0f), 0.5f, 3).SetLoops(-1, LoopType.Yoyo);
        gift_prop.transform.Find("title").DOPunchScale(new Vector3(0.1f, 0.1f, 0f), 0.5f, 3).SetLoops(-1, LoopType.Yoyo);
        gift_role_zgl.transform.Find("title").DOPunchScale(new Vector3(0.1f, 0.1f, 0f), 0.3f, 3).SetLoops(-1, LoopType.Yoyo);
        gift_role_ld.transform.Find("title").DOPunchScale(new Vector3(0.1f, 0.1f, 0f), 0.3f, 3).SetLoops(-1, LoopType.Yoyo);

        // Both maps are filled up front, so switching modes later only toggles visibility.
        MapInit(contentNormal, normalPoints, DataLevelNormal.Instance);
        MapInit(contentHard, hardPoints, DataLevelHard.Instance);

        // Width-to-height ratio drives the map scale; a 1920x1080 screen gives about 1.78, so both
        // contents scale to roughly 3.2.
        float screenScale = (float)Screen.width / (float)Screen.height;
        contentNormal.localScale = new Vector3(screenScale*1.8f, screenScale * 1.8f, 1f);
        contentHard.localScale = new Vector3(screenScale * 1.8f, screenScale * 1.8f, 1f);
    }

    /// <summary>
    /// Requires LeveList to hold at least as many levels as the container has points, because level
    /// i is read for point i.
    /// </summary>
    static void MapInit(RectTransform content, List<Transform> points, DataLevel dataLevel)
    {
        Transform parent = content.Find("point");
        foreach (Transform child in parent)
        {
            points.Add(child);
        }

        List<Level> lev = dataLevel.LeveList;

        for (int i = 0; i < points.Count; i++)
        {
            Transform point = points[i];
            Button btn = point.GetComponent<Button>();
            btn.onClick.AddListener(ClickLev);
            point.gameObject.AddComponent<ButtonTrigger>();

            Level curLev = lev[i];

            // Values below 10 are playable levels; anything else is drawn as a gift box.
            if (curLev.gameMode < 10)
            {
                point.Find("label").GetComponent<Text>().text = curLev.fileID.ToString();
                // Levels up to and including TargetLevID show the open marker; with TargetLevID 4,
                // points 0 to 4 are open.
                point.Find("open").gameObject.SetActive(i <= dataLevel.TargetLevID?true:false);

                // All three star icons are cleared first, then the first `star` are lit; a star of
                // 2 lights star_0 and star_1.
                for (int j = 0; j < 3; j++)
                {
                    point.Find("star_" + j + "/icon").gameObject.SetActive(false);
                }

                for (int k = 0; k < lev[i].star; k++)
                {
                    point.Find("star_" + k + "/icon").gameObject.SetActive(true);
                }
            }
            else
            {
                // Only box points that have a child named "0" are redrawn: every child is hidden,
                // then star 0 shows "0", star 3 shows "2", and any other value shows "1".
                if(point.Find("0") != null)
                {
                    foreach (Transform child in point)
                    {
                        child.gameObject.SetActive(false);
                    }

                    if(curLev.star == 0)
                    {
                        point.Find("0").gameObject.SetActive(true);
                    }
                    else if(curLev.star == 3)
                    {
                        point.Find("2").gameObject.SetActive(true);
                    }
                    else
                    {
                        point.Find("1").gameObject.SetActive(true);
                    }   
                }
            }
        }
    }

    /// <summary>
    /// The same id indexes whichever point list the current mapType selects.
    /// </summary>
    static Transform GetPoint(int id)
    {
        if (mapType == 0)
        {
            return normalPoints[id];
        }
        else
        {
            return hardPoints[id];
        }
    }

    /// <summary>
    /// Only switches icons on, starting from star_0, for the level's point in the current mode.
    /// </summary>
    public static void UpdateStar(int id,int star)
    {
        Transform point = GetPoint(id);
        for (int i = 0; i < star; i++)
        {
            point.Find("star_" + i + "/icon").gameObject.SetActive(true);
        }
    }

    static void ClickSwichMode()
    {
        // The hard map is gated on progress in the normal set, whatever mode is active.
        if(DataLevelNormal.Instance.TargetLevID < 14)
        {
            ViewMsg.Open("过关第10关后开放", "提示");
            return;
        }
        if(mapType == 0)
        {
            mapType = 1;
        }
        else
        {
            mapType = 0;
        }
        SwichMap();
    }
    
    /// <summary>
    /// Applies mapType to the scroll view, the mode button and the current data before refreshing
    /// the target level.
    /// </summary>
    static void SwichMap()
    {
        if(mapType == 0)
        {
            // The normal map uses a 500 top offset on the viewport and the hard map uses 200.
            viewPort.offsetMax = new Vector2(0f, 500f);
            scroll.content = contentNormal;
            contentNormal.gameObject.SetActive(true);
            contentHard.gameObject.SetActive(false);

            btn_mode.transform.Find("mode_normal").gameObject.SetActive(false);
            btn_mode.transform.Find("mode_hard").gameObject.SetActive(true);

            // The returned data is kept in dataLevel, which every later lookup and reward call
            // uses.
            dataLevel = DataLevel.SetCurrentData(DataLevelNormal.Instance);

            GameAttribute.SetPassController();
        }
        else
        {
            viewPort.offsetMax = new Vector2(0f, 200f);
            scroll.content = contentHard;
            contentNormal.gameObject.SetActive(false);
            contentHard.gameObject.SetActive(true);

            btn_mode.transform.Find("mode_normal").gameObject.SetActive(true);
            btn_mode.transform.Find("mode_hard").gameObject.SetActive(false);

            dataLevel = DataLevel.SetCurrentData(DataLevelHard.Instance);

            GameAttribute.SetHardController();
        }
        // Must follow the data switch, since it reads TargetLevID from dataLevel.
        LevelInfoUpdate();

        // The target pops in with a bounce unless its name contains "box"; SetUpdate(true) lets
        // the tween run independent of Unity's time scale.
        Transform point = GetPoint(targetIndex);
        if (!point.name.Contains("box"))
        {
            point.localScale = Vector3.zero;
            point.DOScale(1f, 0.5f).SetEase(Ease.OutBounce).SetDelay(0.1f).SetUpdate(true);
        }

    }

    /// <summary>
    /// mapType is static, so reopening shows whichever mode was active last.
    /// </summary>
    public static void Open()
    {
        ViewTitle.Open();

        if (panel == null)
            Init();
        
        panel.SetActive(true);
        SwichMap();

        RefreshLeft();
    }

    /// <summary>
    /// Marks the clicked box as received, then stores the result of LevelForward and refreshes the
    /// target so the map can advance past the box.
    /// </summary>
    public static void ReceiveFreeGift()
    {
        Level lev = dataLevel.ReceiveFreeBox(curClickLevID);
        GiftBoxUpdate(lev);

        canForward = dataLevel.LevelForward();
        LevelInfoUpdate();
    }

    /// <summary>
    /// Unlike the free box, only the box itself is redrawn and progress is not advanced here.
    /// </summary>
    public static void ReceiveRMBGift()
    {
        Level lev = dataLevel.ReceiveRMBBox(curClickLevID);
        GiftBoxUpdate(lev);
    }

    public static void SetCanForward()
    {
        canForward = true;
    }

    static void LevelInfoUpdate()
    {
        targetIndex = dataLevel.TargetLevID;
        curLev = dataLevel.GetLevel(targetIndex);

        Transform target = GetPoint(targetIndex);

        // A regular target just shows its open marker, while a box target is redrawn from its star
        // state.
        if(curLev.gameMode < 10)
        {
            target.Find("open").gameObject.SetActive(true);
        }
        else
        {
            GiftBoxUpdate(curLev);
        }

        starLabel.text = dataLevel.Star.ToString();

        // The single lock object is hidden first, then reparented under the target and placed 50
        // units below it only when the level needs stars and the data reports it locked.
        levLock.SetActive(false);
        if (curLev.unlockStar > 0 && dataLevel.Locked)
        {
            levLock.SetActive(true);
            levLock.transform.SetParent(target);
            levLock.transform.localScale = Vector3.one;
            levLock.transform.localPosition = new Vector3(0, -50f);
            levLock.transform.Find("value").GetComponent<Text>().text = curLev.unlockStar.ToString();
        }

        SetFlash();

        // Whatever its value before, canForward leaves this method as false.
        if (canForward)
        {
            canForward = false;
        }
    }

    /// <summary>
    /// 礼物盒开出后更新
    /// </summary>
    /// <param name="level"></param>
    static void GiftBoxUpdate(Level level)
    {
        // level.id picks the point; DOKill first stops any earlier punch so loops do not stack,
        // and only the middle state ("1") gets a repeating punch.
        Transform point = GetPoint(level.id);
        foreach (Transform child in point)
        {
            child.gameObject.SetActive(false);
        }
        point.DOKill(false);

        if (level.star == 0)
        {
            point.Find("0").gameObject.SetActive(true);
        }
        else if(level.star == 3)
        {
            point.Find("2").gameObject.SetActive(true);
        }
        else
        {
            point.Find("1").gameObject.SetActive(true);
            point.DOPunchScale(new Vector3(0.3f, 0.3f, 0f), 2f, 6, 0f).SetLoops(-1);
        }
    }

    /// <summary>
    /// The flash is moved under the target point as its first sibling, so it draws behind the
    /// point's other children.
    /// </summary>
    static void SetFlash()
    {
        Transform point = GetPoint(targetIndex);

        flash.gameObject.SetActive(true);
        flash.transform.SetParent(point);
        flash.transform.SetSiblingIndex(0);
        if(curLev.gameMode < 10)
        {
            flash.transform.localPosition = new Vector2(-4, 0);
        }
        else
        {
            flash.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -15);
        }
        // While the last created tween is still playing, only the position changes and no new
        // tweens are added.
        if (tween != null && tween.IsPlaying())
        {
            return;
        }

        // Each loop grows the flash from 0 to scale 2 and fades it to 0.1 alpha over one second,
        // then restarts.
        flash.transform.localScale = Vector3.zero;
        tween = flash.transform.DOScale(new Vector3(2f, 2f, 1f), 1f).SetLoops(-1, LoopType.Restart);
        tweens.Add(tween);

        flash.color = Color.white;
        tween = flash.DOFade(0.1f, 1f).SetLoops(-1,LoopType.Restart);
        tweens.Add(tween);
    }

    /// <summary>
    /// Opens a level or a gift box from the clicked point; points beyond the target level do
    /// nothing.
    /// </summary>
    static void ClickLev()
    {
        // The id is the clicked object's name with its first six characters skipped, so a
        // six-character prefix followed by "7" gives 7.
        int id = int.Parse(EventSystem.current.currentSelectedGameObject.name.Substring(6));
        Debug.Log("id:" + id);
        if(id > targetIndex)
        {
            return;
        }

        curClickLevID = id;

        Level lev = dataLevel.GetLevel(id);
        if (lev.gameMode < 10)
        {
            // Only the target level can be locked; confirming the message goes to ConfirmUnLock.
            if (id == targetIndex && dataLevel.Locked)
            {
                //附属解锁信息
                ViewMsg.Open("20钻石立即解锁", ConfirmUnLock, "提示");
            }
            else
            {
                // The map closes before the ready view opens, and game mode 2 then switches to the
                // rush controller.
                Close();
                GameAttribute.SetCurLevelID(id);
                ViewReady.Open(0);

                if (lev.gameMode == 2)
                {
                    GameAttribute.SetRushController();
                }
            }
        }
        else
        {
            // Box clicks open the free pack for star 1 and the paid pack for star 2, and do
            // nothing for 0 or 3.
            if(lev.star == 0 || lev.star == 3)
            {
                return;
            }
            else if(lev.star == 1)
            {
                ViewGiftbag.OpenPropFreePack();
            }
            else if(lev.star == 2)
            {
                ViewGiftbag.OpenPropRMBPack();
            }
        }
    }

    /// <summary>
    /// LevUnlock is passed as the purchase callback and hides the lock.
    /// </summary>
    static void ConfirmUnLock()
    {
        DataShop.Buy("DDXZ.And.V1.UnlockLevel1", 0, LevUnlock);
    }

    static void LevUnlock()
    {
        levLock.SetActive(false);
    }

    static void BackToHome()
    {
        Close();
        ViewHome.Open();
        Environment.Instance.Reset();
    }

    /// <summary>
    /// Clearing the list after killing keeps it from growing each time the map is opened.
    /// </summary>
    static void Close()
    {
        for (int i = 0; i < tweens.Count; i++)
        {
            tweens[i].Kill();
        }
        tweens.Clear();

        panel.SetActive(false);
    }

    /// <summary>
    /// 体力发送
    /// </summary>
    static void ClickGiftPhy()
    {
        // With doubleBlack set each gift button buys its item directly, otherwise it opens the
        // matching gift-bag view; the role buttons pass hero ids 1 and 2.
        if(NetTimeUtil.doubleBlack)
        {
            DataShop.Buy("DDXZ.And.V1.Energy1");
        }
        else
        {
            ViewGiftbag.OpenPhyPack();
        }
        
    }

    static void ClickGiftProp()
    {
        if (NetTimeUtil.doubleBlack)
        {
            DataShop.Buy("DDXZ.And.V1.GiftPack4");
        }
        else
        {
            ViewGiftbag.OpenPropPack();
        }

    }

    static void ClickGiftRoleZGL()
    {
        if (NetTimeUtil.doubleBlack)
        {
            DataShop.Buy("DDXZ.And.V1.Role1", 1);
        }
        else
        {
            ViewGiftbag.OpenRolePack(1);
        }
    }

    static void ClickGiftRoleLD()
    {
        if (NetTimeUtil.doubleBlack)
        {
            DataShop.Buy("DDXZ.And.V1.Role2", 2);
        }
        else
        {
            ViewGiftbag.OpenRolePack(2);
        }
    }

    /// <summary>
    /// Returns before Init has run; the role gift buttons show only for heroes not yet owned, and
    /// every left child whose name lacks "close" must have a "price" child, shown only when
    /// doubleBlack is set.
    /// </summary>
    public static void RefreshLeft()
    {

        if(gift_role_zgl == null)
        {
            return;
        }
        gift_role_zgl.gameObject.SetActive(!DataHero.GetHero(1).IsOwn);
        gift_role_ld.gameObject.SetActive(!DataHero.GetHero(2).IsOwn);
        foreach (Transform item in left)
        {
            if(item.name.Contains("close"))
            {
                continue;
            }

            if (NetTimeUtil.doubleBlack)
            {
                item.Find("price").gameObject.SetActive(true);
            }
            else
            {
                item.Find("price").gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Without doubleBlack the free fight pack opens until the free item has been bought once,
    /// after which the paid pack opens.
    /// </summary>
    static void ClickStartFight()
    {
        if (NetTimeUtil.doubleBlack)
        {
            btn_startFight.transform.Find("price").gameObject.SetActive(true);
            DataShop.Buy("DDXZ.And.V1.Build");
        }
        else
        {
            btn_startFight.transform.Find("price").gameObject.SetActive(false);
            ShopItem item = DataShop.GetShopItem("DDXZ.And.V1.BuildFree");
            if (item.buyCount < 1)
            {
                ViewGiftbag.OpenFightFreePack();
            }
            else
            {
                ViewGiftbag.OpenFightPack();
            }
        }
        

    }
}

/*
 * Shows one gift-pack offer at a time in a single popup that is built on first use. Each Open*
 * method calls OpenGift with a product id. OpenGift activates the GiftbagList child with that
 * name, loads its ShopItem, resets the shared callback and value id, and calls Show, which pauses
 * the game and animates the panel in. Callers then add their own callback, value id or text, so
 * that work must come after OpenGift. The three buy handlers pass the shared pid, valueID and
 * successCallBack to DataShop.Buy, and Close restores time scale and hides every pack.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ViewGiftbag
{
    private static GameObject panel;
    /// <summary>
    /// Holds every child of GiftbagList so Close can hide them all. It is filled once, in Init.
    /// </summary>
    static List<Transform> list = new List<Transform>();
    private static Button btn_close;
    private static Transform GiftbagList;
    private static Transform curGiftPanel = null;
    private static ShopItem curShopItem;
    private static GameObject hand;
    static GameObject mixPayMenu;

    /// <summary>
    /// Product id of the pack on screen. OpenGift sets it and all three buy handlers read it.
    /// </summary>
    static string pid;
    static int valueID = 0;
    /// <summary>
    /// OpenGift resets this to Close, and Open* methods append to it with +=. A successful buy
    /// therefore closes the panel first and then runs the caller's action, in the order the
    /// delegates were combined.
    /// </summary>
    static UnityEngine.Events.UnityAction successCallBack;
    static TweenCallback ga;

    /// <summary>
    /// Runs once, from OpenGift, while panel is null. Every pack's btn_buy gets the same Buy
    /// listener, because the pack being bought is identified by pid, not by which button was
    /// pressed.
    /// </summary>
    static void Init()
    {
        panel = ViewRoot.GetPanel("ViewGiftbag");
        GiftbagList = panel.transform.Find("content/GiftbagList");

        for (int i = 0; i < GiftbagList.childCount; i++)
        {
            var child = GiftbagList.GetChild(i);
            list.Add(child);
            child.Find("btn_buy").GetComponent<Button>().onClick.AddListener(Buy);
        }

        btn_close = panel.transform.Find("content/btn_close").GetComponent<Button>();
        hand = panel.transform.Find("content/hand").gameObject;
        mixPayMenu = panel.transform.Find("content/mixPayMenu").gameObject;
        Button btn_sms = mixPayMenu.transform.Find("btn_sms").GetComponent<Button>();
        Button btn_chanel = mixPayMenu.transform.Find("btn_channel").GetComponent<Button>();
        btn_sms.onClick.AddListener(BuySMS);
        btn_chanel.onClick.AddListener(BuyChannel);

    }

    public static void Open()
    {
        // The product id comes from DataShop.RandomGift; OpenGift must find a child with that
        // name.
        string itemName = DataShop.RandomGift;
        OpenGift(itemName);
    }

    public static void OpenDiamondPack(UnityEngine.Events.UnityAction func = null)
    {
        Debug.Log("OpenDiamondPack");
        OpenGift("DDXZ.And.V1.Diamond3");
        // Reads curShopItem, which OpenGift has just set. The sale background shows only while
        // springSale is on and the item has never been bought (buyCount 0).
        if (NetTimeUtil.springSale && curShopItem.buyCount < 1)
        {
            curGiftPanel.Find("bg_normal").gameObject.SetActive(false);
            curGiftPanel.Find("bg_sale").gameObject.SetActive(true);
        }
        else
        {
            curGiftPanel.Find("bg_normal").gameObject.SetActive(true);
            curGiftPanel.Find("bg_sale").gameObject.SetActive(false);
        }
        successCallBack += func;
    }

    // 召喚機甲礼包
    public static void OpenCallMechaPack(UnityEngine.Events.UnityAction func = null)
    {
        OpenGift("DDXZ.And.V1.GiftPack2");
        successCallBack += func;
    }

    //开启觉醒技能礼包
    public static void OpenUniqueSkillPack(UnityEngine.Events.UnityAction func = null)
    {
        OpenGift("DDXZ.And.V1.UniqueSkill1");
        successCallBack += func;
    }

    // 限時道具禮包
    public static void OpenPropPack(UnityEngine.Events.UnityAction func=null)
    {
        OpenGift("DDXZ.And.V1.GiftPack4");
        successCallBack += func;
    }

    // 战斗力大增
    public static void OpenFightPack()
    {
        OpenGift("DDXZ.And.V1.Build");
    }

    //战纪礼包
    public static void OpenPassPack()
    {
        OpenGift("DDXZ.And.V1.GiftPack3");
    }

    //登录领取礼包
    public static void OpenHotPack(UnityEngine.Events.UnityAction func)
    {
        OpenGift("DDXZ.And.V1.GiftPack6");
        // Sets valueID to 0, the same value OpenGift already gave it.
        valueID = 0;
        successCallBack += func;
    }

    //无限耐力
    public static void OpenPhyPack()
    {
        Debug.Log("OpenPhyPack");
        OpenGift("DDXZ.And.V1.Energy1");
    }

    //开启魔王礼包
    public static void OpenRolePack(int id, UnityEngine.Events.UnityAction func = null)
    {
        OpenGift("DDXZ.And.V1.Role" + id);
        successCallBack += func;
        // Must follow OpenGift, which resets valueID to 0. For example, OpenRolePack(3) opens
        // "DDXZ.And.V1.Role3" and buys with valueID 3.
        valueID = id;
    }

    // 复活道具购买
    public static void OpenRevivePack(int type, UnityEngine.Events.UnityAction func, string tip)
    {
        OpenGift("DDXZ.And.V1.GiftPack1");
        // Show has already cleared btn_close's listeners and added Close, so pressing close runs
        // Close and then func.
        btn_close.onClick.AddListener(func);
        curGiftPanel.Find("bg/tip").GetComponent<Text>().text = tip;
    }

    //开启战斗力免费礼包
    public static void OpenFightFreePack()
    {
        OpenGift("DDXZ.And.V1.BuildFree");

        // Overrides Show's styling: opaque close button, the claim label, and the single buy
        // button even when payType 2 would show the combined pay menu.
        btn_close.GetComponent<Image>().color = Color.white;
        curGiftPanel.Find("btn_buy/text").GetComponent<Text>().text = "立即领取";
        curGiftPanel.Find("btn_buy").gameObject.SetActive(true);
        mixPayMenu.SetActive(false);
    }

	//开启资源免费礼包
    public static void OpenPropFreePack()
    {
        OpenGift("DDXZ.And.V1.PropFree");
        // Appended after Close, so the map is told about the free gift only after a successful
        // claim.
        successCallBack += ViewMap.ReceiveFreeGift;
        btn_close.GetComponent<Image>().color = Color.white;
        curGiftPanel.Find("btn_buy/text").GetComponent<Text>().text = "立即领取";
        curGiftPanel.Find("btn_buy").gameObject.SetActive(true);
        mixPayMenu.SetActive(false);

    }

    public static void OpenPropRMBPack()
    {
        OpenGift("DDXZ.And.V1.GiftPack4");
        successCallBack += ViewMap.ReceiveRMBGift;
    }

    static void Buy()
    {
        Debug.Log("Buy Item: " + pid + " valueID:" + valueID);
        DataShop.Buy(pid, valueID, successCallBack);
    }
    static void BuySMS()
    {
        // BuySMS and BuyChannel differ only in the boolean they pass to DataShop.Buy.
        DataShop.Buy(pid, false, valueID, successCallBack);
    }
    static void BuyChannel()
    {
        DataShop.Buy(pid, true, valueID, successCallBack);
    }

    /// <summary>
    /// 关闭菜单
    /// </summary>
    static void Close()
    {
        // Does nothing if the panel was never built. It resets timeScale to 1, which Show set to
        // 0, and kills the hand tweens and the looping punch on btn_buy. It hides every pack so
        // the next OpenGift shows only one.
        if (panel == null)
        {
            return;
        }
        Time.timeScale = 1;
        panel.SetActive(false);
        hand.transform.DOKill();
        curGiftPanel.Find("btn_buy").DOKill();
        for (int i = 0; i < list.Count; i++)
        {
            list[i].gameObject.SetActive(false);
        }
      

    }

    /// <summary>
    /// 打开礼包
    /// </summary>
    /// <param name="name"></param>
    static void OpenGift(string name)
    {
        if (panel == null)
        {
            Init();
        }
        pid = name;
        // Looks the pack up by child name, so the product id must match a child of GiftbagList
        // exactly.
        curGiftPanel = GiftbagList.Find(name);
        curGiftPanel.gameObject.SetActive(true);
        curShopItem = DataShop.GetShopItem(name);
        int price = curShopItem.price;
        // Prices are in hundredths: 1200 displays as "12元". A price of 0 hides the price label.
        if (price == 0)
        {    
            curGiftPanel.Find("price").gameObject.SetActive(false);      
        }
        else
        {          
            curGiftPanel.Find("price").gameObject.SetActive(true);
            curGiftPanel.Find("price").GetComponent<Text>().text = (price / 100f) + "元";
        }
        // Discards callbacks from any earlier opening; Open* methods add theirs after this line.
        successCallBack = Close;

        valueID = 0;
        Show();
    }

    static void Show()
    {
        // Show sets time scale to 0, pausing the game. Every tween here uses SetUpdate(true) so it
        // runs on unscaled time. The content grows from zero to full size over 0.35 s with an
        // OutBack ease.
        Time.timeScale = 0;
        panel.SetActive(true);
        panel.transform.Find("content").localScale = Vector3.zero;
        panel.transform.Find("content").DOScale(new Vector3(1f, 1f, 1f), 0.35f).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(
                ()=>
                {
                    // The hand is shown only when NetTimeUtil.isBlack is set. It slides to just
                    // below-right of btn_buy, then pulses between 1 and 1.1 scale without end
                    // until Close kills it.
                    if (NetTimeUtil.isBlack)
                    {
                        hand.SetActive(true);
                        hand.transform.DOMove(curGiftPanel.Find("btn_buy").position+new Vector3(0.05f, -0.05f,0f ), 0.35f).SetUpdate(true);
                        hand.transform.localScale = Vector3.one;
                        hand.transform.DOScale(new Vector3(1.1f, 1.1f, 1), 0.35f).SetUpdate(true).
                            SetLoops(-1, LoopType.Yoyo).Restart();
                    }

                }
            );
        // Clearing first stops close handlers from earlier openings, such as the revive callback,
        // from piling up.
        btn_close.onClick.RemoveAllListeners();
        btn_close.onClick.AddListener(Close);
        curGiftPanel.Find("btn_buy").localScale = Vector3.one;
        // The punch repeats until Close calls DOKill on btn_buy.
        curGiftPanel.Find("btn_buy").DOPunchScale(new Vector3(0.1f, 0.1f, 0), 0.3f, 3).SetUpdate(true).SetLoops(-1, LoopType.Restart);

        // With isBlack set, the close button and price are drawn at 15% alpha with smaller fonts,
        // and the claim label is used. Otherwise everything is opaque with the buy label.
        if (NetTimeUtil.isBlack)
        {
            btn_close.GetComponent<Image>().color = new Color(1, 1, 1, 0.15f);
            curGiftPanel.Find("price").GetComponent<Text>().color = new Color(1, 1, 1, 0.15f);
            curGiftPanel.Find("btn_buy/text").GetComponent<Text>().text = "立即领取";                          
            curGiftPanel.Find("price").GetComponent<Text>().fontSize = 26;
            curGiftPanel.Find("btn_buy/text").GetComponent<Text>().fontSize = 30;          
        }
        else
        {
            btn_close.GetComponent<Image>().color = Color.white;
            curGiftPanel.Find("price").GetComponent<Text>().color = Color.white;
            curGiftPanel.Find("btn_buy/text").GetComponent<Text>().text = "立即购买";
            curGiftPanel.Find("price").GetComponent<Text>().fontSize = 32;
            curGiftPanel.Find("btn_buy/text").GetComponent<Text>().fontSize = 40;
            hand.SetActive(false);
        }

        //任何状态都显示购买按钮
        curGiftPanel.Find("btn_buy").gameObject.SetActive(true);
        mixPayMenu.SetActive(false);

        //检测是否是组合支付，三网支付方式下需显示组合支付菜单
        int payType = AndroidInterface.Instance.GetPayType();
        // Pay type 2 swaps the single buy button for mixPayMenu, labels its channel button from
        // AndroidInterface, and hides the hand.
        if (payType == 2)
        {
            curGiftPanel.Find("btn_buy").gameObject.SetActive(false);
            mixPayMenu.SetActive(true);

            //显示第三方支付的名称
            mixPayMenu.transform.Find("btn_channel/Text").GetComponent<Text>().text = AndroidInterface.Instance.GetPayTitleStr();
            hand.SetActive(false);
        }

    }
}

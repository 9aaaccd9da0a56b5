/*
 * Shows the shop as a static panel that is built once and reused. Open calls Init on first use,
 * which fetches the panel from ViewRoot, wires the close button and makes one clone of the item
 * template for each pid in DataShop.storeItems, naming each clone after its pid. Each Open slides
 * the panel in, scrolls the list to a row offset and starts a looping icon spin for every row,
 * kept in tweens until Close kills them. Buy buttons go through Click, which reads the pid back
 * from the row name and calls DataShop.Buy, passing Refresh as callback for some pids.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using DG.Tweening;

/// <summary>
/// 界面：商店 
/// </summary>
public class ViewShop
{
    /// <summary>
    /// Null until the first Open; Open, Close and Refresh use it as the "initialised" check.
    /// </summary>
    private static GameObject panel;
    private static Image bg;
    /// <summary>
    /// Template row; after Init it stays inactive as a child of itemParent, so it counts in
    /// itemParent.childCount.
    /// </summary>
    private static GameObject item;
    private static Transform itemParent;
    /// <summary>
    /// Set on every Open and read by AfterClose to decide whether to return to the home view.
    /// </summary>
    private static bool isPopUpMode = false;//True:以弹窗形式打开ViewShop 

    /// <summary>
    /// Filled by UIAni on each Open and emptied by Close.
    /// </summary>
    private static List<Tweener> tweens = new List<Tweener>();
    /// <summary>
    /// Duration in seconds of the slide-in and slide-out moves.
    /// </summary>
    private static float time = 0.3f;
    public ViewShop()
    {
    }
    private static void Init()
    {
        panel = ViewRoot.GetPanel("ViewShop");
        bg = panel.transform.Find("bg").GetComponent<Image>();

        /****************************关闭按钮*****************************/
        Button btn_close = panel.transform.Find("btn_close").GetComponent<Button>();
        // Passing AfterClose makes the close button go back home unless the shop was opened as a
        // popup.
        btn_close.onClick.AddListener(()
            =>
        { Close(AfterClose); }
            );
        /***********************创建商品列表*****************************/
        item = panel.transform.Find("shop_panel/scroll/viewPort/content/item").gameObject;
        // Clones are parented here, so they become siblings of the template.
        itemParent = item.transform.parent;
        // Runs while the template is still active; each clone is also activated explicitly at the
        // end of its setup.
        initData();

        item.SetActive(false);
    }

    /***************************** UI动画 *******************************/
    private static void UIAni()
    {
        // Loops over every child, including the hidden template, and gives each icon_bg an endless
        // linear spin of 360 degrees every 3 seconds. Incremental loops keep adding to the angle.
        for (int i = 0; i < itemParent.childCount; i++)
        {
            Transform effect = itemParent.GetChild(i).Find("icon_bg");
            Tweener tweener = effect.DOLocalRotate(new Vector3(0, 0, 360), 3,
                    RotateMode.LocalAxisAdd).SetLoops(-1, LoopType.Incremental).SetEase(Ease.Linear);
            tweens.Add(tweener);
        }
    }
    /// <summary>
    /// 初始化物品的信息
    /// </summary>
    private static void initData()
    {
        // Rows exist only for the pids listed when Init runs, in that order.
        for (int i = 0; i < DataShop.storeItems.Count; i++)//遍历得到的数组数据
        {
            string pid = DataShop.storeItems[i];
            ShopItem shopItem = DataShop.GetShopItem(pid);

            GameObject go = GameObject.Instantiate(item);
            go.transform.SetParent(itemParent);
            //调整大小为1,防止缩放比例异常
            go.transform.localScale = new Vector3(1, 1, 1);
            //调整rotation
            go.transform.localRotation = Quaternion.identity;
            //调整position
            go.transform.localPosition = Vector3.zero;

            //属性赋值
            go.transform.Find("desc").GetComponent<Text>().text = shopItem.name;
            go.transform.Find("num").GetComponent<Text>().text = shopItem.des;
            go.transform.Find("icon").GetComponent<Image>().sprite = GameRes.GetIcon(shopItem.iconid);

            //判断购买方式
            if (shopItem.priceType == 1)
            {
                // For priceType 1 the price is stored in hundredths, so 600 shows as 6元. Any other
                // type shows the raw number as diamonds.
                go.transform.Find("price").GetComponent<Text>().text = shopItem.price / 100f + "元";

            }
            else
            {
                go.transform.Find("price").GetComponent<Text>().text = shopItem.price + "钻石";
            }

            //add shadow
            go.transform.Find("desc").gameObject.AddComponent<Shadow>().effectDistance = new Vector2(3, -2);
            go.transform.Find("num").gameObject.AddComponent<Shadow>().effectDistance = new Vector2(3, -2);
            go.transform.Find("price").gameObject.AddComponent<Shadow>().effectDistance = new Vector2(3, -2);
            go.transform.Find("buy/text").gameObject.AddComponent<Shadow>().effectDistance = new Vector2(3, -2);

            #region
            // Builds text such as "AX5 " for a prop named A with num 5, one entry per prop.
            string propDes = string.Empty;
            if (shopItem.props != null)
            {
                foreach (Prop prop in shopItem.props)
                {
                    propDes += prop.name + "X" + prop.num + " ";
                }
            }
            #endregion
            //GameObject和物品的PID保持一致防止Click时获取不了对应的name
            go.name = shopItem.pid;
            // Click finds the pid through this button's parent, which is why the row was renamed
            // to the pid above.
            go.transform.Find("buy").GetComponent<Button>().onClick.AddListener(Click);//点击购买
            go.SetActive(true);
        }
    }
    //刷新界面
    static void Refresh()
    {
        // Does nothing before the first Open.
        if (panel != null)
        {
            // Hides every row, including the template, then shows only the rows whose pid is still
            // in storeItems, so a pid dropped from that list vanishes from view.
            for (int i = 0; i < itemParent.childCount; i++)
            {
                itemParent.GetChild(i).gameObject.SetActive(false);
            }
            for (int i = 0; i < DataShop.storeItems.Count; i++)
            {
                string pid = DataShop.storeItems[i];
                GameObject go = itemParent.Find(pid).gameObject;
                go.SetActive(true);
            }
        }
    }
    /// <summary>
    /// 点击购买 实现购物回调
    /// </summary>
    private static void Click()
    {
        // The selected object is the clicked buy button, and its parent is the row named after the
        // pid.
        string pid = EventSystem.current.currentSelectedGameObject.transform.parent.gameObject.name;
        // The three role pids pass 1, 2 and 3, and the month and lifelong card pids pass 3. Each
        // of these asks for a Refresh after the purchase.
        if (pid.Equals("DDXZ.And.V1.Role1")){
            //扣费 更新界面 奖励
            DataShop.Buy(pid, 1, Refresh);//初始化1号角色
        }
        else if (pid.Equals("DDXZ.And.V1.Role2"))
        {
            DataShop.Buy(pid, 2, Refresh);//扣费 更新界面 奖励 2号角色
        }
        else if (pid.Equals("DDXZ.And.V1.Role3"))
        {
            DataShop.Buy(pid, 3, Refresh);//扣费 更新界面 奖励 3号角色
        }
        else if (pid.Equals("DDXZ.And.V1.MonthCard"))
        {
            DataShop.Buy(pid, 3, Refresh);//购买月礼包
        }
        else if (pid.Equals("DDXZ.And.V1.LifelongCard"))
        {
            DataShop.Buy(pid, 3, Refresh);//购买终生礼包
        }
        else
        {
            // Any other pid passes 0 and no callback, so the row list is not refreshed.
            DataShop.Buy(pid, 0, null);//奖励 扣钱
        }

    }

    /**************************分页导航***********************************/

    public static void Open(bool isPopUp = false, int shopType = 3)//type商店分页界面类型定义0：钻石；1:角色；2：道具；3：礼包（购买月礼包进入这个界面）
    {
        if (panel == null)
        {
            Init();
        }

        panel.SetActive(true);

        // The background starts fully transparent and fades to 0.35 alpha after 0.3 s, once the
        // panel has slid in.
        bg.color = new Color(0, 0, 0, 0);
        bg.DOFade(0.35f, 0.3f).SetDelay(0.3f);
        // The shop panel starts 1280 units up and drops to 0 over time.
        panel.transform.Find("shop_panel").GetComponent<RectTransform>().anchoredPosition = new Vector3(0, 1280, 0);
        panel.transform.Find("shop_panel").GetComponent<RectTransform>().DOAnchorPosY(0, time);

        // The close button rises from -70 to 90.
        panel.transform.Find("btn_close").GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -70, 0);
        panel.transform.Find("btn_close").GetComponent<RectTransform>().DOAnchorPosY(90, time);

        isPopUpMode = isPopUp;

        //界面分页
        int type = 0;
        // Maps the page to a row index, for example shopType 0 gives 12. An unknown shopType stays
        // at 0, the top.
        switch (shopType)
        {
            case 0:
                type = 12; break;
            case 1:
                type = 2; break;
            case 2:
                type = 5; break;
            case 3:
                type = 0; break;
        }
        //购买终身礼包后，钻石减少单元格
        int offsetCell = DataHelper.LoadInt("hasLifelongCard", 0);
        // Subtracts the saved hasLifelongCard value and clamps at 0. For example, shopType 1 gives
        // 2, and an offset of 1 leaves 1.
        type -= offsetCell;
        if (type < 0)
        {
            type = 0;
        }
        // Each row step is 145 units, so the row index 1 from above scrolls the content to y =
        // 145.
        panel.transform.Find("shop_panel/scroll/viewPort/content").GetComponent<RectTransform>().anchoredPosition = new Vector3(0, type * 145, 0);

        // Adds a new set of spins on every Open, which Close clears again.
        UIAni();
        Refresh();
    }

    private static void AfterClose()
    {
        if (!isPopUpMode)
        {
            ViewHome.Open();
        }
    }
    public static void Close(UnityAction call = null)//隐藏界面
    {
        if (panel == null)
        {
            return;
        }

        bg.DOFade(0, 0.3f);

        panel.transform.Find("shop_panel").GetComponent<RectTransform>().DOAnchorPosY(1280, time);
        // When the close button finishes its 0.3 s move, the panel hides and call runs.
        panel.transform.Find("btn_close").GetComponent<RectTransform>().DOAnchorPosY(-70, time)
            .OnComplete(()
                =>
        {
            panel.SetActive(false);
            if (call != null)
            {
                call();
            }
        });
        //清除动画 
        for (int i = 0; i < tweens.Count; i++)
        {
            // Kill(false) stops each spin without completing it, so the icons keep their current
            // angle.
            tweens[i].Kill(false);
        }
        tweens.Clear();
    }
}

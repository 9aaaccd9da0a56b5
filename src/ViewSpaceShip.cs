/*
 * Shows the upgrade list for the power-ups of type 4 in DataPowerUp.PowerUpDic. The list is built
 * on the first Open and rebuilt in place after each upgrade. Open plays entry tweens, including an
 * endless ship bob kept in shipTweener, which Close kills before sliding out and reopening
 * ViewReady with ViewReady.curType. Rows reuse grid children by index through GetItem. Each
 * upgrade button is named after its power-up id, so Click can parse the id back, charge diamonds
 * and upgrade it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using DG.Tweening;

/// <summary>
/// 界面：太空船设置，科技升级.
/// </summary>

public class ViewSpaceShip
{
    static GameObject panel;
    static Image bg;
    static Image ship;
    static Button btn_close;
    static GameObject itemSrc;
    static Transform content;
    static Transform grid;
    /// <summary>
    /// Set on each Open by UIAni and killed in Close.
    /// </summary>
    static Tweener shipTweener;

    public static void Open()
    {
        if (panel == null)
        {
            Init();
        }
        panel.SetActive(true);
        UIAni();
    }

    /// <summary>
    /// Resolves every field that UIAni and initData use, so it must run before them.
    /// </summary>
    public static void Init()
    {
        panel = ViewRoot.GetPanel("ViewSpaceShip");

        bg = panel.transform.Find("bg").GetComponent<Image>();
        ship = panel.transform.Find("ship").GetComponent<Image>();
        btn_close = panel.transform.Find("btn_close").GetComponent<Button>();

        content = panel.transform.Find("content");
        grid = content.Find("scroll/viewPort/grid");
        itemSrc = grid.Find("item").gameObject;

        btn_close.onClick.AddListener(Close);

        initData();//初始化太空船制作数据
    }

    /// <summary>
    ///  动画效果
    /// </summary>
    private static void UIAni()
    {

        //背景渐显
        bg.color = new Color(1, 1, 1, 0);
        // The background fades from alpha 0 to 1 over 1 s, starting after 0.35 s.
        bg.DOFade(1, 1).SetDelay(0.35f);

        //飞船动画
        ship.color = new Color(1, 1, 1, 0);
        ship.DOFade(1, 1).SetDelay(0.1f);
        // The ship starts at y -900 and rises to -420 in 0.7 s. From 1 s on, it bobs 20 units up
        // and down forever relative to that spot.
        ship.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -900);
        ship.transform.DOLocalMoveY(-420, 0.7f);
        shipTweener = ship.transform.DOLocalMoveY(20, 2).SetRelative(true).SetLoops(-1, LoopType.Yoyo).SetDelay(1);

        //科技树
        content.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, 1100, 0);
        // The list drops in from 1100 over 0.2 s, once the ship has mostly arrived.
        content.GetComponent<RectTransform>().DOAnchorPosY(0, 0.2f).SetDelay(0.7f);
        /******************关闭按钮******************/
        btn_close.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -70, 0);
        btn_close.GetComponent<RectTransform>().DOAnchorPosY(90, 0.2f).SetDelay(0.7f);

    }

    //得到按钮对象
    static GameObject GetItem(int id)
    {
        GameObject go = null;
        // Reuses the grid child at index id if there is one, and otherwise clones itemSrc. Because
        // itemSrc is itself a child of grid, it can be returned and filled as a row.
        if (grid.childCount > id)
        {
            go = grid.GetChild(id).gameObject;
        }
        else
        {
            go = GameObject.Instantiate(itemSrc);
        }

        return go;
    }
    //初始化列表数据
    public static void initData()
    {
        GameObject go = null;
        PowerUp powerUp;


        // Counts only type-4 entries, so row i is the i-th type-4 power-up in dictionary
        // enumeration order.
        int i = 0;//item数组索引
        foreach (var item in DataPowerUp.PowerUpDic)
        {
            powerUp = item.Value;
            if (powerUp.type != 4) { continue; }
            go = GetItem(i);

            go.transform.SetParent(grid);
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = new Vector3(go.transform.localPosition.x, go.transform.localPosition.y, 0);

            //数值条
            go.transform.Find("progress_bg/value").GetComponent<Text>().text = powerUp.level + "/10";
            go.transform.Find("progress_bg/progress").GetComponent<Image>().fillAmount = powerUp.level / 10f;

            //描述和icon
            go.transform.Find("desc").GetComponent<Text>().text = powerUp.name + ":" + powerUp.des;
            go.transform.Find("icon").GetComponent<Image>().sprite = GameRes.GetIcon(powerUp.id);

            go.name = "item_" + powerUp.id; //名字ID对应
            Button button = go.GetComponentInChildren<Button>();
            if (button)
            {
                // Click strips the five characters of "item_", so "item_12" parses back to id 12.
                button.name = "item_" + powerUp.id;
                // Shows 满级 at maxLevel and the CoinCast price otherwise.
                button.transform.Find("cost").GetComponent<Text>().text = powerUp.level == powerUp.maxLevel ? "满级" : "" + powerUp.CoinCast;
                // initData reruns after each upgrade on reused rows. Clearing listeners first
                // keeps one click from firing Click several times.
                button.onClick.RemoveAllListeners();//删除按钮对应的监听事件
                //如果满级不允许在添加监听事件
                if (powerUp.level != powerUp.maxLevel)
                {
                    button.onClick.AddListener(Click);
                }


            }


            i++;
        }
    }

    static void Click()
    {//升级

        // Here the selected object is the button itself, renamed in initData.
        string name = EventSystem.current.currentSelectedGameObject.name;
        int id = int.Parse(name.Substring(5));//升级对应的id
        // CoinCast is read twice, both times before Upgrade, so the check and the deduction use
        // the same price. Without enough diamonds nothing happens.
        if (Player.DiamondEnough(DataPowerUp.GetPowerUp(id).CoinCast))
        {
            // 更新钻石的数量
            Player.ModifyDiamond(-DataPowerUp.GetPowerUp(id).CoinCast);
            //数据和PlayerPref记录保存
            DataPowerUp.Upgrade(id);

            // Shows the success tip and rebuilds the rows with the new level and cost.
            UpSuccess();
        }

    }

    /// <summary>
    /// 升级成功直接刷新界面。。。
    /// </summary>
    static void UpSuccess()
    {
        //提示框
        ViewWidget.ShowSuccessTip(0, 100);
        //刷新界面信息
        initData();
    }

    //关闭操作
    public static void Close()
    {
        // Stops the endless bob before the ship slides down.
        shipTweener.Kill();//关闭动画
                           //升值界面下滑
        content.GetComponent<RectTransform>().DOAnchorPosY(1100, 0.3f);
        ship.transform.DOLocalMoveY(-900, 0.3f);
        //关闭按钮下滑
        btn_close.GetComponent<RectTransform>().DOAnchorPosY(-70, 0.3f)
            .OnComplete(()
                =>
        {
            //上一个界面
            ViewReady.Open(ViewReady.curType);
            // Hidden only after ViewReady has been reopened, when the 0.3 s close-button tween
            // completes.
            panel.SetActive(false);
        });
    }

}

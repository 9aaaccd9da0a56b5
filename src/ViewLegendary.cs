/*
 * Shows an upgrade list of power-ups and lets each be raised by coins or by a shop purchase. Open
 * initialises lazily, slides the panel in and starts icon spin tweens. initData builds one row per
 * type-0 power-up by reusing or cloning a template row, and it runs again after every successful
 * upgrade. Click finds the power-up from the row name written by initData. Close kills the spin
 * tweens and returns to ViewHome.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ViewLegendary
{
    private static GameObject panel;
    private static GameObject item;
    private static Transform itemParent;
    private static Dictionary<string,int> cache;

    /// <summary>
    /// Holds the endless spin tweens started by UIAni; Close kills and clears them so that repeated
    /// opens do not pile them up.
    /// </summary>
    private static List<Tweener> tweens = new List<Tweener>();
    private static float time = 0.3f;

    public static void Init()
    {
        panel = ViewRoot.GetPanel("ViewLegendary");
        panel.transform.Find("btn_close").GetComponent<Button>().onClick.AddListener(Close);
        item = panel.transform.Find("panel/scroll/viewPort/content/item").gameObject;
        itemParent = item.transform.parent;

        // Picks one of the two rmb button styles on the template before initData clones it, so
        // every cloned row copies the same choice.
        if (AndroidInterface.Instance.ISUnicom())
        {
            item.transform.Find("btn_rmb_upgrade/style_b").gameObject.SetActive(false);
            item.transform.Find("btn_rmb_upgrade/style_a").gameObject.SetActive(true);
        }
        else
        {
            item.transform.Find("btn_rmb_upgrade/style_b").gameObject.SetActive(true);
            item.transform.Find("btn_rmb_upgrade/style_a").gameObject.SetActive(false);
        }

        initData();
    }

    /// <summary>
    /// Starts one tween per row that turns icon_bg 360° every 3 s and loops forever. Each Open
    /// calls this again, which is why Close must clear the list.
    /// </summary>
    private static void UIAni()
    {
        for (int i = 0; i < itemParent.childCount; i++)
        {
            Transform icon_bg = itemParent.GetChild(i).Find("icon_bg");
            Tweener t_icon = icon_bg.DOLocalRotate(new Vector3(0f, 0f, 360f), 3f, RotateMode.LocalAxisAdd).SetLoops(-1, LoopType.Incremental).SetEase(Ease.Linear);
            tweens.Add(t_icon);
        }
    }

    /// <summary>
    /// Numbers type-0 entries with z starting at 1. Row z-1 is reused if it exists and otherwise
    /// the template is cloned. The template is itself a child of itemParent, so it becomes the
    /// first row.
    /// </summary>
    private static void initData()
    {
        GameObject iobj;
        PowerUp d;
        int z = 0;
		foreach (var kv in DataPowerUp.PowerUpDic)
		{
			d = kv.Value;
            if (d.type != 0)
            {
                continue;
            }
            z++;
            if (itemParent.childCount < z)
            {
                iobj = GameObject.Instantiate(item);
                iobj.transform.SetParent(itemParent);
                iobj.transform.localScale = new Vector3(1, 1, 1);
                iobj.transform.localRotation = Quaternion.identity;
                iobj.transform.localPosition =  Vector3.zero;
            }
            else
            {
                iobj = itemParent.GetChild(z - 1).gameObject;
            }
            // Progress is shown against 10. A level of 3 shows "3/10" and a fill of 0.3.
            iobj.transform.Find("progress_bg/value").GetComponent<Text>().text = d.level + "/" + 10;
            iobj.transform.Find("progress_bg/progress").GetComponent<Image>().fillAmount = (float)d.level / 10;
            iobj.transform.Find("desc").GetComponent<Text>().text = d.des;
            iobj.transform.Find("btn_coin_upgrade/cost").GetComponent<Text>().text = d.level == d.maxLevel ? "满级" : (string.Empty + d.CoinCast);
            // Listeners are cleared before being re-added, so the refresh after each upgrade does
            // not stack handlers. Rows at maxLevel get no listeners, and their rmb button is
            // hidden.
            iobj.transform.Find("btn_coin_upgrade").GetComponent<Button>().onClick.RemoveAllListeners();
            iobj.transform.Find("btn_rmb_upgrade").gameObject.SetActive(d.level == d.maxLevel ? false : true);
            iobj.transform.Find("btn_rmb_upgrade").GetComponent<Button>().onClick.RemoveAllListeners();
            iobj.transform.Find("icon").GetComponent<Image>().sprite = GameRes.GetIcon(d.id);
            if (d.level != d.maxLevel)
            {
                iobj.transform.Find("btn_rmb_upgrade").GetComponent<Button>().onClick.AddListener(Click);
                iobj.transform.Find("btn_coin_upgrade").GetComponent<Button>().onClick.AddListener(Click);
            }
            // Click reads the id back from this name.
            iobj.name = "item_" + d.id;
            iobj.SetActive(true);
        }

		// Removes rows beyond the last used index. DestroyImmediate shrinks childCount at once, so
		// the same index is removed until the count equals z.
		while(z < itemParent.childCount)
		{ 
			GameObject.DestroyImmediate(itemParent.GetChild(z).gameObject);
		}
	}

    private static void Click()
    {
        // Treats the selected object as the clicked button and its parent as a row named by
        // initData.
        var parentname = EventSystem.current.currentSelectedGameObject.transform.parent.gameObject.name;
        var name = EventSystem.current.currentSelectedGameObject.name;
        // Strips the five-character "item_" prefix, so "item_12" gives id 12.
        int id = int.Parse(parentname.Substring(5, parentname.Length - 5));
        if (DataPowerUp.GetPowerUp(id).level == DataPowerUp.GetPowerUp(id).maxLevel)
        {
            return;
        }
        switch (name)
        {
            case "btn_rmb_upgrade":
                if (AndroidInterface.Instance.ISUnicom())
                {
                    // The shop item depends on ISUnicom, and UpSuccess is passed as DataShop.Buy's
                    // callback.
                    DataShop.Buy("DDXZ.And.V1.FullPropDiamond", id, () => UpSuccess());
                }
                else
                {
                    DataShop.Buy("DDXZ.And.V1.FullProp1", id, () => UpSuccess());
                }
                break;
            case "btn_coin_upgrade":
                // Coins are deducted and the level raised only when the player can pay. Otherwise
                // the click does nothing.
                if (Player.CoinEnough(DataPowerUp.GetPowerUp(id).CoinCast))
                {
                    Player.ModifyCoin(-DataPowerUp.GetPowerUp(id).CoinCast);
                    DataPowerUp.Upgrade(id);
                    UpSuccess();
                }
                break;
        }
    }

    private static void UpSuccess()
    {
        ViewWidget.ShowSuccessTip(0, 100);
        // Rebuilds every row so the new level, cost and buttons are shown.
        initData();
    }

    public static void Open()
    {
        if (panel == null)
        {
            Init();
        }
        panel.SetActive(true);
        // Starts the panel 1280 units up and slides it to 0, while the close button rises from -70
        // to 90.
        panel.transform.Find("panel").GetComponent<RectTransform>().anchoredPosition = new Vector3(0, 1280, 0);
        panel.transform.Find("panel").GetComponent<RectTransform>().DOAnchorPosY(0, time);

        panel.transform.Find("btn_close").GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -70, 0);
        panel.transform.Find("btn_close").GetComponent<RectTransform>().DOAnchorPosY(90, time);

        UIAni();
    }

    private static void Close()
    {
        for (int i = 0; i < tweens.Count; i++)
        {
            tweens[i].Kill(false);
        }
        tweens.Clear();

        panel.transform.Find("panel").GetComponent<RectTransform>().DOAnchorPosY(1280, time);
        // ViewHome.Open is called when the close tween completes, before this panel is hidden.
        panel.transform.Find("btn_close").GetComponent<RectTransform>().DOAnchorPosY(-70, time).OnComplete(() =>
        {
            ViewHome.Open();
            panel.SetActive(false);
        });
    }
}

/*
 * Shows a panel for buying a month card and a lifelong card, built from ViewRoot the first time
 * Open runs. Open binds the widgets once through Init, then fills in the remaining days and
 * ownership from saved data and slides the cards and close button in. Purchases go through
 * DataShop and re-run the same refresh in their completion callback. Close slides everything back
 * out and hides the panel only when the close-button tween ends. All state is static, so there is
 * one shared panel.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.Events;

public class ViewMonthCard
{
    static GameObject panel;
    static GameObject boom;
    static GameObject shine_1;
    static GameObject shine_2;
    static GameObject lifelong;

    static Transform monthcard;
    static Transform lifelongcard;
    static Transform btn_close;

    static Text monthCardPrice;
    static Text lifelongCardPrice;
    static Text leftDays;

    /// <summary>
    /// Duration in seconds shared by every show and hide tween, so the cards and the close button
    /// arrive and leave together.
    /// </summary>
    static float anim_time = 0.2f;
    /// <summary>
    /// Must run before any other member touches the fields; Open ensures this by calling it
    /// whenever panel is still null.
    /// </summary>
    static void Init()
    {
        panel = ViewRoot.GetPanel("ViewMonthCard");

        btn_close = panel.transform.Find("btn_close").transform;
        btn_close.GetComponent<Button>().onClick.AddListener(Close);

        monthcard = panel.transform.Find("btn_bg_month").transform;
        monthCardPrice = monthcard.Find("price").GetComponent<Text>();
        monthcard.Find("btn").GetComponent<Button>().onClick.AddListener(BuyMonthCard);

        lifelongcard = panel.transform.Find("btn_bg_forever").transform;
        lifelongCardPrice = lifelongcard.Find("price").GetComponent<Text>();
        lifelongcard.Find("btn").GetComponent<Button>().onClick.AddListener(BuyLifelongCard);

        boom = panel.transform.Find("boom").gameObject;
        shine_1 = panel.transform.Find("shine_1").gameObject;
        shine_2 = panel.transform.Find("shine_2").gameObject;

        leftDays = monthcard.Find("Text").GetComponent<Text>();
        lifelong = lifelongcard.Find("Text").gameObject;
    }

    public static void Open()
    {
        // panel doubles as the initialised flag, so the button listeners are added only once.
        if (panel == null)
        {
            Init();
        }
        RefreshLeftDays();
        AnimShow();
        panel.SetActive(true);
    }
    static void RefreshLeftDays()
    {
        if (DataHelper.LoadInt("hasMonthCard", 0) == 1)
        {
            // Days from the network clock to the saved expiry; zero or negative results fall
            // through to the expired message.
            int monthCardLeftDays = NetTimeUtil.DaysBetween(NetTimeUtil.Now, DataHelper.LoadDateTime("expireDay"));

            if (monthCardLeftDays > 0)
            {
                leftDays.text = "剩余" + monthCardLeftDays + "天";
            }
            else
            {
                leftDays.text = "月卡已到期！";
            }
        }
        else
        {
            leftDays.text = " ";
        }

        lifelong.SetActive(DataHelper.LoadInt("hasLifelongCard", 0) == 1);
        // The lifelong buy button shows only when the saved flag is exactly 0, while the owned
        // label shows only when it is exactly 1.
        lifelongcard.Find("btn").gameObject.SetActive(DataHelper.LoadInt("hasLifelongCard", 0) == 0);
        // Both prices use the same tint; alpha drops to 0.2 when NetTimeUtil.isBlack is true and
        // is 1 otherwise.
        monthCardPrice.color = new Color(1, 0.83f, 0.28f, NetTimeUtil.isBlack ? 0.2f : 1);
        lifelongCardPrice.color = new Color(1, 0.83f, 0.28f, NetTimeUtil.isBlack ? 0.2f : 1);
    }
    static void AnimShow()
    {
        boom.SetActive(false);
        shine_1.SetActive(false);
        shine_2.SetActive(false);

        // The close button starts at y -70 and rises to 90; the boom and shine effects stay hidden
        // until that tween completes.
        btn_close.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -70, 0);
        btn_close.GetComponent<RectTransform>().DOAnchorPosY(90, anim_time).OnComplete(() =>
        {
            boom.SetActive(true);
            shine_1.SetActive(true);
            shine_2.SetActive(true);
        });

        // The cards start 720 units off either side and slide horizontally to x 0, keeping their y
        // of 257 and -300.
        monthcard.GetComponent<RectTransform>().anchoredPosition = new Vector3(-720, 257f, 0);
        monthcard.GetComponent<RectTransform>().DOAnchorPosX(0, anim_time);

        lifelongcard.GetComponent<RectTransform>().anchoredPosition = new Vector3(720, -300, 0);
        lifelongcard.GetComponent<RectTransform>().DOAnchorPosX(0, anim_time);
    }

    static void BuyMonthCard()
    {
        DataShop.Buy("DDXZ.And.V1.MonthCard", 0, () =>
        {
            RefreshLeftDays();
        });
    }
    static void BuyLifelongCard()
    {
        DataShop.Buy("DDXZ.And.V1.LifelongCard", 0, () =>
        {
            RefreshLeftDays();
        });
    }

    static void Close()
    {
        monthcard.GetComponent<RectTransform>().DOAnchorPosX(-720, anim_time);
        lifelongcard.GetComponent<RectTransform>().DOAnchorPosX(720, anim_time);
        // Hiding waits for this tween so the slide-out stays visible; the target positions match
        // where AnimShow starts them.
        btn_close.GetComponent<RectTransform>().DOAnchorPosY(-70, anim_time).OnComplete(() =>
        {
            panel.SetActive(false);
        });
    }
}

/*
 * Runs a weighted prize wheel. Init builds one slot per entry in DataProp.LuckProps by cloning a
 * template item and adds the matching rate weights into total. A draw spends a free draw or 5000
 * coins, picks a slot, and spins rotate_root to it. When the spin ends, the reward is granted
 * through DataProp.GetLuckReward and shown in ViewAward. The static isDrawing flag lasts the whole
 * spin. InitState refreshes the buttons after each draw and after a card purchase.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ViewLuckDraw : MonoBehaviour
{
    static GameObject panel;
    /// <summary>
    /// Relative odds for each slot, in the same order as DataProp.LuckProps. The eight weights sum
    /// to 1000, so slot 6 wins about 600 draws in 1000.
    /// </summary>
    static int[] rate = new int[] { 50, 180, 20, 15, 30, 5,600,100 };
    static int total = 0;
    static bool isDrawing = false;
    static int freeTimes;
    private static Text freeTimesText;
    private static float rotateTime = 6;
    static Transform rotate_root;
    static Transform reward;
    static Transform lifelongCard;
    static Text lifelongCardPrice;
    private static float time = 0.3f;
     static int drawCount = 0;
    public static void Init()
    {
        panel = ViewRoot.GetPanel("ViewLuckDraw");
        
       
        panel.transform.Find("btn_close").GetComponent<Button>().onClick.AddListener(Close);
        panel.transform.Find("luck_draw_panel/arrow").GetComponent<Button>().onClick.AddListener(() => {   OnDrawClick();});
        freeTimesText = panel.transform.Find("luck_draw_panel/arrow/price_free/desc").GetComponent<Text>();
       
        lifelongCard = panel.transform.Find("luck_draw_panel/btn_month_card");
        // The purchase callback runs InitState again so the card button and the draw price update.
        lifelongCard.GetComponent<Button>().onClick.AddListener(()=> { DataShop.Buy("DDXZ.And.V1.LifelongCard",0,()=> {  InitState(); }); });
        lifelongCardPrice = lifelongCard.Find("price").GetComponent<Text>();

        Transform itemRoot = panel.transform.Find("luck_draw_panel/luck_pan_root/rotate_root/reward_items");
        Transform icon;
        for (int i = 0; i < DataProp.LuckProps.Count; i++)
        {
            
            Prop prop = DataProp.LuckProps[i];
            if (i == 0)
            {
                icon = itemRoot.Find("reward_item_0");
            }
            else
            {
                // Slot 0 is the template. Each clone is centred and turned -45*i degrees, so eight
                // slots fill the circle evenly.
                icon = UnityEngine.Object.Instantiate(itemRoot.Find("reward_item_0").gameObject).transform;
                icon.name = "reward_item_" + i;
                icon.SetParent(itemRoot);
                icon.localScale = new Vector3(1, 1, 1);
                icon.Rotate(new Vector3(0, 0, -45 * i));
                icon.localPosition = new Vector3(0, 0, 0);
            }
            icon.Find("icon").GetComponent<Image>().overrideSprite = GameRes.GetIcon(prop.id);
            icon.Find("desc").GetComponent<Text>().text = "X" + prop.num;
            if(icon.Find("desc").GetComponent<Shadow>()==null)  icon.Find("desc").gameObject.AddComponent<Shadow>().effectDistance=new Vector2(3,2);
            total += rate[i];
        }
        rotate_root = panel.transform.Find("luck_draw_panel/luck_pan_root/rotate_root");
       
    }
    static void InitState()
    {
     

       panel.transform.Find("luck_draw_panel/arrow/price_free").gameObject.SetActive(DataProp.LuckDrawHasFree>0);
        panel.transform.Find("luck_draw_panel/arrow/price_gold").gameObject.SetActive(DataProp.LuckDrawHasFree<=0);
        if (DataProp.LuckDrawHasFree > 0)
        {
            freeTimesText.text = "点击抽奖\n免费X" + DataProp.LuckDrawHasFree;
        }
        else
        {
            freeTimesText.text = "点击抽奖\n免费";

        }
        // The card offer shows only when the saved hasLifelongCard value is 0 and no free draws
        // remain. The description follows its visibility.
        lifelongCard.gameObject.SetActive(DataHelper.LoadInt("hasLifelongCard", 0) == 0&&!(DataProp.LuckDrawHasFree > 0));
        panel.transform.Find("luck_draw_panel/desc").gameObject.SetActive(lifelongCard.gameObject.activeSelf);
        // Killing the old tween and resetting the scale first stops repeated refreshes from
        // stacking pulse loops.
        lifelongCard.DOKill();
        lifelongCard.localScale = Vector3.one;
        lifelongCard.DOScale(1.05f, 0.6f).SetEase(Ease.OutSine).SetLoops(-1);
        lifelongCardPrice.color = new Color(1, 0.8f, 0, NetTimeUtil.isBlack ? 0.2f : 1);

       

    }

    public static void Open()
    {
        if (panel == null)
        {
            Init();
        }
        InitState();
        panel.SetActive(true);
        // Slides the wheel down from y 1280 and the close button up from -70 to 90, both over time
        // seconds. Close reverses both moves.
        panel.transform.Find("luck_draw_panel").GetComponent<RectTransform>().anchoredPosition = new Vector3(0, 1280,0);
        panel.transform.Find("luck_draw_panel").GetComponent<RectTransform>().DOAnchorPosY(0, time);
        panel.transform.Find("btn_close").GetComponent<RectTransform>().anchoredPosition = new Vector3(140, -70, 0);
        panel.transform.Find("btn_close").GetComponent<RectTransform>().DOAnchorPosY(90, time);
    }
    public static void Close()
    {
        if (isDrawing)
        {
            return;
        }
        panel.transform.Find("luck_draw_panel").GetComponent<RectTransform>().DOAnchorPosY(1280, time);
        panel.transform.Find("btn_close").GetComponent<RectTransform>().DOAnchorPosY(-70, time).OnComplete(() => {
            ViewHome.Open();
            panel.SetActive(false);
        });
    }

    private static int initSeed()
    {
        DateTime dtNow = DateTime.Now;
        // Packs the current time into tenths of a second within the year. Day 1 at 00:00:01.250
        // gives ((1*24*60)*60+1)*10+2 = 864012.
        int next = (((dtNow.DayOfYear * 24 + dtNow.Hour) * 60 + dtNow.Minute) * 60 + dtNow.Second) * 10 +
                   dtNow.Millisecond / 100;
        UnityEngine.Random.InitState(next);
        return next;
    }

    static void OnDrawClick()
    {
        
        if (isDrawing)
        {
            return;
        }
        if (DataProp.LuckDrawHasFree <= 0)
        {
            if (Player.CoinEnough(5000))
            {
                Player.ModifyCoin(-5000);
            }
            else
            {
                return;
            }
        }
  
        // Set before the spin and cleared only in RotateComplete, so Close and further clicks do
        // nothing until the spin ends.
        isDrawing = true;
        if (DataProp.LuckDrawHasFree > 0)
        {
            DataProp.LuckDrawHasFree--;
        }


        initSeed();
        int r = UnityEngine.Random.Range(1, int.MaxValue - 7) % total;
        // r now lies in 1..total. Subtracting weights in order stops on the slot whose range holds
        // r. For example, r = 60 leaves 10 after slot 0 and ends on slot 1.
        r += 1;
        int index = -1;
        while (r > 0)
        {
            index = index + 1;
            r = r - rate[index];
        }
        RotateToIndex(index);
    }

    static void RotateToIndex(int index)
    {
        if (rotate_root == null)
        {
            return;
        }
       
        float odd = 360f / rate.Length;
        float addAngle = UnityEngine.Random.Range(-0.45f, 0.45f);
        // Twelve full turns backward, plus index slots, plus up to 0.45 of a slot either way, so
        // the stop stays inside the slot. Turning forward by index*45 undoes the item's -45*i
        // layout turn. With eight slots, index 2 and jitter 0.2, the angle is -4320 + 2.2*45 =
        // -4221 degrees.
        float angle = 360 * -12 + (addAngle + (index)) * odd;

        // FastBeyond360 keeps the full turns instead of taking the shortest path to the angle.
        rotate_root.DOLocalRotate(new Vector3(0, 0, angle), rotateTime, RotateMode.FastBeyond360).SetEase(Ease.OutSine).OnComplete(() =>
        {
            RotateComplete(index);
        });
    }
    static void RotateComplete(int id)
    {
        isDrawing = false;

        DataProp.GetLuckReward(id);

        InitState();
        ViewAward.Open(DataProp.LuckProps[id], null);
    }




}

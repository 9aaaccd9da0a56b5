/*
 * Shows the seven-day sign-in panel from DataSign.SignList and DataSign.CurDays. SignInit fills
 * day_1 to day_7 with each day's first prop and ticks the days already taken. It decorates only
 * the current day with pulsing, rotation and a particle frame, and strips those effects from any
 * other day that still carries them. Both the close button and the get button call Click, which
 * signs in, redraws the days and shows the award. Closing the award runs Close, which slides out,
 * returns home and opens the free red paper view.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;

/// <summary>
/// 界面：签到.
/// </summary>
public class ViewSign
{
    //界面元素
    private static GameObject panel;

    private static GameObject item;
    private static Transform itemParent;

    public ViewSign()
    {
    }
    /// <summary>
    /// Duration in seconds of the slide-in and slide-out moves.
    /// </summary>
    private static float time = 0.3f; //时间间隔
    //初始化界面
    static void Init()
    {
        panel = ViewRoot.GetPanel("ViewSign");

        //关闭 ，领取按钮
        panel.transform.Find("btn_close").GetComponent<Button>().onClick.AddListener(Click);
        panel.transform.Find("sign_panel/btn_get").GetComponent<Button>().onClick.AddListener(Click);

        //轴心位
        panel.transform.Find("sign_panel/img/light").DOLocalRotate(new Vector3(0, 0, 360), 2, RotateMode.FastBeyond360)
            .SetLoops(-1, LoopType.Restart);
        SignInit();
    }
    /************初始化界面显示************/
    private static void SignInit()
    {

        // Assumes seven SignList entries and reads only the first prop of each.
        for (int i = 0; i < 7; i++)
        {
            SignItem signItem = DataSign.SignList[i];//得到了单项的签到的数据

            Transform t = panel.transform.Find("sign_panel/day_" + (i + 1));//获得 day_i+1 的对象
            t.Find("desc").GetComponent<Text>().text = "第" + (i + 1) + "天";//给day_i+1的子对象赋值
            t.Find("icon").GetComponent<Image>().sprite = GameRes.GetIcon(signItem.props[0].id);
            t.Find("num").GetComponent<Text>().text = string.Empty + signItem.props[0].num;
            // With CurDays 2, day_1 and day_2 are ticked and day_3 (i == 2) is the current day.
            t.Find("check").gameObject.SetActive((i < DataSign.CurDays));

            t.Find("icon_bg").localScale = new Vector3(0.8f, 0.8f, 0.8f);
            t.Find("icon").localScale = new Vector3(1.3f, 1.3f, 1.3f);

            if (i == DataSign.CurDays)//为日期
            {
                //设置不可点击按钮效果
                ImageEffect1 icon = t.Find("icon").gameObject.AddComponent<ImageEffect1>();
                icon._shadowScaleTo = 1.8f;
                icon._scaleTo = 1.4f;
                icon._pulseTime = 1;

                t.Find("icon_bg").DOLocalRotate(new Vector3(0, 0, 360), 3, RotateMode.FastBeyond360)
                        .SetLoops(-1, LoopType.Restart);
                // A Button is added but disabled, so it takes no clicks.
                t.gameObject.AddComponent<Button>().enabled = false;
                ButtonEffect effect = ButtonEffect.Add(t.gameObject);
                // The day 7 cell is 310 wide and the others 148. Each frame is offset by half its
                // size so that it sits centred on the cell.
                if (i == 6)
                {
                    effect.Play(ButtonEffect.EffectType.Square, new Vector2(310, 200), new Vector3(-155, -100, 0), 0.35f, 50);

                }
                else
                {
                    effect.Play(ButtonEffect.EffectType.Square, new Vector2(148, 200), new Vector3(-75, -100, 0), 0.35f, 50);
                }
            }
            else
            {
                // SignInit reruns after every Click, so the previous current day may still carry
                // ImageEffect1; this branch stops and resets its effects.
                if (t.Find("icon").GetComponent<ImageEffect1>() != null)
                {
                    t.Find("icon").GetComponent<ImageEffect1>().StopAnim();
                    t.Find("icon_copy").gameObject.SetActive(false);
                    t.Find("icon").DOKill();
                    t.Find("icon_bg").DOKill();
                    t.Find("icon_bg").rotation = Quaternion.identity;
                    t.Find("icon").localScale = Vector3.one;
                    t.Find("ButtonEffectParticle").gameObject.SetActive(false);
                }


            }
        }
    }


    /***************按钮点击  进行签到**************/
    private static void Click()//open设置关闭界面
    {

        DataSign.Sign();//执行签到
        SignInit();
        // Read after Sign, so CurDays - 1 indexes the last ticked day, the one just taken.
        ViewAward.Open(DataSign.SignList[DataSign.CurDays - 1].props[0], Close);
    }

    public static void Open()
    {
        if (panel == null)
        {
            Init();
        }
        panel.SetActive(true);

        // The sign panel drops from 1280 and the close button rises from -70 to 90 over time.
        panel.transform.Find("sign_panel").GetComponent<RectTransform>().anchoredPosition = new Vector3(0, 1280, 0);
        panel.transform.Find("sign_panel").GetComponent<RectTransform>().DOAnchorPosY(0, time);

        panel.transform.Find("btn_close").GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -70, 0);
        panel.transform.Find("btn_close").GetComponent<RectTransform>().DOAnchorPosY(90, time);
    }

    //panel går tilbage til home skærmen og closer sig selv.
    private static void Close()//Sign界面关闭
    {
        panel.transform.Find("sign_panel").GetComponent<RectTransform>().DOAnchorPosY(1280, time);
        // When the close button's move finishes, home opens, the panel hides and the free red
        // paper view opens.
        panel.transform.Find("btn_close").GetComponent<RectTransform>().DOAnchorPosY(-70, time).OnComplete(()
            =>
        {
            ViewHome.Open();
            panel.SetActive(false);
            ViewRedPaper.OpenFree();
        });
    }
}

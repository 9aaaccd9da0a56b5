/*
 * Runs the loading screen. The first Open finds the panel's children, wires the start button and
 * starts login at once through ClickEnter. The login callback, LoadSuccess, closes this panel and
 * brings up the home view, widgets, main music and default environment. All state is static, so
 * every call shares one panel. Open resets the intro pieces with InitState and replays the
 * staggered tweens in InitAnim, and UpdateBar lets outside code move the progress fill while login
 * runs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ViewLoad
{
    static GameObject panel;
    static GameObject progress_bar;
    static Image progress_bar_value;
    static Transform ch1;
    static Transform ch2;
    static Transform ch3;
    static Transform logo;
    static Transform start;
    static Transform root;
    static Image logo_bg;
    static Sequence seq;
    static bool isFirstTime = true;
    /// <summary>
    /// Runs once, from Open while panel is still null. Open then calls InitState and InitAnim,
    /// which kill these first tweens and start them again.
    /// </summary>
    static void Init()
    {
        panel = ViewRoot.GetPanel("ViewLoad");
        progress_bar = panel.transform.Find("root/progress_bar").gameObject;
        progress_bar_value = progress_bar.transform.Find("value").GetComponent<Image>();

        ch1 = panel.transform.Find("root/ch1");
        ch2 = panel.transform.Find("root/ch2");
        ch3 = panel.transform.Find("root/ch3");
        logo = panel.transform.Find("root/logo");
        logo_bg = logo.GetComponent<Image>();
        start = panel.transform.Find("root/start");
        start.GetComponent<Button>().onClick.AddListener(ClickEnter);
        root = panel.transform.Find("root");
        InitAnim();
        ClickEnter();

    }
    /// <summary>
    /// Swaps the start button for the progress bar, then gives LoadSuccess to LoginController as
    /// the callback to run when it finishes.
    /// </summary>
    private static void ClickEnter()
    {
        start.gameObject.SetActive(false);
        progress_bar.SetActive(true);
        LoginController.Instance.Enter(LoadSuccess);
    }
    private static void LoadSuccess()
    {
        Close();
        ViewHome.Open();
        ViewWidget.Init();
        SoundManage.PlayMain();
        Environment.Instance.ShowDefault();
    }




    public static void Open()
    {
        if (panel == null)
        {
            Init();
        }
        panel.SetActive(true);
        if (isFirstTime)
        {
            isFirstTime = false;

        }
        InitState();
        InitAnim();
        FinalShake();

    }
    static void InitState()
    {
        // Killing running tweens first stops tweens from an earlier Open from fighting these reset
        // values.
        ch1.DOKill();
        ch2.DOKill();
        ch3.DOKill();
        logo.DOKill();
        start.DOKill();
        ch1.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -250);
        ch2.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -300);
        ch3.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -190);
        ch1.localScale = ch2.localScale = ch3.localScale = Vector3.zero;
        logo_bg.color = new Color(1, 1, 1, 0);
        logo.localScale = new Vector3(8, 8, 8);
    }
    /// <summary>
    /// Timing: ch1 moves from 0.1 to 0.4 s, ch2 from 0.25 to 0.5 s and ch3 from 0.38 to 0.58 s. The
    /// logo then fades in and shrinks from scale 8 between 0.58 and 0.68 s, and the root shakes at
    /// 0.68 s.
    /// </summary>
    static void InitAnim()
    {
        ch1.GetComponent<RectTransform>().DOAnchorPos(new Vector2(30, -39), 0.3f).SetDelay(0.1f);
        ch1.DOScale(1.1f, 0.3f).SetDelay(0.1f);

        ch2.GetComponent<RectTransform>().DOAnchorPos(new Vector2(205, -241), 0.25f).SetDelay(0.25f);
        ch2.DOScale(1f, 0.25f).SetDelay(0.25f);

        ch3.GetComponent<RectTransform>().DOAnchorPos(new Vector2(-249, 207), 0.2f).SetDelay(0.38f);
        ch3.DOScale(1f, 0.2f).SetDelay(0.38f);

        logo_bg.DOFade(1, 0.1f).SetDelay(0.58f);
        logo.DOScale(1, 0.1f).SetDelay(0.58f);
        root.DOShakePosition(0.1f, 5f, 50, 80, false, true).SetDelay(0.68f).OnComplete(() =>
        {
            // Snaps root back to the origin so the shake leaves no offset.
            root.GetComponent<RectTransform>().anchoredPosition = Vector3.zero;

        });
    }
    static void FinalShake()
    {
        // The null check stops repeated Opens from stacking extra effect components on the start
        // button.
        if (start.GetComponent<ImageEffect1>() == null)
        {
            var shake = start.gameObject.AddComponent<ImageEffect1>();
            shake._speed = 80;
            shake._scaleTo = 1.1f;
            shake._shadowScaleTo = 1.4f;
            shake._pulseTime = 1.2f;
        }
    }

    public static void Close()
    {
        panel.SetActive(false);
    }
    public static void UpdateBar(float value)
    {
        progress_bar_value.fillAmount = value;
    }


}

/*
 * Runs scripted tutorials and standalone hint overlays over the game UI. CheckViewGuide picks a
 * guide from the target level and CheckShipGuide starts guide 5. StartGuide runs a guide only if
 * it is unfinished, and NextStep then shows each step through the ShowStep coroutine while
 * granting step-specific rewards. A step can highlight a scene button: it reparents the button
 * under btn_root, hooks its click to NextStep, and ReturnButton later puts it back using the saved
 * curBtn, btn_parent, origin_index and origin_pos. LevelGuide, SimpleMsgShow and ArrowHide drive
 * the arrow, hand and message directly, without step state.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ViewGuide {

    static GameObject panel;
    private static Image bgImg;
    private static Button bgBtn;
    private static RectTransform msg;
    static Transform hand;
    static Transform arrow;
    private static Transform curBtn;
    private static Transform btn_parent;
    private static Transform btn_root;
    private static Text text;
    private static GameObject btnNext;
    static Vector3 origin_pos;
    static int origin_index;
    static int curStepIndex;
    static Guide curGuide;
    /// <summary>
    /// When false, CheckViewGuide and CheckShipGuide return at once.
    /// </summary>
    public static bool IsGuideOpen=true;
    static TweenCallback gc;
    public static void CheckViewGuide() {
        if (!IsGuideOpen){
            return;
        }

        // At level 1, guide 0 runs first and guide 1 once guide 0 is finished. Every case goes
        // through StartGuide, which skips guides already finished.
        switch (DataLevelNormal.Instance.TargetLevID)
        {
            case 1:
                if (DataGuide.GetGuideById(0).finish == false)
                {
                    StartGuide(0);
                }
                else
                {
                    StartGuide(1);
                }
                break;
            case 2:
                StartGuide(2);
                break;
            case 3:
                StartGuide(3);
                break;
            case 4:
                StartGuide(4);
                break;          
            default:
                break;
        }
    }

    //飞船系统开启后检测
    public static void CheckShipGuide() {
        if (!IsGuideOpen)
        {
            return;
        }
        if (DataGuide.shipSysIsOpen)
        {
            StartGuide(5);
        }
    }

    #region private

    /// <summary>
    /// SetGuideFinsh is called before the first step is shown. curStepIndex must be reset before
    /// NextStep, which reads the index and then increments it.
    /// </summary>
    static void StartGuide(int guideID) {
        curGuide = DataGuide.GetGuideById(guideID);
        if (curGuide.finish == false) {
            DataGuide.SetGuideFinsh(curGuide);
            Open();
            curStepIndex = 0;
            NextStep();
            Debug.Log("start guide:" + curGuide.guideName);
        }
    }

    private static void NextStep()
    {
        // Once the index passes the last step, the panel closes and the highlighted button is
        // restored.
        if (curStepIndex >= curGuide.steps.Length)
        {
            Close();
            Debug.Log("指引结束");
            return;
        }
        Step step = curGuide.steps[curStepIndex];
        // The coroutine runs on later frames, so the switch below grants rewards immediately,
        // before the step's delay or dialog.
        CoroutineRunner.StartCoroutineRunner(ShowStep(step));
        // Combines guide id and step index, e.g. guide 1 step 3 gives 13 and guide 6 step 4 gives
        // 64. This only stays unique while a guide has fewer than 10 steps.
        int guideCode = (curGuide.id * 10) + curStepIndex;
        Debug.Log("code:" + guideCode + " hasFuc:" + step.hasFuc);
        switch (guideCode)
        {
            case 12:
                ViewHome.SetSkipMap();
                break;
            case 13:
                ViewMap.Init();
                ViewReady.Open(0);
                DataLevel.SetCurrentData(DataLevelNormal.Instance);
                GameAttribute.SetGuideController();
                GameAttribute.SetCurLevelID(0);
                break;
            case 21:
                Prop[] props = new Prop[] { new Prop(0, "金币", 500), new Prop(203, "磁铁", 1), new Prop(300, "血瓶", 1) };
                foreach (Prop prop in props)
                {
                    DataProp.GetAeward(prop);
                }
                ViewAward.Open("新手奖励", props, null);
                break;
            case 30:
                Player.ModifyCoin(10000);
                Player.ModifyDiamond(5);
                break;
            case 40:
                Player.ModifyCoin(1000);
                break;
            case 62:
                Player.ModifyDiamond(5);
                break;
            case 64:
                ViewSpaceShip.initData();
                break;
            default:
                break;
        }
        curStepIndex++;

    }

    private static IEnumerator ShowStep(Step step) {
        // Restores the previously highlighted button and removes its NextStep listener, so only
        // one button advances the guide at a time.
        ReturnButton();
        hand.gameObject.SetActive(false);
        msg.gameObject.SetActive(false);
        btnNext.SetActive(false);

        bgImg.DOFade(step.bgAlpha, 0.3f);
        // The background click is disabled during the delay so the player cannot skip ahead.
        bgBtn.enabled = false;

        yield return new WaitForSecondsRealtime(step.delay);

        if (!string.IsNullOrEmpty(step.dialog)) {
            float dura = 0;
            // The dialog slides in over 0.5 s only when its height changes; otherwise duration is
            // 0 and it jumps straight to dialogPos. Typing starts after that duration.
            if (step.dialogPos.y != msg.anchoredPosition.y) {
                dura = 0.5f;
            }
            msg.gameObject.SetActive(true);
            msg.anchoredPosition = new Vector2(-700, step.dialogPos.y);
            msg.DOAnchorPosX(step.dialogPos.x, dura);

            text.DOKill(true);
            text.text = string.Empty;
            // Speed-based, so 10 is characters per second: a 40-character line types out in 4
            // seconds.
            text.DOText(step.dialog, 10f).SetSpeedBased().SetDelay(dura);

        }

        if (!string.IsNullOrEmpty(step.btnPath)) {
            Transform targetBtn=null;
            // 这里获取改在返回主界面的时候加载按钮
            while (targetBtn == null) {
                targetBtn = ViewRoot.GetTransformByPath(step.btnPath);
                yield return 1;
            }

            curBtn = targetBtn;
            // Saves position, sibling order and parent so ReturnButton can restore them exactly.
            origin_pos = curBtn.localPosition;
            origin_index = curBtn.GetSiblingIndex();
            btn_parent = curBtn.parent;
            // Moving the button under btn_root lifts it out of its own hierarchy. Index 0 puts it
            // before the hand, which btn_root also holds, so the hand draws on top.
            curBtn.SetParent(btn_root);
            curBtn.SetSiblingIndex(0);
            curBtn.localScale = Vector3.one;

            hand.gameObject.SetActive(true);


            // handOffset is divided by 100 into world units: an offset of (50, -30) places the
            // hand 0.5 right and 0.3 below the button.
            Vector3 handPos = curBtn.position + new Vector3(step.handOffset.x / 100, step.handOffset.y / 100);

            hand.DOMove(handPos, 0.5f).OnComplete(delegate {
                hand.DOKill(true);
                hand.localScale = Vector3.one;
                hand.DOScale(new Vector3(1.2f, 1.2f), 0.5f).SetLoops(-1, LoopType.Yoyo).SetUpdate(true);
            });

            // Pressing the highlighted button advances the guide; ReturnButton removes this
            // listener at the next step or on Close.
            curBtn.GetComponentInChildren<Button>().onClick.AddListener(NextStep);

        } else {
            // Without a target button, the next button and the background click (wired to NextStep
            // in Init) advance the guide.
            btnNext.SetActive(true);
            bgBtn.enabled = true;
        }
    }

    private static void ReturnButton() {
        if (curBtn != null) {
            curBtn.GetComponentInChildren<Button>().onClick.RemoveListener(NextStep);
            curBtn.SetParent(btn_parent);
            curBtn.SetSiblingIndex(origin_index);
            curBtn.localPosition = origin_pos;
            curBtn.localScale = Vector3.one;
            curBtn = null;
        }
    }

    /// <summary>
    /// Builds the panel once and hides it. btn_parent starts as btn_root and is overwritten
    /// whenever a step highlights a button.
    /// </summary>
    private static void Init()
    {
        panel = ViewRoot.GetPanel("ViewGuide");
        panel.SetActive(false);

        bgImg = panel.transform.Find("bg").GetComponent<Image>();
        bgBtn = bgImg.GetComponent<Button>();
        bgBtn.onClick.AddListener(NextStep);

        msg = panel.transform.Find("msg").GetComponent<RectTransform>();
        btn_root = panel.transform.Find("btn_root");
        hand = btn_root.Find("hand");

        btnNext = msg.transform.Find("btn_next").gameObject;


        arrow = panel.transform.Find("arrow");
        arrow.gameObject.SetActive(false);
        text = panel.transform.Find("msg/text").GetComponent<Text>();

        btn_parent = panel.transform.Find("btn_root");
    }

    #endregion

    #region interface


    /// <summary>
    /// Keys 1–6 show the bouncing arrow at a given angle, keys 7–9 move the hand to an anchored
    /// position, and any other key does nothing. It does not call Init, so Open or SimpleMsgShow
    /// must have built the panel first.
    /// </summary>
    public static void LevelGuide( int keyIndex, string str = "") {
        switch (keyIndex) {
            case 1:
                ArrowMove(180, new Vector3(-30, 0, 0), new Vector3(-80, 0, 0));
                MsgShow(str);
                break;
            case 2:
                ArrowMove(0, new Vector3(30, 0), new Vector3(80, 0, 0));
                MsgShow(str);
                break;
            case 3:
                ArrowMove(90, new Vector3(), new Vector3(0, 100, 0));
                MsgShow(str);
                break;
            case 4:
                ArrowMove(-90, new Vector3(), new Vector3(0, -100, 0));
                MsgShow(str);
                break;
           
            case 5:
                ArrowMove(180, new Vector3(-30, 0, 0), new Vector3(-80, 0, 0));
                MsgShow(str);
                break;
            case 6:
                ArrowMove(0, new Vector3(30, 0), new Vector3(80, 0, 0));
                MsgShow(str);
                break;

            case 7:
                HandMove(new Vector2(-255f, -180));
                MsgShow(str);
                break;
            case 8:
                HandMove(new Vector2(60, 0));
                MsgShow(str);
                break;
            case 9:
                HandMove(new Vector2(-255f, -290));
                MsgShow(str);
                break;

            default:
                break;
        }
    }

    static void ArrowMove(int angle, Vector3 startPos, Vector3 endPos) {
        arrow.gameObject.SetActive(true);
        arrow.rotation = Quaternion.Euler(new Vector3(0, 0, angle));
        arrow.localPosition = startPos;
        // SetRelative makes endPos an offset: key 1 starts at x -30 and moves to -110. The loop
        // restarts from the start every 0.5 s until ArrowHide kills it.
        arrow.DOLocalMove(endPos, 0.5f).SetRelative().SetLoops(-1);
    }

    private static void MsgShow(string str) {
        // A null or empty string hides the message instead of showing a blank box.
        if (string.IsNullOrEmpty(str)) {
            msg.gameObject.SetActive(false);
        } else {
            msg.gameObject.SetActive(true);
            msg.anchoredPosition = new Vector2(0, -700);
            msg.DOAnchorPosY(-470, 0.35f).SetUpdate(true);

            text.DOKill(true);
            text.text = string.Empty;
            text.DOText(str, 10f).SetSpeedBased().SetDelay(0.35f).SetUpdate(true);
        }
    }

    /// <summary>
    /// Builds the panel if needed and shows a message over a 30%-alpha background. The background
    /// click is disabled, so it does not trigger NextStep.
    /// </summary>
    public static void SimpleMsgShow(string str) {
        if (panel == null) {
            Init();
        }

        panel.SetActive(true);
        arrow.gameObject.SetActive(false);
        hand.gameObject.SetActive(false);

        bgBtn.enabled = false;

        bgImg.DOFade(0.3f, 0.3f);

        msg.gameObject.SetActive(true);
        msg.anchoredPosition = new Vector2(0, -700);
        msg.DOAnchorPosY(-470, 0.35f).SetUpdate(true);

        text.DOKill(true);
        text.text = string.Empty;
        text.DOText(str, 10f).SetSpeedBased().SetDelay(0.35f).SetUpdate(true);
    }

    /// <summary>
    /// Kills the arrow's endless move tween before hiding it.
    /// </summary>
    public static void ArrowHide() {
        arrow.DOKill();
        arrow.gameObject.SetActive(false);
        msg.gameObject.SetActive(false);
        hand.gameObject.SetActive(false);
    }

    private static void HandMove(Vector2 pos) {
        hand.gameObject.SetActive(true);
        // After reaching the anchored position, the hand pulses between 1 and 1.2 scale on
        // unscaled time.
        hand.GetComponent<RectTransform>().DOAnchorPos(pos, 0.5f).SetUpdate(true).OnComplete(delegate {
            hand.DOKill(true);
            hand.localScale = Vector3.one;
            hand.DOScale(new Vector3(1.2f, 1.2f), 0.3f).SetUpdate(true).SetLoops(-1, LoopType.Yoyo);
        });
        
    }

    public static void Open()
    {
        if (panel == null) {
            Init();
        }
        panel.SetActive(true);
    }

    /// <summary>
    /// 注意调用时需要确保时间缩放为1
    /// </summary>
    public static void Close()
    {
        panel.SetActive(false);
        hand.gameObject.SetActive(false);
        msg.gameObject.SetActive(false);
        // Clears the background to fully transparent, so the next step fades in from transparent.
        bgImg.color = new Color(0, 0, 0, 0);
        arrow.gameObject.SetActive(false);
        ReturnButton();
    }

    public static Vector3 HandPos() {
        // Converts the hand's world position to screen pixels through the main camera.
        return Camera.main.WorldToScreenPoint(hand.position);
    }

    #endregion
}

/*
 * Runs the settings panel: on/off rows for music, sound effects and vibration, an about dialog, a
 * gift-code dialog and, on some builds, a more-games button. Init runs once, on the first Open,
 * reading the stored sound settings into static flags and wiring every button. After that, only
 * the toggle handlers change the flags, and each one also writes the new value to SoundManage.
 * Open slides the panel down from above and hides both dialogs; Close slides it back up and
 * returns to the home screen when the tween ends.
 */
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;

public class ViewSetting
{

    static GameObject panel;

    /// <summary>
    /// These flags are read from SoundManage only at Init, so the checkmarks follow this copy
    /// rather than a fresh read.
    /// </summary>
    static bool b_Music;
    static bool b_SoundEffect;
    static bool b_Vibrate;

    /// <summary>
    /// Duration in seconds of both the slide-in and slide-out tweens.
    /// </summary>
    static float time = 0.3f;

    static GameObject code_panel;
    static GameObject about_panel;
    static InputField input;
    static Button btn_moreGame;


    static void Init()
    {
        panel = ViewRoot.GetPanel("ViewSetting");


        b_Music = SoundManage.isBGMEnable();
        b_SoundEffect = SoundManage.isSoundEnable();
        b_Vibrate = SoundManage.isVibrateEnable();

        about_panel = panel.transform.Find("setting_panel/about_panel").gameObject;

        // Both the off and on buttons of a row call the same toggle. check_1 is shown only while
        // the setting is on, so it acts as the checkmark.
        Button btn_1_0 = panel.transform.Find("setting_panel/setting_music/check_0").GetComponent<Button>();
        Button btn_1_1 = panel.transform.Find("setting_panel/setting_music/check_1").GetComponent<Button>();
        btn_1_0.onClick.AddListener(Click_Music);
        btn_1_1.onClick.AddListener(Click_Music);
        panel.transform.Find("setting_panel/setting_music/check_1").gameObject.SetActive(b_Music);

        Button btn_2_0 = panel.transform.Find("setting_panel/setting_soundeffect/check_0").GetComponent<Button>();
        Button btn_2_1 = panel.transform.Find("setting_panel/setting_soundeffect/check_1").GetComponent<Button>();
        btn_2_0.onClick.AddListener(Click_SoundEffect);
        btn_2_1.onClick.AddListener(Click_SoundEffect);
        panel.transform.Find("setting_panel/setting_soundeffect/check_1").gameObject.SetActive(b_SoundEffect);

        Button btn_3_0 = panel.transform.Find("setting_panel/setting_vibrate/check_0").GetComponent<Button>();
        Button btn_3_1 = panel.transform.Find("setting_panel/setting_vibrate/check_1").GetComponent<Button>();
        btn_3_0.onClick.AddListener(Click_Vibrate);
        btn_3_1.onClick.AddListener(Click_Vibrate);
        panel.transform.Find("setting_panel/setting_vibrate/check_1").gameObject.SetActive(b_Vibrate);


        Button btn_close = panel.transform.Find("btn_close").GetComponent<Button>();
        btn_close.onClick.AddListener(Close);

        Button btn_about = panel.transform.Find("setting_panel/about").GetComponent<Button>();
        btn_about.onClick.AddListener(About);


        panel.transform.Find("setting_panel/about_panel/btn_confirm").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            panel.transform.Find("setting_panel/about_panel").gameObject.SetActive(false);
        });

        code_panel = panel.transform.Find("setting_panel/code_panel").gameObject;

        input = code_panel.transform.Find("input_area").GetComponent<InputField>();


        Button btn_code = panel.transform.Find("setting_panel/btn_code").GetComponent<Button>();
        Button btn_code_close = code_panel.transform.Find("btn_close").GetComponent<Button>();
        Button btn_code_confirm = code_panel.transform.Find("btn_confirm").GetComponent<Button>();
        btn_code.onClick.AddListener(ClickCode);
        btn_code_close.onClick.AddListener(CloseCodePanel);
        btn_code_confirm.onClick.AddListener(ClickBtnConfirm);

        btn_moreGame = panel.transform.Find("setting_panel/btn_moreGame").GetComponent<Button>();
        // The more-games button gets its listener and is shown only when ISEgame returns true.
        if (AndroidInterface.Instance.ISEgame())
        {
            btn_moreGame.onClick.AddListener(ClickMoreGame);

            btn_moreGame.gameObject.SetActive(true);
        }
        else
        {
            btn_moreGame.gameObject.SetActive(false);
        }
    }

    static void ClickMoreGame()
    {
        AndroidInterface.Instance.MoreGame();
    }

    static void ClickCode()
    {
        code_panel.SetActive(true);

        // The input is cleared each time the dialog opens, so an earlier code is not shown again.
        input.text = string.Empty;
    }

    static void CloseCodePanel()
    {
        code_panel.SetActive(false);
    }

    /// <summary>
    /// Empty input shows a prompt message. Otherwise the raw text goes to DataProp.ReceiveCodeGift
    /// and the dialog stays open.
    /// </summary>
    static void ClickBtnConfirm()
    {
        string tempStr = input.text;
        if (string.IsNullOrEmpty(tempStr))
        {
            ViewMsg.Open("请输入兑换码", "提示");
        }
        else
        {
            DataProp.ReceiveCodeGift(tempStr);
        }

    }

    static void About()
    {
        panel.transform.Find("setting_panel/about_panel").gameObject.SetActive(true);
        var temp = panel.transform.Find("setting_panel/about_panel/msg").GetComponent<Text>();

        // The about text is replaced only when a non-empty message is available; otherwise the
        // dialog keeps its built-in text.
        if (!string.IsNullOrEmpty(AndroidInterface.Instance.aboutMsg))
        {
            temp.text = AndroidInterface.Instance.aboutMsg;
        }



    }

    //音乐
    static void Click_Music()
    {
        b_Music = !b_Music;
        panel.transform.Find("setting_panel/setting_music/check_1").gameObject.SetActive(b_Music);


        // The flag means enabled while SetBGMMute takes a mute value, hence the inversion; sound
        // effects work the same way.
        SoundManage.SetBGMMute(!b_Music);
    }

    //音效
    static void Click_SoundEffect()
    {
        b_SoundEffect = !b_SoundEffect;
        panel.transform.Find("setting_panel/setting_soundeffect/check_1").gameObject.SetActive(b_SoundEffect);

        SoundManage.SetSoundMute(!b_SoundEffect);
    }


    //震动
    static void Click_Vibrate()
    {
        b_Vibrate = !b_Vibrate;
        panel.transform.Find("setting_panel/setting_vibrate/check_1").gameObject.SetActive(b_Vibrate);

        SoundManage.SetVibrate(b_Vibrate);

        // A 500 ms vibration plays only when vibration is switched on.
        if (b_Vibrate)
        {
            AndroidInterface.Instance.Vibrate(500);
        }

    }




    public static void Open()
    {
        if (!panel)
            Init();

        panel.SetActive(true);

        // The settings panel starts 1280 units above its rest position and the close button 70
        // units below, then both slide in over time seconds; the button ends at y = 90.
        panel.transform.Find("setting_panel").GetComponent<RectTransform>().anchoredPosition = (Vector3.up * 1280);
        panel.transform.Find("setting_panel").GetComponent<RectTransform>().DOAnchorPosY(0, time);

        panel.transform.Find("btn_close").GetComponent<RectTransform>().anchoredPosition = Vector3.down * 70;
        panel.transform.Find("btn_close").GetComponent<RectTransform>().DOAnchorPosY(90, time);

        // Both dialogs are hidden on every open, so a dialog left open at Close does not reappear.
        code_panel.SetActive(false);
        about_panel.SetActive(false);
    }



    /// <summary>
    /// Open must have run first, since only Init sets panel. The home screen opens and the panel is
    /// deactivated only in the completion callback of the close button's tween, after both slides
    /// finish.
    /// </summary>
    public static void Close()
    {
        panel.transform.Find("setting_panel").GetComponent<RectTransform>().DOAnchorPosY(1280, time);
        panel.transform.Find("btn_close").GetComponent<RectTransform>().DOAnchorPosY(-70, time).OnComplete(delegate ()
        {

            ViewHome.Open();
            panel.SetActive(false);
        });



    }
}

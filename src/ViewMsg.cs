/*
 * Shows a modal message box with a title, text and a confirm button, pausing the game while it is
 * open. Both Open overloads clear the confirm button's listeners first, so callbacks from earlier
 * calls never stay attached.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.Events;

public class ViewMsg
{
    static GameObject panel;
    static GameObject content;
    static Button btn_confirm;
    static Text msg;
    static Text tit;
    static void Init()
    {
        panel = ViewRoot.GetPanel("ViewMsg");
        content = panel.transform.Find("content").gameObject;
        btn_confirm = content.transform.Find("btn_confirm").GetComponent<Button>();
        Button btnClose = content.transform.Find("btn_close").GetComponent<Button>();
        msg = content.transform.Find("msg").GetComponent<Text>();
        tit = content.transform.Find("title/value").GetComponent<Text>();
        btnClose.onClick.AddListener(Close);
    }
    public static void Open(string str, UnityEngine.Events.UnityAction func, string title = "提示")
    {
        Show();
        btn_confirm.onClick.RemoveAllListeners();
        btn_confirm.onClick.AddListener(Close);
        // Close is added first, so time is restored and the panel hidden before func runs.
        btn_confirm.onClick.AddListener(func);
        msg.text = str;
        tit.text = title;
    }
    public static void Open(string str, string title = "提示")
    {
        Show();
        btn_confirm.onClick.RemoveAllListeners();
        btn_confirm.onClick.AddListener(Close);
        msg.text = str;
        tit.text = title;
    }
    private static void Show()
    {
        if (panel == null)
            Init();

        panel.SetActive(true);
        // Pauses game time; the pop-in tween below uses SetUpdate(true) so it still plays while
        // timeScale is 0.
        Time.timeScale = 0;
        content.transform.localScale = Vector3.one;
        // From() animates from zero scale up to the full scale just set, replaying on every Show.
        content.transform.DOScale(Vector3.zero, 0.2f).From().SetUpdate(true).Restart();
    }

    private static void Close()
    {
        // Sets normal speed regardless of the time scale before Show paused it.
        Time.timeScale = 1;
        panel.SetActive(false);
    }

}

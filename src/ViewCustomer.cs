/*
 * Shows a simple notice panel that pops in from zero scale with an overshooting ease and hides
 * when its confirm button is pressed; Open builds and wires the panel on first use.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class ViewCustomer
{

    private static GameObject panel;

    private static Transform content;

    private static void Init()
    {
        panel = ViewRoot.GetPanel("ViewCustomer");

        content = panel.transform.Find("content");

        var btn = content.Find("btn_confirm").GetComponent<Button>();
        btn.onClick.AddListener(Close);
    }

    public static void Open()
    {
        if (panel == null)
        {
            Init();
        }
        panel.SetActive(true);

        content.localScale = Vector3.zero;

        content.DOScale(Vector3.one, 0.3f).SetEase(Ease.OutBack);
    }

    private static void Close()
    {
        panel.SetActive(false);
    }
}

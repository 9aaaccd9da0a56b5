/*
 * Shows a reward popup with up to six prop icons, sometimes with a character, that closes through
 * a single collect button. Each Open variant goes through Show, which runs Init on first use, pops
 * the content in and sets the title. Show also hides all icons and restarts the spinning
 * background. The variant then activates and places the icons it needs and rebuilds the button's
 * listeners. Close hides everything, stops the spin and sets Time.timeScale to 1.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ViewAward
{

    private static GameObject panel;

    private static GameObject content;

    private static Image[] icons = new Image[6];

    /// <summary>
    /// The row is the icon count minus one and the column is the icon slot. One icon sits centred,
    /// and two or three form a row spaced 100 apart. Four make a 2x2 grid at y ±62, five put two
    /// over three, and six form a 3x2 grid.
    /// </summary>
    private static Vector3[,] POS = new Vector3[6, 6] { 
        { Vector3.zero, Vector3.zero, Vector3.zero, Vector3.zero, Vector3.zero, Vector3.zero }, 
        { new Vector3(-50, 0, 0), new Vector3(50, 0, 0), Vector3.zero, Vector3.zero, Vector3.zero, Vector3.zero }
        , { new Vector3(-100, 0, 0), new Vector3(0, 0, 0), new Vector3(100, 0, 0), Vector3.zero, Vector3.zero, Vector3.zero }
        , { new Vector3(-50, 64 - 2, 0), new Vector3(50, 64 - 2, 0), new Vector3(-50, -64 + 2, 0), new Vector3(50, -64 + 2, 0), Vector3.zero, Vector3.zero }
        , {
            new Vector3(-50, 64 - 2, 0), new Vector3(50, 64 - 2, 0),
            new Vector3(-100, -64+2, 0), new Vector3(0, -64 + 2, 0), new Vector3(100, -64 + 2, 0),Vector3.zero },

        { new Vector3(-100, 64 - 2, 0), new Vector3(0, 64 - 2, 0),  new Vector3(100, 64 - 2, 0),
          new Vector3(-100, -64+2, 0), new Vector3(0, -64+2, 0), new Vector3(100, -64 + 2, 0) }

    };

    private static Transform bg_rotate;

    private static GameObject character;

    private static Button btn_get;

    private static void Init()
    {
        panel = ViewRoot.GetPanel("ViewAward");
        content = panel.transform.Find("content").gameObject;
        character = content.transform.Find("character").gameObject;
        for (int i = 0; i < icons.Length; i++)
        {
            // Icons are found by the child names "prop/0" to "prop/5", so the prefab needs those
            // six children.
            icons[i] = content.transform.Find("prop/" + i).GetComponent<Image>();
        }
        btn_get = content.transform.Find("btn_get").GetComponent<Button>();
        bg_rotate = content.transform.Find("bg/bg_rotate");
    }

    public static void Open(string title, int coinValue, UnityEngine.Events.UnityAction func)
    {

        Show(title);

        icons[0].gameObject.SetActive(true);
        icons[0].sprite = GameRes.GetIcon(0);
        icons[0].transform.localPosition = Vector3.zero;
        icons[0].transform.Find("value").GetComponent<Text>().text = coinValue.ToString();

        // Listeners are cleared first so a reopened popup keeps no callbacks from an earlier open;
        // Close is added before func, so it runs first.
        btn_get.onClick.RemoveAllListeners();
        btn_get.onClick.AddListener(Close);
        btn_get.onClick.AddListener(func);
    }

    public static void Open(Prop prop, UnityEngine.Events.UnityAction func = null)
    {

        Show("获得");

        icons[0].gameObject.SetActive(true);
        icons[0].sprite = GameRes.GetIcon(prop.id);
        icons[0].GetComponent<RectTransform>().anchoredPosition = POS[0, 0];
        icons[0].transform.Find("value").GetComponent<Text>().text = "X" + prop.num;

        btn_get.onClick.RemoveAllListeners();

        btn_get.onClick.AddListener(Close);

        if (func != null)
        {
            btn_get.onClick.AddListener(func);
        }
    }

    public static void Open(string title, Prop[] props, UnityEngine.Events.UnityAction func = null)
    {

        Show(title);

        int len = props.Length;
        for (int i = 0; i < len; i++)
        {
            icons[i].gameObject.SetActive(true);
            icons[i].sprite = GameRes.GetIcon(props[i].id);
            icons[i].transform.Find("value").GetComponent<Text>().text = "X" + props[i].num;
            // For example, three props use row 2, which places the icons at x -100, 0 and 100.
            icons[i].GetComponent<RectTransform>().anchoredPosition = POS[len - 1, i];
        }

        btn_get.onClick.RemoveAllListeners();

        btn_get.onClick.AddListener(Close);

        if (func != null)
        {
            btn_get.onClick.AddListener(func);
        }
    }

    public static void OpenRole(string pID, Prop[] props)
    {
        Show("获得角色");
        character.SetActive(true);
        // Hides every character variant before showing the one named by pID.
        foreach (Transform t in character.transform)
        {
            t.gameObject.SetActive(false);
        }
        character.transform.Find(pID).gameObject.SetActive(true);

        int len = props.Length;
        for (int i = 0; i < len; i++)
        {
            icons[i].gameObject.SetActive(true);
            icons[i].sprite = GameRes.GetIcon(props[i].id);
            icons[i].transform.Find("value").GetComponent<Text>().text = "X" + props[i].num;
            icons[i].GetComponent<RectTransform>().anchoredPosition = POS[len - 1, i];
        }

        btn_get.onClick.RemoveAllListeners();
        btn_get.onClick.AddListener(Close);
    }

    private static void Show(string title)
    {
        if (panel == null)
        {
            Init();
        }

        panel.SetActive(true);

        content.SetActive(true);
        content.transform.localScale = Vector3.zero;
        // SetUpdate(true) runs the tween on unscaled time, so it still plays when Time.timeScale
        // is zero.
        content.transform.DOScale(1, 0.2f).SetUpdate(true);

        content.transform.Find("title/value").GetComponent<Text>().text = title;

        for (int i = 0; i < icons.Length; i++)
        {
            icons[i].gameObject.SetActive(false);
        }

        // Killing the old spin first keeps repeated opens from stacking rotations. The new spin
        // turns 360 degrees every 2 seconds at a linear pace and loops forever with incremental
        // loops.
        bg_rotate.DOKill();
        bg_rotate.localRotation = Quaternion.identity;
        bg_rotate.DOLocalRotate(new Vector3(0, 0, 360), 2, RotateMode.FastBeyond360).SetEase(Ease.Linear).SetLoops(-1, LoopType.Incremental).SetUpdate(true);

    }

    private static void Close()
    {
        panel.SetActive(false);
        character.SetActive(false);
        bg_rotate.DOKill();
        Time.timeScale = 1;
    }

}

/*
 * Builds and shows a scrolling achievement list from DataTask.AchvDic and lets the player claim
 * rewards for finished entries. Open calls Init on first use, which caches the panel, wires the
 * close button and hides the template row. Open then has initData fill the rows and runs a
 * slide-in tween. The first initData clones one row per achievement, and later calls reuse the
 * same children in place, switched by the static firstTime flag. Click reads the achievement id
 * back out of the pressed button's name, so rows and buttons must keep the "item_<id>" naming.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ViewAchv
{

    private static GameObject panel;

    /// <summary>
    /// Stays true until the first initData finishes, and decides whether rows are cloned or reused.
    /// </summary>
    private static bool firstTime = true;

    private static GameObject item;

    private static float time = 0.3f;


    private static Transform itemParent;

    private static Transform btn_close;

    public static void Init()
    {
        panel = ViewRoot.GetPanel("ViewAchv");

        btn_close = panel.transform.Find("btn_close");
        btn_close.GetComponent<Button>().onClick.AddListener(() =>
        {
            Close();
        });


        item = panel.transform.Find("achv_panel/scroll/viewPort/content/item").gameObject;
        itemParent = item.transform.parent;
        // The template stays hidden and serves only as the source for clones; initData activates
        // each visible row itself.
        item.SetActive(false);

    }

    /// <summary>
    /// Returns at the first achievement waiting to be claimed, so one such entry is enough for
    /// true; an empty dictionary gives false.
    /// </summary>
    public static bool CheckNew()
    {
        foreach (var item in DataTask.AchvDic)
        {
            if (item.Value.curStatus == Task.TaskStatus.WAITRECEIVE)
            {
                return true;
            }
        }

        return false;
    }

    private static void initData()
    {

        GameObject go;
        var parent = panel.transform.Find("achv_panel/scroll/viewPort/content");
        // Index of the next pooled row to reuse; starting at 1 means child 0 of content is never
        // reused.
        int count = 1;
        Task achv;
        // Three passes over the dictionary group rows by the status enum's integer value 0, 1,
        // then 2, so a row position can hold a different achievement on each open as statuses
        // change.
        for (int status = 0; status < 3; status++)
        {
            foreach (var pair in DataTask.AchvDic)
            {
                achv = pair.Value;
                if ((int)achv.curStatus != status)
                {
                    continue;
                }
                if (firstTime)
                {
                    go = GameObject.Instantiate(item);
                    go.transform.SetParent(itemParent);
                    go.transform.localScale = new Vector3(1, 1, 1);
                    go.transform.localRotation = Quaternion.identity;
                    go.transform.localPosition = Vector3.zero;
                    go.name = "item_" + achv.id;
                    go.transform.Find("btn_get").name = go.name;
                }
                else
                {
                    go = parent.GetChild(count).gameObject;
                }


                // Incremented before the button lookup, so a skipped row still advances the reuse
                // index.
                count++;
                // The button is found by the row's current name: on creation it was renamed to
                // match, and each pass renames both together, which keeps this lookup valid.
                var btn = go.transform.Find(go.name);
                if (btn == null)
                    continue;

                btn.name = "item_" + achv.id;
                go.name = "item_" + achv.id;

                btn.gameObject.name = go.name;

                go.transform.Find("progress_bg/value").GetComponent<Text>().text = achv.curProgress + "/" + achv.neededCount;
                // Fill is the progress ratio; for example 3 of 10 gives 0.3.
                go.transform.Find("progress_bg/progress").GetComponent<Image>().fillAmount = (float)achv.curProgress / (float)achv.neededCount;
                go.transform.Find("desc").GetComponent<Text>().text = achv.des;
                btn.Find("reward_value").GetComponent<Text>().text = achv.reward.ToString();
                // Cleared on every pass so reused buttons don't pile up Click handlers; only rows
                // waiting for a claim get one back below.
                btn.GetComponent<Button>().onClick.RemoveAllListeners();

                btn.gameObject.name = go.name;

                switch (achv.curStatus)
                {
                    case Task.TaskStatus.WAITRECEIVE:
                        btn.GetComponent<Button>().enabled = true;
                        btn.GetComponent<Button>().onClick.AddListener(Click);
                        go.transform.Find("icon_gray").gameObject.SetActive(false);
                        go.transform.Find("finished").gameObject.SetActive(false);
                        btn.Find("can").gameObject.SetActive(true);
                        break;
                    case Task.TaskStatus.UNFINISH:
                        btn.GetComponent<Button>().enabled = false;
                        go.transform.Find("icon_gray").gameObject.SetActive(true);
                        go.transform.Find("finished").gameObject.SetActive(false);
                        btn.Find("can").gameObject.SetActive(false);
                        break;
                    case Task.TaskStatus.COMPLETED:
                        btn.GetComponent<Button>().enabled = false;
                        go.transform.Find("icon_gray").gameObject.SetActive(false);
                        go.transform.Find("finished").gameObject.SetActive(true);
                        btn.Find("can").gameObject.SetActive(false);
                        break;
                    default:
                        break;
                }
                go.SetActive(true);
            }

        }

        firstTime = false;
    }

    private static void Click()
    {
        var go = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.GetComponent<Button>();
        // Skips the five-character "item_" prefix, so "item_12" gives id 12.
        int id = int.Parse(go.name.Substring(5));
        var dic = DataTask.AchvDic;
        // Stops a second claim if the button is pressed again before the list is rebuilt.
        if (dic[id].curStatus != Task.TaskStatus.WAITRECEIVE)
            return;

        DataTask.ReceiveAchvReward(id);
        ViewWidget.ShowSuccessTip(1, 100);

        // Switches the row to the completed look in place instead of rebuilding the list.
        var parent = itemParent.Find("item_" + id);
        parent.Find("icon_gray").gameObject.SetActive(false);
        parent.Find("finished").gameObject.SetActive(true);
        go.enabled = false;
        go.transform.Find("can").gameObject.SetActive(false);
    }

    public static void Open()
    {
        if (panel == null)
        {
            Init();
        }

        initData();

        // Scrolls the content back to the top on each open.
        panel.transform.Find("achv_panel/scroll/viewPort/content").GetComponent<RectTransform>().anchoredPosition = Vector2.zero;

        panel.SetActive(true);
        // The panel starts 1280 units up and slides to 0, while the close button rises from -70 to
        // 90, both over time seconds.
        panel.transform.Find("achv_panel").GetComponent<RectTransform>().anchoredPosition = new Vector3(0, 1280, 0);
        panel.transform.Find("achv_panel").GetComponent<RectTransform>().DOAnchorPosY(0, time, false);

        panel.transform.Find("btn_close").GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -70, 0);
        panel.transform.Find("btn_close").GetComponent<RectTransform>().DOAnchorPosY(90, time, false);
    }

    /// <summary>
    /// With isImmediate the panel hides at once without returning home; otherwise the tweens
    /// reverse, and when the close button's tween completes the home view opens and the panel
    /// hides.
    /// </summary>
    public static void Close(bool isImmediate = false)
    {
        if (isImmediate)
        {
            panel.SetActive(false);
            return;
        }
        panel.transform.Find("achv_panel").GetComponent<RectTransform>().DOAnchorPosY(1280, time, false);
        btn_close.GetComponent<RectTransform>().DOAnchorPosY(-70, time, false).OnComplete(() =>
        {
            ViewHome.Open();
            panel.SetActive(false);
        });
    }
}

/*
 * Shows an event popup with three tabs of tasks, built once on first Open. curType picks the tab,
 * and ShowType fills three reusable item slots with the DataMayDay tasks of that type and sets
 * each claim button from the task status. Click reads the task id back from the button name,
 * receives the reward and redraws the tab. Close slides the popup out and opens the home view when
 * the slide ends.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
public class ViewMayDay
{
    static GameObject panel;
    static RectTransform content;
    static RectTransform btn_close;
    static Text timeLabel;
    static Text contentLabel;
    /// <summary>
    /// Three reusable slots that ShowType fills again on every tab change.
    /// </summary>
    private static Transform[] itemList = new Transform[3];
    private static RectTransform select;

    /// <summary>
    /// Indexes contentStr and valueStr and is compared with each task's type; it keeps its value
    /// between opens.
    /// </summary>
    private static byte curType = 0;

    private static string[] contentStr = new string[] { "活动期间完成关卡模式和幸运抽奖等玩法，可以得到勇者徽章等好礼"
        , "桃花、田野、油菜花，放纵你的双腿来一场说跑就跑的旅行；活动期间内累计奔跑可获得精美钻石礼包"
        , "畅买大酬宾，你消费，我买单。活动期间内消耗指定钻石可以获得金币大礼包" };

    private static string[] valueStr = new string[] { "获得徽章", "奔跑米数", "消费钻石" };

    static void Init()
    {
        panel = ViewRoot.GetPanel("ViewMayDay");

        content = panel.transform.Find("content").GetComponent<RectTransform>();
        btn_close = panel.transform.Find("btn_close").GetComponent<RectTransform>();
        btn_close.GetComponent<Button>().onClick.AddListener(Close);

        timeLabel = content.Find("des/time").GetComponent<Text>();
        contentLabel = content.Find("des/content").GetComponent<Text>();

        for (int i = 0; i < itemList.Length; i++)
        {
            itemList[i] = content.Find("list/item_"+i);
        }

        content.Find("class/class_1").GetComponent<Button>().onClick.AddListener(SelectType_A);
        content.Find("class/class_2").GetComponent<Button>().onClick.AddListener(SelectType_B);
        content.Find("class/class_3").GetComponent<Button>().onClick.AddListener(SelectType_C);

        select = content.Find("class/select").GetComponent<RectTransform>();

        

    }

    public static void Open()
    {
        if (panel == null)
            Init();

        panel.SetActive(true);

        // The content slides down from 1280 to 0 while the close button rises from -70 to 90, both
        // over 0.3 seconds.
        content.anchoredPosition = new Vector3(0, 1280f);
        content.DOAnchorPosY(0, 0.3f);

        btn_close.anchoredPosition = new Vector3(0, -70f);
        btn_close.DOAnchorPosY(90f, 0.3f);

        ShowType();

    }

    static void SelectType_A()
    {
        curType = 0;
        // The select highlight sits at x -215, -15 and 185, one step of 200 per tab.
        select.anchoredPosition = new Vector3(-215, 0f);
        ShowType();
    }

    static void SelectType_B()
    {
        curType = 1;
        select.anchoredPosition = new Vector3(-15, 0f);
        ShowType();
    }

    static void SelectType_C()
    {
        curType = 2;
        select.anchoredPosition = new Vector3(185, 0f);
        ShowType();
    }

    static void ShowType()
    {
        contentLabel.text = contentStr[curType];

        // i counts matching tasks in dictionary order and picks the slot, so each type must have
        // at most three tasks.
        int i = 0;
        foreach (KeyValuePair<int, Task> item in DataMayDay.MayDayDic)
        {
            Task task = item.Value;
            if (task.type == curType)
            {
                Transform target = itemList[i];
                Button btn = target.GetComponentInChildren<Button>();
                // Both objects are named "item_" plus the task id so Click can read the id back.
                btn.name = "item_" + task.id;
                target.name = "item_" + task.id;

                string[] reward = task.packReward;

                // Each reward is "type-count" and packReward needs at least two; "5-200" shows
                // icon type 5 with "x200".
                int type_0 = int.Parse(reward[0].Split('-')[0]);
                int num_0 = int.Parse(reward[0].Split('-')[1]);

                int type_1 = int.Parse(reward[1].Split('-')[0]);
                int num_1 = int.Parse(reward[1].Split('-')[1]);

                target.transform.Find("value").GetComponent<Text>().text = valueStr[curType] + ":" + task.curProgress + "/" + task.neededCount;

                target.transform.Find("icon_0").GetComponent<Image>().sprite = GameRes.GetIcon(type_0);
                target.transform.Find("icon_1").GetComponent<Image>().sprite = GameRes.GetIcon(type_1);

                target.transform.Find("num_0").GetComponent<Text>().text = "x" + num_0;
                target.transform.Find("num_1").GetComponent<Text>().text = "x" + num_1;

                if(curType == 0)
                {
                    target.transform.Find("badge").gameObject.SetActive(true);
                }
                else
                {
                    target.transform.Find("badge").gameObject.SetActive(false);
                }

                // Clearing first keeps repeated calls from stacking Click on the same button.
                btn.GetComponent<Button>().onClick.RemoveAllListeners();

                // Only WAITRECEIVE leaves the button enabled with Click attached; tab 0 labels it
                // differently from the other tabs.
                switch (task.curStatus)
                {
                    case Task.TaskStatus.WAITRECEIVE:
                        btn.enabled = true;
                        btn.onClick.AddListener(Click);
                        if (curType == 0)
                        {
                            btn.transform.Find("label").GetComponent<Text>().text = "兑换";
                        }
                        else
                        {
                            btn.transform.Find("label").GetComponent<Text>().text = "领取";
                        }
                        
                        btn.transform.Find("can").gameObject.SetActive(true);
                        break;
                    case Task.TaskStatus.UNFINISH:
                        btn.enabled = false;
                        btn.transform.Find("label").GetComponent<Text>().text = "进行中";
                        btn.transform.Find("can").gameObject.SetActive(true);
                        break;
                    case Task.TaskStatus.COMPLETED:
                        btn.enabled = false;
                        btn.transform.Find("label").GetComponent<Text>().text = "已完成";
                        btn.transform.Find("can").gameObject.SetActive(false);
                        break;
                }

                i++;
            }
        }
    }

    /// <summary>
    /// Claims the reward of the pressed task button, whose name ShowType set.
    /// </summary>
    static void Click()
    {
        Button btn = EventSystem.current.currentSelectedGameObject.GetComponent<Button>();

        // Skips the five characters of "item_", so "item_12" gives task id 12.
        int id = int.Parse(btn.name.Substring(5));

        DataMayDay.ReceiveAchvReward(id);

        btn.enabled = false;
        btn.transform.Find("can").gameObject.SetActive(false);
        btn.transform.Find("label").GetComponent<Text>().text = "已完成";
        // Redraws the tab from DataMayDay, so the labels set just above are replaced by the data's
        // own status.
        ShowType();
    }

    /// <summary>
    /// The panel is hidden and the home view opened only in the completion callback, after the
    /// close button's slide ends.
    /// </summary>
    static void Close()
    {
        content.DOAnchorPosY(1280f, 0.3f);
        btn_close.DOAnchorPosY(-70f, 0.3f).OnComplete(()=> {
            ViewHome.Open();
            panel.SetActive(false);
        });
        
    }
}

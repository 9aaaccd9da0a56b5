/*
 * Runs a daily-task popup: Open builds the panel through Init the first time, slides it into view
 * and fills it from DataTask.DailyTaskDic, and Close slides it away and then returns to the home
 * view. Task ids 0 to 7 map to the rows item_0 to item_7, and higher ids map to the reward boxes
 * box_1 to box_3. Rows and boxes share one click handler, which reads the task id from the clicked
 * object's name, claims the reward of an ACCEPTED task and redraws the panel. All state is static,
 * so there is one panel per process.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using System.Collections.Generic;
using DG.Tweening;

public class ViewDailyTask{

    /// <summary>
    /// Stays null until Init runs; Open checks it so the listeners are wired only once.
    /// </summary>
    static GameObject panel;
    static TweenCallback fw;

    /// <summary>
    /// Duration in seconds of every slide tween in Open and Close.
    /// </summary>
    static float time = 0.3f;

    public ViewDailyTask() {

    }

    public static void Init() {
        panel = ViewRoot.GetPanel("ViewDailyTask");

        panel.transform.Find("btn_close").GetComponent<Button>().onClick.AddListener(Close);

        Transform po;
        // Missing rows are skipped; each row found gets a Button with no visual transition, and
        // Click later identifies it by its name.
        for (int i = 0; i < 8; i++) {
            po = panel.transform.Find("dm_panel/content/item_" + i.ToString());
            if (po != null) {
                po.gameObject.AddComponent<Button>().onClick.AddListener(Click);
                po.GetComponent<Button>().transition=Selectable.Transition.None;
                po.gameObject.AddComponent<ButtonTrigger>();
            }
        }

        // Boxes are numbered from 1, so box_n stands for task id n + 7, the same mapping initData
        // and Click use.
        for (int i = 1; i <= 3; i++) {
            po = panel.transform.Find("dm_panel/boxes/box_" + i.ToString());
            if (po != null) {
                po.gameObject.AddComponent<Button>().onClick.AddListener(Click);
                po.GetComponent<Button>().transition=Selectable.Transition.None;
                po.gameObject.AddComponent<ButtonTrigger>();
            }
        }
    }

    /// <summary>
    /// True when any daily task is ACCEPTED, which is the status Click treats as having a reward to
    /// claim.
    /// </summary>
    public static bool CheckNew() {
        foreach(KeyValuePair<int, Task> kv in DataTask.DailyTaskDic) {
            if (kv.Value.curStatus == Task.TaskStatus.ACCEPTED) {
                return true;
            }
        }
        return false;
    }

    static void initData() {
        Transform po;
        Task task;
        foreach (KeyValuePair<int,Task> kv in DataTask.DailyTaskDic) {
            task = kv.Value;
            // Ids below 8 fill a row; any other id fills box_(id - 7), so id 9 goes to box_2.
            if (task.id < 8) {
                po = panel.transform.Find("dm_panel/content/item_" + task.id);
                po.Find("desc").GetComponent<Text>().text = task.des;
                po.Find("value").GetComponent<Text>().text = task.curProgress+"/"+task.neededCount;

                po.Find("gold_cnt").GetComponent<Text>().text = ""+task.reward;
                po.Find("gold_medal_cnt").GetComponent<Text>().text = "X" + task.score;
                po.Find("icon").GetComponent<Image>().sprite = GameRes.GetIcon(task.rewardType);

                po.Find("finished").gameObject.SetActive(task.curStatus == Task.TaskStatus.COMPLETED);

                // ACCEPTED tasks get a highlight effect and COMPLETED ones have it stopped; any
                // other status leaves the row's effect as it was.
                if (task.curStatus == Task.TaskStatus.ACCEPTED) {
                    var eft = ButtonEffect.Add(po.gameObject);
                    eft.Play(ButtonEffect.EffectType.Square, new Vector2(140, 190), new Vector3(-60, -100, 0), 0.35f, 50);
                } else if (task.curStatus == Task.TaskStatus.COMPLETED) {
                    ButtonEffect.StopEffect(po.gameObject);
                }


            } else {
                po = panel.transform.Find("dm_panel/boxes/box_" + (task.id - 7));
                po.Find("gold_medal_cnt").GetComponent<Text>().text = "" + task.neededCount;
                // Pack rewards have three entries: entry 0 is always shown, entry 1 only when it
                // is not 0, and entry 2 has the form "type-count", so "2-30" gives icon type 2 and
                // "X30", with type 0 hidden.
                if (task.rewardType == 3) {
                    string[] packArr = task.packReward;
                    string packStr;
                    for (int i =0;i< packArr.Length; i++) {
                        packStr= packArr[i];
                        if (i == 0) {
                            po.Find("reward_1").gameObject.SetActive(true);
                            po.Find("reward_1/gold_cnt").GetComponent<Text>().text = "X" + packStr;
                        }else if (i == 1) {
                            if (int.Parse(packStr) != 0) {
                                po.Find("reward_2").gameObject.SetActive(true);
                                po.Find("reward_2/prop_cnt").GetComponent<Text>().text = "X" + packStr;
                            }
                        } else if (i == 2) {
                            string[] strArr = packStr.Split(new char[] { '-' }, System.StringSplitOptions.RemoveEmptyEntries);
                            int type = int.Parse(strArr[0]);
                            if (type != 0) {
                                po.Find("reward_3").gameObject.SetActive(true);
                                po.Find("reward_3/diamond_cnt").GetComponent<Text>().text = "X" + strArr[1];
                                po.Find("reward_3/diamond").GetComponent<Image>().sprite = GameRes.GetIcon(type);
                            }
                        }
                    }
                }

                po.Find("finished").gameObject.SetActive(task.curStatus == Task.TaskStatus.COMPLETED);
                if (task.curStatus == Task.TaskStatus.ACCEPTED) {
                    var eft = ButtonEffect.Add(po.gameObject);
                    eft.Play(ButtonEffect.EffectType.Square, new Vector2(195, 195), new Vector3(-99, -95, 0), 0.35f, 50);
                } else if (task.curStatus == Task.TaskStatus.COMPLETED) {
                    ButtonEffect.StopEffect(po.gameObject);
                }
            }
        }
        // Score maps to the fill fraction, so a score of 45 fills the bar to 0.45.
        panel.transform.Find("dm_panel/progress_bg/progress").GetComponent<Image>().fillAmount = DataTask.DailyTaskScore / 100f;
    }

    public static void Open() {
        if (panel == null) {
            Init();
        }
        panel.SetActive(true);
        //动画效果可能供UITween  DOTween插件实现
        panel.transform.Find("dm_panel").GetComponent<RectTransform>().anchoredPosition = new Vector3(0, 1280, 0);
        panel.transform.Find("dm_panel").GetComponent<RectTransform>().DOAnchorPosY(0, time);

        panel.transform.Find("btn_close").GetComponent<RectTransform>().anchoredPosition = new Vector3(140, -70, 0);
        panel.transform.Find("btn_close").GetComponent<RectTransform>().DOAnchorPosY(90, time);

        //有弹出动画
        initData();
    }

    public static void Close() {
        //动画 在动画播放完成后 执行回调

        panel.transform.Find("dm_panel").GetComponent<RectTransform>().DOAnchorPosY(1280, time);
        // Only the close-button tween carries the callback; both tweens last the same time, so the
        // panel is hidden after both have finished.
        panel.transform.Find("btn_close").GetComponent<RectTransform>().DOAnchorPosY(-70, time).OnComplete(() => {
            ViewHome.Open();
            panel.SetActive(false);
        });
    }

    static void Click() {
        // Row names are parsed after "item_" ("item_3" gives 3), and box names after "box_" plus 7
        // ("box_2" gives 9); any other name leaves -1 and returns.
        string goName = EventSystem.current.currentSelectedGameObject.name;
        int taskId = -1;
        if (goName.Contains("item")) {
            goName = goName.Substring(5, goName.Length - 5);
            taskId = int.Parse(goName);
        } else if (goName.Contains("box")) {
            goName = goName.Substring(4, goName.Length - 4);
            taskId = int.Parse(goName) + 7;
        }

        if (taskId == -1) {
            return;
        }
        // Only an ACCEPTED task is claimed; the panel is then redrawn so the new status shows.
        if (DataTask.GetDailyTask(taskId).curStatus == Task.TaskStatus.ACCEPTED) {
            DataTask.ReceiveDailyTaskReward(taskId);
            ViewWidget.ShowSuccessTip(1, 100);
            //刷新UI
            initData();
        }
    }

}

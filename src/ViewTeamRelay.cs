/*
 * Lets the player pick up to three owned heroes for TeamRelay.team before a battle starts. Init
 * wires three team slots to Remove and five hero buttons to Add. Refresh redraws both rows from
 * TeamRelay after every change and stores each slot's hero id in its button name, so Remove can
 * read it back. Open slides the content in and stores the callback that ClickStart runs once at
 * least one hero is chosen.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using DG.Tweening;

/// <summary>
/// 界面：增加出站英雄列表
/// </summary>
public class ViewTeamRelay
{
    public ViewTeamRelay()
    {
    }
    private static GameObject panel;
    private static Transform content;

    /// <summary>
    /// 要出战的三个英雄的头像： 
    /// </summary>
    static Image[] curTeamHead = new Image[3];
    /// <summary>
    /// 5个已知角色头像
    /// </summary>
    static Transform[] allTeamHead = new Transform[5];

    //代理， 当点击进入按钮 关闭菜单：跳转到关卡界面进行战斗
    private static UnityAction startCall = null;

    //初始化界面
    static void Init()
    {
        panel = ViewRoot.GetPanel("ViewTeamRelay");

        content = panel.transform.Find("content");
        //当前角色的列表
        Transform trans = content.transform.Find("curTeam");
        //遍历所有角色， esc添加删除按钮进行先添加的点击事件
        for (int i = 0; i < curTeamHead.Length; i++)
        {
            Button btn = trans.Find("hero_" + i).GetComponent<Button>();
            btn.onClick.AddListener(Remove);
            //获得当前角色的头部渲染图
            curTeamHead[i] = btn.transform.Find("icon").GetComponent<Image>();
        }
        //所有角色的列表
        trans = content.transform.Find("allHero");
        for (int i = 0; i < allTeamHead.Length; i++)
        {
            // Add parses the number after "hero_" from this button's name, so "hero_3" becomes 3.
            Button btn = trans.Find("hero_" + i).GetComponent<Button>();
            btn.onClick.AddListener(Add);
            allTeamHead[i] = btn.transform;
            //获得对应的角色信息
            HeroInfo hero = DataHero.GetHero(i);
            allTeamHead[i].Find("icon").GetComponent<Image>().sprite = GameRes.GetHeroHead(hero.id);
        }
        //开始按钮
        Button btn_start = content.transform.Find("btn_start").GetComponent<Button>();
        btn_start.onClick.AddListener(ClickStart);
    }
    /// <summary>
    /// 刷新当前队伍和全部角色的状态
    /// </summary>
    static void Refresh()
    {
        //清空当前队伍面板
        for (int i = 0; i < curTeamHead.Length; i++)
        {
            // Empty slots are hidden and named "-1", which Remove ignores.
            curTeamHead[i].gameObject.SetActive(false);
            curTeamHead[i].transform.parent.name = "-1";
        }

        List<int> team = TeamRelay.team;//获得队伍信息

        // Team order decides slot order. Add keeps the team at three members at most.
        for (int i = 0; i < team.Count; i++)
        {

            int teamID = team[i];
            curTeamHead[i].gameObject.SetActive(true);
            curTeamHead[i].sprite = GameRes.GetHeroHead(teamID);
            //更改为出战角色的名字
            curTeamHead[i].transform.parent.name = "" + teamID;
        }



        //刷新全部角色头像
        for (int i = 0; i < allTeamHead.Length; i++)//0，1，2，3，4代表5个角色
        {
            //得到操作的角色
            HeroInfo hero = DataHero.GetHero(i);

            //更改角色状态（显示面板）
            Transform trans = allTeamHead[i].transform.Find("state");
            //两个子对象
            Text label = trans.Find("label").GetComponent<Text>();
            // The colour is reset on every Refresh.
            label.color = Color.white;
            // A hero that is not owned shows 购买 with the buy mark, a hero in the team shows 出战中,
            // and any other hero shows 出战.
            if (!hero.IsOwn)//购买
            {
                label.text = "购买";
                trans.Find("buy").gameObject.SetActive(true);
            }
            else if (TeamRelay.InTeam(hero.id))
            {
                label.text = "出战中";
                trans.Find("buy").gameObject.SetActive(false);
            }
            else
            {
                label.text = "出战";
                trans.Find("buy").gameObject.SetActive(false);
            }

        }


    }
    //打开界面
    public static void Open(UnityAction call)
    {
        if (panel == null)
        {
            Init();
        }
        panel.SetActive(true);

        content.localPosition = new Vector3(0, 900, 0);
        // SetUpdate(true) runs the slide on unscaled time, so it still plays when Time.timeScale
        // is 0.
        content.DOLocalMoveY(0, 0.3f).SetUpdate(true);
        //刷新界面
        Refresh();

        // Stored after Refresh and read only by ClickStart.
        startCall = call;
    }
    /// <summary>
    /// 开始战斗： 关闭菜单
    /// </summary>
    static void ClickStart()
    {//开始按钮
        // With an empty team a message appears and the panel stays open.
        if (TeamRelay.team.Count < 1)
        {
            ViewMsg.Open("至少选择一个角色出战", "提示");
            return;
        }
        panel.SetActive(false);
        startCall.Invoke();
    }
    /// <summary>
    /// 绑定角色列表
    /// </summary>
    static void Add()
    {//添加

        string name = EventSystem.current.currentSelectedGameObject.name;
        int id = int.Parse(name.Substring(5));//得到角色的id

        HeroInfo hero = DataHero.GetHero(id);//得到要操作的角色的信息

        // An unowned hero opens its role pack with Refresh as callback, so a purchase updates the
        // labels.
        if (!hero.IsOwn)//确保角色存在
        {
            ViewGiftbag.OpenRolePack(id, Refresh);//打开角色礼包
            return;

        }
        //是否在已经在队伍里
        if (TeamRelay.InTeam(id))
        {
            return;
        }
        // Three members already means a fourth is refused.
        if (TeamRelay.team.Count > 2)
        {
            ViewMsg.Open("最多三个角色出战", "提示");
            return;
        }
        TeamRelay.InsertTeam(id);
        Debug.Log("ADD");
        Refresh();//刷新界面
    }
    /// <summary>
    /// 删除角色
    /// </summary>
    static void Remove()
    {
        // The slot name is a hero id or "-1", so an empty slot returns early.
        int id = int.Parse(EventSystem.current.currentSelectedGameObject.name);
        if (id < 0)
        {
            return;
        }
        if (TeamRelay.InTeam(id))
        {
            TeamRelay.Remove(id);
            Refresh();
        }
    }
}

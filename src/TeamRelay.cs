/*
 * Holds a relay order of up to three hero ids in a shared static list and walks through it with a
 * static cursor during a run. SetDefaultTeam, or InsertTeam and Remove, build the list, and Reset
 * rewinds the cursor. Each HeroRelay call takes the next id and, if it differs from the active
 * hero, swaps in that hero at the old hero's position and lane.
 */
using System.Collections.Generic;
using UnityEngine;

/**
 * @brief 英雄接力系统
 */
public class TeamRelay
{
    /// <summary>
    /// 英雄接力顺序队列，共享数据
    /// </summary>
    public static List<int> team = new List<int>();
    /// <summary>
    /// 英雄接力顺序索引
    /// </summary>
    static int index = 0;

    /// <summary>
    /// 查询英雄是否在队伍中
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static bool InTeam(int id)
    {
        // The ids are hero ids as returned by DataHero.HeroOwnsIds.
        if (team.Contains(id))
        {
            return true;
        }
        return false;
    }

    public static void SetDefaultTeam()
    {
        // The team is rebuilt from scratch, so earlier InsertTeam choices are discarded.
        team.Clear();
        List<int> hs = DataHero.HeroOwnsIds();
        // The active hero always goes first, so the first HeroRelay after Reset keeps it instead
        // of swapping.
        team.Add(HeroAgent.ID);
        for (int i = 0; i < hs.Count; i++)
        {
            // Stops once three ids are in, returning before the log. Example: active hero 2 with
            // owned ids [0,1,2,3] gives [2,0,1].
            if (team.Count > 2)
            {
                return;
            }
            if (!team.Contains(hs[i]))
            {
                team.Add(hs[i]);
            }
        }
        Debug.Log("team count:"+team.Count);
    }

    public static void Reset()
    {
        index = 0;
    }

    public static void InsertTeam(int id)
    {
        // A full team or an id already present is ignored silently.
        if (team.Count < 3 && !team.Contains(id))
        {
            team.Add(id);
        }
    }
    public static void Remove(int id)
    {
        if (team.Contains(id))
        {
            team.Remove(id);
        }
    }
    /// <summary>
    /// 获取下一个英雄的ID
    /// </summary>
    /// <returns></returns>
    static int GetNextHeroID()
    {
        if (index >= team.Count)
        {
            // -1 means every team member has been used. The cursor stays past the end until Reset,
            // so later calls keep returning -1.
            return -1;
        }
        int id= team[index];
        index++;
        return id;
    }
    /// <summary>
    /// 英雄接力
    /// </summary>
    /// <returns></returns>
    public static bool HeroRelay()
    {
        int id = GetNextHeroID();
        if (id == -1)
        {
            return false;
        }
        int curID = HeroAgent.ID;
        if (id != curID)
        {
            Debug.Log("HeroRelay:"+id);
            // Position and lane come from the current hero, so they must be read before Stop; the
            // new hero then spawns where the old one was.
            Vector3 pos = HeroAgent.heroPos;
            HeroController.Lane lane = HeroAgent.curHero.heroController.CurLane;
            // 1.销毁英雄
            HeroAgent.Stop();
            // 2.选择下一个英雄
            HeroAgent.DirectSelect((sbyte)id);
            // 3.出生英雄
            HeroAgent.HeroBirth(pos, lane);
            ViewGame.ShowSkillIcon();
        }
        // The camera and start signal run in both cases, including when the next id is the hero
        // already active.
        GameCamera.Instance.SetGameLens();
        HeroAgent.ReadyGo();
        return true;
    }
}

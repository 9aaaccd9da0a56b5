/*
 * Lays the endless track ahead of the hero. A coroutine started by Build polls every frame and
 * places at most one ten-unit floor tile while fewer than 10 tiles lie ahead of the hero's tile. A
 * section is five stretches of 21 tiles. Each stretch's 21st tile moves offest forward 210 and
 * allows one scenery pass and one obstacle fragment, both shifted by offest. After the fifth
 * stretch a key point gets the reward and obs_170, three plain tiles follow, and the theme
 * advances 1→2→3→1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;



/// <summary>
/// 地板障碍物生成器 classic
/// </summary>
public class ClassicGenerator
{

    private static ClassicGenerator instance;
    public static ClassicGenerator Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ClassicGenerator();
            }
            return instance;
        }
    }

    #region 逻辑生成位置管理
    /// <summary>
    /// Count of finished sections; it picks the run reward and whether the easy obstacle groups are
    /// used.
    /// </summary>
    private int curSegment = 0;
    private int evnCommonCount = 0;
    /// <summary>
    /// Scenery entries placed per EnvGenerator call, a tenth of the loaded list.
    /// </summary>
    private int evnFragmentNum = 0;
    private int evnCommonIndex = 0;
    /// <summary>
    /// Z shift added to scenery and obstacle data; it grows 210 per stretch and 30 per section end,
    /// so a whole section adds 1080.
    /// </summary>
    private int offest = 0;
    /// <summary>
    /// Index of the next floor tile; a tile sits at curIndex * meshSize.
    /// </summary>
    private int curIndex = 0;
    /// <summary>
    /// Stretches finished in the current section, from 0 up to 5, where CheckPoint closes the
    /// section.
    /// </summary>
    private int pointIndex = 0;
    private int indexCount = 0;
    /// <summary>
    /// Z of the current section's key point, which ChangeEnvironment compares against the hero.
    /// </summary>
    private float lastKeyPointPosZ = 0;
    /// <summary>
    /// Set once the theme switch for the current key point has been triggered; cleared when the
    /// next section closes.
    /// </summary>
    private bool isChanged = false;

    #endregion


    #region 障碍物

    private bool canGeneratorOBS = true;

    #endregion    

    #region 环境

    private List<Env> commonEnvList = new List<Env>();
    private bool canGeneratorENV = true;

    #endregion

    #region 场景环境

    private int totalSceneNum = 3;
    private int sceneTypeID = 1;

    #endregion

    /// <summary>
    /// Tile length; halfSize makes the hero's tile index round to the nearest tile.
    /// </summary>
    private float meshSize = 10;
    private float halfSize = 5;
    private int checkDis = 10;


    /// <summary>
    /// 游戏构建
    /// </summary>
    public void Build()
    {
        // Pools and fragment data are set up before Reset and before the coroutine starts placing
        // objects.
        ObjectPool.Init();
        LevelFragment.Init();
        Reset();
        CoroutineRunner.StartGameRunner(Generator());
    }

    /// <summary>
    /// 游戏运行中停止
    /// </summary>
    public void Stop()
    {
        CoroutineRunner.StopGameRunner();
        ObjectPool.RecoveryAll();
    }

    /// <summary>
    /// Does not start a new coroutine; the one from Build keeps running and carries on with the
    /// reset counters. After Stop, only Build starts generation again.
    /// </summary>
    public void ReStart()
    {
        ObjectPool.RecoveryAll();
        Reset();
    }

    private void Reset()
    {
        curIndex = curSegment = offest = evnCommonIndex = pointIndex = indexCount = 0;
        lastKeyPointPosZ = 0;
        sceneTypeID = 1;
        isChanged = false;
        preFragmentID = -1;
        canGeneratorENV = canGeneratorOBS = true;
        LoadENV();
    }

    private IEnumerator Generator()
    {
        while (true)
        {
            yield return 1;
            // Nearest tile under the hero: z=14 gives (14+5)/10 = 1, z=15 gives 2.
            int heroIndex = (int)((HeroAgent.heroPos.z + halfSize) / meshSize);
            // With the hero on tile 3 and curIndex 12, the gap of 9 is below 10, so one more tile
            // is placed this frame.
            if (curIndex - heroIndex < checkDis)
            {
                CheckPoint(heroIndex);
                // Checked after CheckPoint, so in a frame that closes a section pointIndex is back
                // to 0 and the new section's scenery and obstacles begin at once.
                if (pointIndex < 5)
                {
                    EnvGenerator();
                    ObstaclesGenerator();
                }
            }
        }
    }

    private void CheckPoint(int heroIndex)
    {
        GameObject go = null;
        if (pointIndex < 5)
        {
            // The 21st, 42nd… tile of a section (indexCount 20, 41…) becomes the variant floor and
            // ends a stretch.
            if ((indexCount + 1) % 21 == 0)
            {
                canGeneratorENV = canGeneratorOBS = true;
                pointIndex++;
                offest += 210;
                go = ObjectPool.GetEnvObj("floor_" + sceneTypeID + "01");
                Debug.Log("pointIndex:" + pointIndex);
            }
            else
            {
                go = ObjectPool.GetEnvObj("floor_" + sceneTypeID + "00");
            }
            go.transform.localPosition = new Vector3(0, 0, curIndex * meshSize);
            indexCount++;
            curIndex++;
        }
        else
        {
            // Section close, reached only once pointIndex hits 5. In the first section curIndex is
            // 105, so the key point lands at 1060, plain tiles fill 105–107, curIndex becomes 108
            // and offest becomes 1080.
            isChanged = false;
            indexCount = 0;
            pointIndex = 0;
            lastKeyPointPosZ = (curIndex + 1) * meshSize;
            RunReward reward = DataClassic.GetRunReward(curSegment);
            // The reward prop appears only when the section's reward carries coins, and it sits 1
            // unit above the floor.
            if (reward.coin > 0)
            {
                go = ObjectPool.GetSpeObj("prop_20");
                go.transform.localPosition = new Vector3(0, 1, lastKeyPointPosZ);
                go.GetComponent<KeyReward>().SetReward(reward);
            }
            go = ObjectPool.GetSpeObj("obs_170");
            go.transform.localPosition = new Vector3(0, 0, lastKeyPointPosZ);
            for (int i = 0; i < 3; i++)
            {
                go = ObjectPool.GetEnvObj("floor_" + sceneTypeID + "00");
                go.transform.localPosition = new Vector3(0, 0, (curIndex + i) * meshSize);
            }
            offest += 30;
            curIndex += 3;
            curSegment++;
            sceneTypeID++;
            if (sceneTypeID > totalSceneNum)
            {
                sceneTypeID = 1;
            }
            // The next theme's scenery list is loaded before the flags are re-enabled, so the new
            // section uses it. The visible switch waits for ChangeEnvironment.
            LoadENV();
            canGeneratorENV = canGeneratorOBS = true;
            GameAttribute.curController.ChangeSection();
        }
        ChangeEnvironment();
    }

    /// <summary>
    /// 换场景
    /// </summary>
    private void ChangeEnvironment()
    {
        if (isChanged) return;
        // Fires once the hero is within 10 units of the key point, passing sceneTypeID - 1 for the
        // theme already advanced.
        if (Mathf.Abs(lastKeyPointPosZ - HeroAgent.heroPos.z) < 10)
        {
            isChanged = true;
            Environment.Instance.BuildEnvironment(sceneTypeID - 1);
            Debug.Log("fade to ebv");
        }
    }

    /// <summary>
    /// 普通环境
    /// </summary>
    private void EnvGenerator()
    {
        // Continues through the list from evnCommonIndex. When the list runs out it resets the
        // index and stops until the next stretch, so each stretch lays the whole list once. With
        // 53 entries, 5 go per call and the eleventh call places the last 3.
        if (!canGeneratorENV) return;
        GameObject go = null;
        for (int i = 0; i < evnFragmentNum; i++)
        {
            if (evnCommonIndex >= evnCommonCount)
            {
                evnCommonIndex = 0;
                canGeneratorENV = false;
                break;
            }
            Env env = commonEnvList[evnCommonIndex];
            go = ObjectPool.GetEnvObj(env.name);
            go.transform.localPosition = new Vector3(env.x, 0, env.z + offest);
            go.transform.localRotation = Quaternion.Euler(new Vector3(0, env.angle, 0));
            evnCommonIndex++;
        }
    }

    /// <summary>
    /// 读取环境数据
    /// </summary>
    private void LoadENV()
    {
        // Each JSON entry is a string "name&x&z&angle", parsed into one Env below.
        string jsonstr = Resources.Load<TextAsset>("Scene/Environments/Env/env_" + sceneTypeID + "00").text;
        ArrayList commonList = (ArrayList)MiniJSON.jsonDecode(jsonstr);
        evnCommonCount = commonList.Count;
        evnFragmentNum = evnCommonCount / 10;
        commonEnvList.Clear();
        for (int i = 0; i < commonList.Count; i++)
        {
            string[] row = commonList[i].ToString().Split('&');
            commonEnvList.Add(new Env(row[0], float.Parse(row[1], CultureInfo.InvariantCulture), float.Parse(row[2], CultureInfo.InvariantCulture), int.Parse(row[3])));
        }
        Debug.Log(" commonEnvList:" + evnCommonCount + " fragmentEnv:" + evnFragmentNum);
    }

    /// <summary>
    /// 地块生成器
    /// </summary>
    private void ObstaclesGenerator()
    {
        // One fragment per stretch; the flag is re-enabled only by CheckPoint.
        if (!canGeneratorOBS) return;
        canGeneratorOBS = false;
        int id = RandomID();
        Debug.Log(" id:" + id);
        List<Obs> obsList = LevelFragment.GetFragment(id);
        foreach (Obs obs in obsList)
        {
            GameObject go = ObjectPool.GetObsObj(obs.name);
            // The lane index selects x from GameAttribute.lanePos, and z is shifted by offest into
            // the current stretch.
            go.transform.position = new Vector3(GameAttribute.lanePos[obs.lane], obs.posY, obs.posZ + offest);
        }
    }

    /// <summary>
    /// 获取地块左右根据
    /// </summary>
    /// <returns></returns>
    private int preFragmentID = -1;
    /// <summary>
    /// Chooses the obstacle group by progress: in the first section, group 0 for the opening
    /// stretch and group 1 after. Later, a 0–9 roll gives group 1 for 0–2, group 2 for 3–5 and
    /// group 3 for 6–9, that is 30/30/40%. A pick equal to the previous fragment is drawn again.
    /// </summary>
    private int RandomID()
    {
        int id = 0;
        if (curSegment == 0)
        {
            if (pointIndex == 0)
            {
                id = RandomObs(0);
            }
            else
            {
                id = RandomObs(1);
            }
        }
        else
        {
            int rand = UnityEngine.Random.Range(0, 10);
            if (rand < 3)
            {
                id = RandomObs(1);
            }
            else if (rand >= 3 && rand < 6)
            {
                id = RandomObs(2);
            }
            else
            {
                id = RandomObs(3);
            }
        }
        if (preFragmentID == id)
        {
            return RandomID();
        }
        preFragmentID = id;
        return id;
    }

    /// <summary>
    /// 随机不同组的地块障碍物
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    private int RandomObs(int type)
    {
        // Range with int arguments excludes the top, so the index always falls within the group
        // array.
        int[] list = LevelFragment.GetFragmentGroupByType(type);
        int index = list[UnityEngine.Random.Range(0, list.Length)];
        return index;
    }
}

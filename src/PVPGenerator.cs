/*
 * Builds the race track. It picks ten random obstacle fragments and loads one scenery list, then a
 * coroutine spawns 10-metre floor tiles about ten tiles ahead of the hero. Every 21 tiles a new
 * stage begins with a further 210-metre offset, which re-enables scenery and lays the next
 * fragment's obstacles all at once. Build must run first, so that the fragment array and the
 * scenery list are filled before Start launches the generator.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System;

public class PVPGenerator
{
    static PVPGenerator instance;

    /// <summary>
    /// Length of one floor tile along Z; halfSize is half of it.
    /// </summary>
    float meshSize = 10;
    float halfSize = 5;
    /// <summary>
    /// How many tiles ahead of the hero the generator keeps built.
    /// </summary>
    int checkDis = 10;
    int curIndex;
    bool canGeneratorOBS;
    int curFragment;

    //env
    int evnFragmentNum;
    int evnCommonCount;
    int evnCommonIndex;
    List<Env> commonEnvList = new List<Env>();
    int offest;
    int round;
    int sceneTypeID;
    bool canGeneratorEnv = true;

    /// <summary>
    /// The first three entries are used only for the opening fragment; the rest supply fragments 1
    /// to 9.
    /// </summary>
    int[] segData = { 500, 501, 502, 510, 511, 512, 513, 514, 520, 521, 522, 523, 524, 525, 530, 531, 532, 533 };

    public int[] fragmentArr = new int[10];


    public static PVPGenerator Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new PVPGenerator();
            }
            return instance;
        }
    }

    public int Build()
    {
        ObjectPool.Init();
        LevelFragment.Init();
        int mapLength = LevelBuild();
        Environment.Instance.BuildEnvironment(sceneTypeID);
        Start();
        return mapLength;
    }

    int LevelBuild()
    {
        // Random.Range with ints excludes the upper bound, so this is 500, 501 or 502.
        fragmentArr[0] = 500 + UnityEngine.Random.Range(0, 3);
        for (int i = 1; i < 10; i++)
        {
            fragmentArr[i] = segData[UnityEngine.Random.Range(3, segData.Length)];
        }
        // Ten fragments of 210 metres give a 2100-metre track.
        int mapLength = fragmentArr.Length * 210;

        sceneTypeID = 1;
       
        string txt1 = Resources.Load<TextAsset>("Scene/Environments/Env/env_" + sceneTypeID + "00").text;
        ArrayList arrayList1 = (ArrayList)MiniJSON.jsonDecode(txt1);
        evnCommonCount = arrayList1.Count;
        // Integer division: 45 scenery entries give 4 pieces per tile.
        evnFragmentNum = evnCommonCount / 10;
        commonEnvList.Clear();
        for (int i = 0; i < arrayList1.Count; i++)
        {
            string[] tempStr = arrayList1[i].ToString().Split('&');
            commonEnvList.Add(new Env(tempStr[0], float.Parse(tempStr[1], CultureInfo.InvariantCulture), float.Parse(tempStr[2], CultureInfo.InvariantCulture), int.Parse(tempStr[3])));
        }

        return mapLength;

    }


    void Start()
    {
        curIndex = evnCommonIndex = offest = round = curFragment = 0;
        canGeneratorOBS = true;
        canGeneratorEnv = true;
        CoroutineRunner.StartGameRunner(Generator());
    }

    public void Stop()
    {
        CoroutineRunner.StopGameRunner();
        ObjectPool.RecoveryAll();
    }

    IEnumerator Generator()
    {
        while (true)
        {
            // Yields once per frame, so at most one tile is added per frame.
            yield return 1;

            // Adding halfSize rounds to the nearest tile: z 37 gives (37+5)/10 = 4.
            int heroIndex = (int)((HeroAgent.heroPos.z + halfSize) / meshSize);

            if ((curIndex - heroIndex) < checkDis)
            {
                EnvGenerator();
                ObstaclesGenerator();

                curIndex++;

                // True right after the tile at index 19 is built, so the offset and flags change
                // before tile 20 and again every 21 tiles after that.
                if ((curIndex + 1) % 21 == 0)//one stage
                {
                    Debug.Log("new stage:" + heroIndex);

                    curFragment++;
                    offest += 210;
                    canGeneratorEnv = true;
                    canGeneratorOBS = true;
                }
            }

            
        }
    }

    void EnvGenerator()
    {
        float zPos = curIndex * meshSize;
        GameObject envObj = null;

        // Tiles 20, 41, 62 and so on get the alternate floor piece; all other tiles get the
        // regular one.
        if ((curIndex + 1) % 21 == 0)
        {
            envObj = ObjectPool.GetEnvObj("floor_" + sceneTypeID + "01");
        }
        else
        {
            envObj = ObjectPool.GetEnvObj("floor_" + sceneTypeID + "00");
        }
        envObj.transform.localPosition = new Vector3(0, 0, zPos);

        if (!canGeneratorEnv)
        {
            return;
        }


        for (int i = 0; i < evnFragmentNum; i++)
        {
            Env env = commonEnvList[evnCommonIndex];
            envObj = ObjectPool.GetEnvObj(env.name);
            envObj.transform.localPosition = new Vector3(env.x, 0, env.z + offest);
            envObj.transform.localRotation = Quaternion.Euler(new Vector3(0, env.angle, 0));
            evnCommonIndex++;

            // After the last entry the index wraps, and no new scenery pass starts until the next
            // stage sets canGeneratorEnv again.
            if (evnCommonIndex >= evnCommonCount)
            {
                round++;
                evnCommonIndex = 0;

                canGeneratorEnv = false;
                break;
            }
        }
    }

    void ObstaclesGenerator()
    {
        if (!canGeneratorOBS)
        {
            return;
        }
        // Cleared at once, so each stage places only one fragment; the stage change re-arms it.
        canGeneratorOBS = false;

        Debug.Log(" curFragment:" + curFragment);

        // After ten stages no more obstacles are placed.
        if (curFragment >= fragmentArr.Length)
        {
            return;
        }
        
        int segID = fragmentArr[curFragment];

        foreach (Obs obsm in LevelFragment.GetFragment(segID))
        {
            GameObject obsObj = ObjectPool.GetObsObj(obsm.name);
            // Fragment Z values are relative, so offest shifts them into the current stage; lane
            // is an index into GameAttribute.lanePos.
            obsObj.transform.position = new Vector3(GameAttribute.lanePos[obsm.lane], obsm.posY, obsm.posZ + offest);
        }

    }

    int RandomObs(int type)
    {
        int[] fragmentGroup = LevelFragment.GetFragmentGroupByType(type);
        int index = fragmentGroup[UnityEngine.Random.Range(0, fragmentGroup.Length)];

        return index;
    }

   


}

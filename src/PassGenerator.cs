/*
 * Lays out a level read from a JSON level file: an obstacle list placed at fixed Z positions and a
 * scenery list repeated every 210 metres. Build parses the data and starts a coroutine. While
 * curIndex is fewer than ten tiles ahead of the hero, the coroutine adds one 10-metre floor tile
 * per frame with its share of scenery and obstacles. ReStart clears everything and starts over
 * from tile 0, and Stop ends the coroutine and returns pooled objects.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Globalization;

public class PassGenerator
{
    static PassGenerator instance;

    float meshSize = 10;
    float halfSize = 5;
    int checkDis = 10;
    int curIndex;

    //obs
    int obsFragmentNum;
    int curObsIndex;
    bool obsIsOver;
    List<Obs> obsList = new List<Obs>();

    //env
    int evnFragmentNum;
    int evnCommonCount;
    int evnCommonIndex;
    List<Env> commonEnvList = new List<Env>();
    int offest;
    int round;
    int sceneTypeID;
    bool canGeneratorEnv = true;


    public static PassGenerator Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new PassGenerator();
            }
            return instance;
        }
    }

    string ReadLevelData(int fileID)
    {
        string txt;

        string folder = "Levels";
        // Hard mode reads the same file id from the LevelsHard folder.
        if (GameAttribute.gameType == GameAttribute.GameType.HARD)
        {
            folder = "LevelsHard";
        }


        Debug.Log("folder:" + folder + "  fileID:" + fileID);

        txt = Resources.Load<TextAsset>(folder + "/level_" + fileID).text;
        


        return txt;
    }


    public string Build(Level level)
    {
        ObjectPool.Init();
        int sceneType = level.sceneType;
        string mapInfo = LevelParse(level.fileID, sceneType);

        Environment.Instance.BuildEnvironment(sceneType);

        Start();

        return mapInfo;
    }

    string LevelParse(int fileID, int envID)
    {
        string txt = ReadLevelData(fileID);

        Hashtable hash = (Hashtable)MiniJSON.jsonDecode(txt);
        // Obstacle entries are strings of the form "name&lane&posZ&posY&angle".
        ArrayList arrayList = (ArrayList)hash["obstacles"];
        byte type = byte.Parse(hash["type"].ToString());
        int length = int.Parse(hash["length"].ToString());
        int boss = int.Parse(hash["boss"].ToString());


        // Scene resources are numbered one above the level's sceneType, e.g. sceneType 0 loads
        // env_100 and floor_100.
        sceneTypeID = envID + 1;


        obsList.Clear();
        for (int i = 0; i < arrayList.Count; i++)
        {
            string[] tempStr = arrayList[i].ToString().Split('&');
            obsList.Add(new Obs(tempStr[0], int.Parse(tempStr[1]), float.Parse(tempStr[2], CultureInfo.InvariantCulture), float.Parse(tempStr[3], CultureInfo.InvariantCulture), int.Parse(tempStr[4])));
        }

        // Obstacles per tile, with +1 so the whole list is used before the level ends: 95
        // obstacles over 20 tiles give 5 per tile, so the list is used up by tile 19.
        obsFragmentNum = obsList.Count / length + 1;

        txt = Resources.Load<TextAsset>("Scene/Environments/Env/env_" + sceneTypeID + "00").text;
        ArrayList arrayList1 = (ArrayList)MiniJSON.jsonDecode(txt);


        evnCommonCount = arrayList1.Count;
        evnFragmentNum = evnCommonCount / 10;
        commonEnvList.Clear();
        for (int i = 0; i < arrayList1.Count; i++)
        {
            string[] tempStr = arrayList1[i].ToString().Split('&');
            commonEnvList.Add(new Env(tempStr[0], float.Parse(tempStr[1], CultureInfo.InvariantCulture), float.Parse(tempStr[2], CultureInfo.InvariantCulture), int.Parse(tempStr[3])));
        }

        Debug.Log("obsList:" + obsList.Count + " fragmentNum:" + obsFragmentNum + " commonEnvList:" + evnCommonCount + " fragmentEnv:" + evnFragmentNum);
        // The controller splits this reply on '&' to get the length in tiles and the boss id.
        return length + "&" + boss;
    }

    public void ReStart()
    {
        CoroutineRunner.StopGameRunner();
        // Returning pooled objects before Start keeps the previous run's tiles and obstacles off
        // the track.
        ObjectPool.RecoveryAll();

        Start();
    }

    void Start()
    {
        // Every counter goes back to 0, so the layout repeats from the beginning.
        curIndex = curObsIndex = evnCommonIndex = offest = round = 0;
        obsIsOver = false;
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
            yield return 1;

            int heroIndex = (int)((HeroAgent.heroPos.z + halfSize) / meshSize);

            // curIndex minus heroIndex is how far ahead the build is; below checkDis another tile
            // is added.
            if ((curIndex - heroIndex) < checkDis)
            {
                EnvGenerator();
                ObstaclesGenerator();

                curIndex++;
                // Re-enables scenery every 21 tiles, right after tile indices 19, 40, 61 and so
                // on.
                if ((curIndex+1) % 21 == 0)//one stage
                {
                    Debug.Log("new stage:" + heroIndex);
                    canGeneratorEnv = true;
                }
            }
            
        }
    }

    void EnvGenerator()
    {
        float zPos = curIndex * meshSize;
        GameObject envObj = null;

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

            // The 210-metre offset advances here, when the scenery list wraps, so the next pass of
            // the list sits one stage further on.
            if (evnCommonIndex >= evnCommonCount)
            {
                offest += 210;
                round++;
                evnCommonIndex = 0;


                canGeneratorEnv = false;
                break;
            }
        }
            
        
    }

    void ObstaclesGenerator()
    {
        if (obsIsOver)
        {
            return;
        }

        // Caps the chunk at the end of the list.
        int to = Mathf.Min((curObsIndex + obsFragmentNum), obsList.Count);
        for (int i = curObsIndex; i < to; i++)
        {
            Obs obsm = obsList[i];
            GameObject obsObj = ObjectPool.GetObsObj(obsm.name);

            // Obstacle Z values are absolute and get no offset, so spawn order follows list order
            // rather than Z.
            Vector3 birthPos = new Vector3(GameAttribute.lanePos[obsm.lane], obsm.posY, obsm.posZ);
            Quaternion birthRotation = Quaternion.Euler(new Vector3(0, obsm.angle, 0));

            obsObj.transform.position = birthPos;
            // Each pooled obstacle must carry a Unit component, which receives the spawn position
            // and rotation.
            obsObj.GetComponent<Unit>().Birth(birthPos, birthRotation);
        }

        curObsIndex += obsFragmentNum;
        if (curObsIndex >= obsList.Count)
        {
            // Once the list is used up, later tiles get only floor and scenery.
            obsIsOver = true;
        }
    }

}

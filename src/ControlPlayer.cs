/*
 * Drives a computer-controlled hero from recorded key presses so it races alongside the player.
 * Start loads every recorded file into dic. AddToPlayList then lays out the files named by
 * PVPGenerator's fragment ids one after another along z. Update fires each stored key once the
 * hero's z passes its position, adjusts speed to stay near the player, and handles the optional
 * death point and the end of the map.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class ControlPlayer : MonoBehaviour {

	private HeroController controller;
	private List<ControlData> data = new List<ControlData>();
	private int index = 0;
	private int segmentIndex = 0;
	private bool isReady = false;
	private bool isDie = false;
	/// <summary>
	/// -1 means unset, and DieDistance then reports map_length.
	/// </summary>
	private float dieDistance = -1;
	private float map_length;
	private HeroController heroCtrl;
	private RaycastHit hit;
	private float gap;
	private static Dictionary<string,int> ff;
    public float RandomDieRate = 0.05f;

    /// <summary>
    /// Keyed by position in ids, not by the id itself.
    /// </summary>
    private Dictionary <int,List<ControlData>> dic = new Dictionary<int,List<ControlData>>();

	private static string[] ids = new string[] { "500", "501", "502",
		"510", "511", "512", "513", "514",
		"520", "521", "522", "523", "524", "525",
		"530", "531", "532", "533"};

	public float DieDistance{
		get{
			return dieDistance==-1?map_length:dieDistance;
		}
		set{
			dieDistance = value;
		}
	}
	public bool IsDie{
		get{
			return isDie;
		}
	}

	void Start () {
        LoadAllControlData();
		controller = this.GetComponent<HeroController>();
		// A random factor between 1.01 and 1.15 gives each run its own pace.
		controller.SetSpeedFactor(Random.Range(1.01f,1.15f));
		if(controller) {
			isReady = true;
			controller.SetEnable(true);
			// Enabled with input off, so only the replayed keys steer it.
			controller.SetInputEnable(false);
		}
		AddToPlayList(PVPGenerator.Instance.fragmentArr);
		isDie = false;
	}

    // 载入所有ControlData
    private void LoadAllControlData()
    {
        for (int i = 0; i < ids.Length; i++)
        {
            TextAsset ta = Resources.Load<TextAsset>("ControlData/ControlData_Level" + ids[i]);
            List<ControlData> li = new List<ControlData>();
            // Splitting on both \n and \r leaves empty entries for CRLF files, which the length
            // check drops; each kept line reads z,key.
            string[] text = ta.text.Split(new char[] { '\n', '\r' });
            foreach (string t in text)
            {
                if (t.Length > 1)
                {
                    string[] arr = t.Split(new char[] { ',' });
                    li.Add(new ControlData(float.Parse(arr[0], CultureInfo.InvariantCulture), arr[1]));
                }
            }
            dic[i] = li;
     
        }
           
    }
		
	public void AddToPlayList(int[] ctrlArr) {


        for (int i = 0; i < ctrlArr.Length; i++)
        {

            int a = getid(ctrlArr[i]);

            for (int j = 0; j < dic[a].Count; j++)
            {
                // Each segment's z values are shifted by 210 times its order, so a key at z 15 in
                // the second file lands at 225.
                data.Add(new ControlData(dic[a][j].Z + 210 * segmentIndex, dic[a][j].Key));
              


            }


            segmentIndex++;
            Debug.Log("AddToReplayList id=" + a + " fileid=" + ids[a] + " segmentIndex=" + segmentIndex + " dataLength=" + data.Count);
        }

		// Total length is 210 per fragment; once the hero passes it, Update stops it.
		map_length = 210 * ctrlArr.Length;
	

         
	}

	/// <summary>
	/// Maps a level id to its index in ids; an id not in the list gets 0, the first file.
	/// </summary>
	private int getid(int id){
		for(int i=0;i<ids.Length;i++){
			if(int.Parse(ids[i])==id){
				return i;
			}
		}
		return 0;
	}

	void Update () {
		if(isReady){
			if (index < data.Count)
			{
				// At most one key fires per frame, so keys placed closer together than one frame's
				// travel fire on later frames.
				if (data[index].Z <= this.transform.position.z)
				{
					switch (data[index].Key)
					{
						case "A": controller.TurnLeft(); break;
						case "D": controller.TurnRight(); break;
						case "W": controller.Jump(); break;
						case "S": controller.Roll(); break;
					}
					index++;
				}
				// follow player
				if(heroCtrl == null) {
					heroCtrl = HeroAgent.GetCurController();
				}

                gap = HeroAgent.curHero.heroPos.z - this.transform.position.z;

                // Behind the player by more than 8, speed rises by gap/500, so a gap of 20 gives
                // about 1.041 to 1.05. Ahead by more than 8, it falls by gap/1000, so a gap of -20
                // gives about 0.96 to 0.975. Within ±8 the factor is left unchanged.
                if (gap > 8)
                {
                    controller.SetSpeedFactor(Random.Range(1.001f, 1.01f) + gap / 500);
                }
                else if (gap < -8)
                {
                    controller.SetSpeedFactor(Random.Range(0.98f, 0.995f) + gap / 1000);
                }
                // More than 40 behind, the hero is moved forward so that the gap becomes exactly
                // 40.
                if (gap > 40)
                {
                    //player to far
                    // teleport to near player
                    controller.transform.position += new Vector3(0, 0, gap - 40);
                }
			} else {
				isReady = false;
			}
		}
		// Death applies only when DieDistance was set above 0, and only once. Past that point the
		// replay stops, and the hero dies only if a 2-unit forward ray from half a unit up hits a
		// collider whose name contains obs.
		if(dieDistance > 0 && !isDie) {
			if(this.transform.position.z > dieDistance) {
				isReady = false;
				// raycast to check if collide to obstacle
				if(Physics.Raycast(new Vector3(0,0.5f,0) + this.transform.position,new Vector3(0,0,1),out hit,2)
				   && hit.collider.name.Contains("obs")) {
					controller.PlayDie();
					controller.SetEnable(false);
					isDie = true;
					Debug.LogError("Player is dead...");
				}
			}
		}
		// Runs every frame past the end, repeating ForceDown and SetEnable(false).
		if(this.transform.position.z > map_length) {
			controller.ForceDown();
			controller.SetEnable(false);
		}
	}



}

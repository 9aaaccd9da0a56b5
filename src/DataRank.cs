/*
 * Builds a weekly local leaderboard of generated rivals, places the player in it, and separately
 * fetches an online PvP ranking. Init must run first: it loads the name pool, then either
 * generates 200 rivals or restores the saved list, and finally computes the player's rank.
 * GenerateRankers depends on LoadNamePool because RandomName reads the four name arrays it fills.
 * GetPVPRankList stores one callback and starts a coroutine that chains web requests before
 * invoking it. All state is static and shared: rankers, myRank, pvpRankerData and pvpRankerMe.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine.Networking;
using System.Security.Cryptography;




public struct  Ranker
{
	public int id;
	public int rank;
	public string name;
	public int kills;
	public int score;

	public Ranker(int id,int rank, string name, int kills, int score)
	{
		this.id = id;
		this.rank = rank;
		this.name = name;
		this.kills = kills;
		this.score = score;
	}
}

public class PVPRanker
{
	public string headimgurl;
	public string nickname;
	public int rank;
	public int userid;
	public int value;
	public int score_a;
	public int score_b;
	public int score_c;

}

public class DataRank{
	/// <summary>
	/// Makes Init run its body only once per session; later calls do nothing.
	/// </summary>
	private static bool isInit = false;

	private static int myRank;

	private static List<Ranker> rankers = new List<Ranker>();

	/// <summary>
	/// Sets both how many rivals are generated and the floor used for a player below the last
	/// rival.
	/// </summary>
	public static int maxRankNum = 200;

	static ArrayList strArr_a;
	static ArrayList strArr_b;
	static ArrayList strArr_c;
	static ArrayList strArr_d;

	public static int MyRank{
		get{return myRank;}
	}

	public static void Init()
	{
		if (!isInit) 
		{
			isInit = true;

			LoadNamePool ();

			// The saved flag lets Friday regenerate only once. On the first Friday start it is 0,
			// so rivals are rebuilt and it becomes 1. Later Friday starts keep it at 1 and load
			// the saved list, and any other day resets it to 0 for the next Friday.
			int isRankersUpdate = DataHelper.LoadInt("isRankersUpdate",0);
			DayOfWeek day = System.DateTime.Now.DayOfWeek;

			if (day == DayOfWeek.Friday && isRankersUpdate == 0) //每个星期五更新一次排行榜
			{
				isRankersUpdate = 1;
				GenerateRankers();
			}
			else
			{
				isRankersUpdate = day == DayOfWeek.Friday ? 1 : 0;
				string dataStr = DataHelper.LoadString("localRankers",string.Empty);
				if (!string.IsNullOrEmpty(dataStr)) 
				{
					LoadFromLocal(dataStr);
				}
				else
				{
					// A missing or empty save also triggers regeneration, so rankers is never left
					// empty here.
					GenerateRankers();
				}
			}
			DataHelper.Save("isRankersUpdate",isRankersUpdate);
			// UpdateMyRank reads the last rival, so it needs the non-empty list built by the
			// branches above.
			UpdateMyRank();

			Debug.Log("rankers:"+rankers.Count);
		}
	}
	public delegate void onRankData(PVPRanker[] pvpRankers);
	private static onRankData _onRankData;
	public static void GetPVPRankList(onRankData onDataCallback,int top=100)
	{
		// Only one callback is held, so a second call before the coroutine finishes replaces the
		// first.
		_onRankData = onDataCallback;
		string url = "http://open.tallaren.com/wc4/getItemRank.do?gameID=YOUR_GAME_ID&item=extend_0&top="+top;
		CoroutineRunner.StartCoroutineRunner(WWWUtil(url));
	}

	public static PVPRanker[] pvpRankerData;
	public static PVPRanker pvpRankerMe;

	static IEnumerator WWWUtil(string url)
	{
		WWW www = new WWW(url);
		yield return www;
		if (www.error != null)
		{
			Debug.Log("Err:"+www.error);
		}
		else
		{
			string str = www.text.Trim();
			Debug.Log("respond:"+str);
			Hashtable json = (Hashtable)MiniJSON.jsonDecode(str);
			Hashtable data = (Hashtable)json["data"];
			ArrayList result = (ArrayList)data["result"];
			Debug.Log("arr len="+result.Count);
			// The existing array is reused when the entry count matches, so callers holding it can
			// see it overwritten in place.
			if(pvpRankerData==null || pvpRankerData.Length!=result.Count){
				pvpRankerData = new PVPRanker[result.Count];
			}

			int total = 0;
			pvpRankerMe = null;
			for(int i=0;i<result.Count;i++){
				PVPRanker ranker = new PVPRanker();

				Hashtable user = (Hashtable)result[i];
				// Entries with fewer than five keys are skipped, and total counts only the kept
				// ones, so kept entries stay packed at the front.
				if (user.Keys.Count < 5)
				{
					continue;
				}
				ranker.headimgurl = user["headimgurl"].ToString();
				ranker.nickname =user["nickname"].ToString();
				ranker.rank = int.Parse(user["rank"].ToString());
				ranker.userid = int.Parse(user["userid"].ToString());
				ranker.value = int.Parse(user["value"].ToString());
					
				// One battle-info request is made per entry, one after another. If a request
				// fails, the entry is still kept with its three scores left at 0.
				www = new WWW("http://open.tallaren.com/wc4/getUserBattleInfo.do?gameID=YOUR_GAME_ID&userID="+ranker.userid);
				yield return www;
				if(www.error == null){
					str = www.text.Trim();
					json = (Hashtable)MiniJSON.jsonDecode(str);
					data = (Hashtable)((Hashtable)json["data"])["score"];
					ranker.score_a = int.Parse(data["scoreA"].ToString());
					ranker.score_b = int.Parse(data["scoreB"].ToString());
					ranker.score_c = int.Parse(data["scoreC"].ToString());
				}

				pvpRankerData[total]=ranker;
				if(ranker.userid == DataHelper.LoadInt("USER_ID", 0)){
					pvpRankerMe = ranker;
				}

				total++;
			}
			// Trims the array to the kept entries. For example, 100 results with 3 skipped leaves
			// 97.
			Array.Resize(ref pvpRankerData, total);

			Debug.LogError("USER_ID="+DataHelper.LoadInt("USER_ID", 0));
			// When a user id is saved but not in the list, the player's own info is fetched, and
			// rank is set to 1000 instead of a real position.
			if(pvpRankerMe == null && DataHelper.LoadInt("USER_ID", 0) != 0){
				
				www = new WWW("http://open.tallaren.com/wc4/getUserBattleInfo.do?gameID=YOUR_GAME_ID&userID="+DataHelper.LoadInt("USER_ID", 0));
				yield return www;
				if(www.error == null){
					str = www.text.Trim();
					json = (Hashtable)MiniJSON.jsonDecode(str);
					pvpRankerMe = new PVPRanker();
					data = (Hashtable)((Hashtable)json["data"])["score"];
					pvpRankerMe.score_a = int.Parse(data["scoreA"].ToString());
					pvpRankerMe.score_b = int.Parse(data["scoreB"].ToString());
					pvpRankerMe.score_c = int.Parse(data["scoreC"].ToString());
					pvpRankerMe.value = int.Parse(data["extend_0"].ToString());
					data = (Hashtable)((Hashtable)json["data"])["userinfo"];
					pvpRankerMe.nickname = data["nickname"].ToString();
					pvpRankerMe.headimgurl = data["headimgurl"].ToString();
					pvpRankerMe.userid = int.Parse(data["userid"].ToString());
					pvpRankerMe.rank = 1000;
				}

			}

			// Reached only when the first request succeeds; on that error the callback is never
			// invoked.
			_onRankData(pvpRankerData);
		}


	}



	public static List<Ranker> GetRankList()
	{
		return rankers;
	}

	public static Ranker GetSelfRank()
	{
		string name = DataHelper.LoadString("nickName",string.Empty);

		// The player always gets id 10000 and the rank last computed by UpdateMyRank.
		Ranker re_self = new  Ranker(10000,myRank,name,DataClassic.HistoryKills,DataClassic.HistoryScore);

		return re_self;
	}

	//决算这周玩家的排名
	public static void UpdateMyRank()
	{
		Ranker myself = GetSelfRank();

		// Uses the score of the last element, which must be the lowest in the list.
		int minNum = rankers[rankers.Count-1].score; //最后一名的积分

		int selfScore = myself.score;                //玩家自己的积分

		int offset = minNum - selfScore;

		if (offset>=0) //比最后一名还低 保底规则 每低50分,排名-1
		{
			// Example: last rival 100, player 0, offset 100 gives 200+2=202. An offset of 0 to 49
			// gives 200, which the next line lifts to 201; a tie with the last rival also lands
			// here.
			myRank = maxRankNum + (offset/50);
			myRank = Mathf.Max(maxRankNum+1,myRank); //排名最小为201名
		}
		else
		{
			//从最后一名开始往前，跟每个玩家进行比较
			for (int i = rankers.Count-1; i >= 0; i--) 
			{
				// Walks upward from the last rival. At the first rival who scores more, the player
				// overwrites the slot just below and takes rank i+2. If nobody scores more, slot 0
				// is overwritten and the rank is 1. The list keeps its size, the displaced rival
				// is lost, and this change is not saved.
				Ranker tempRank = rankers [i];
				if (selfScore < tempRank.score) 
				{
					rankers [i + 1] = myself;   //后一名继承现在玩家
					myRank = (i + 1 + 1);
					break;
				}
				else if (i == 0) 
				{
					rankers [i] = myself;       //第一名替换为玩家
					myRank = (i + 1);
				}
			}
		}
	}

	static void LoadFromLocal(string dataStr)
	{
		// Appends to rankers and expects exactly the keys that GenerateRankers writes.
		ArrayList rankArr = (ArrayList)MiniJSON.jsonDecode (dataStr);
		for (int i = 0; i < rankArr.Count; i++) 
		{
			Hashtable data = (Hashtable)rankArr[i];
			int id = int.Parse(data["id"].ToString());
			int rank = int.Parse(data["rank"].ToString());
			string name = data["name"].ToString();
			int kills = int.Parse(data["kills"].ToString());
			int score = int.Parse(data["score"].ToString());

			Ranker ranker = new Ranker(id,rank,name,kills,score);

			rankers.Add (ranker);
		}
	}

	static void LoadNamePool()
	{
		TextAsset ta = Resources.Load<TextAsset> ("File/Name");
		Hashtable json = (Hashtable)MiniJSON.jsonDecode (ta.text);
		strArr_a = (ArrayList)json["arr_a"];
		strArr_b = (ArrayList)json["arr_b"];
		strArr_c = (ArrayList)json["arr_c"];
		strArr_d = (ArrayList)json["arr_d"];
	}

	//随机生成玩家排名
	static void GenerateRankers()
	{
		ArrayList dataArr = new ArrayList ();
		// Rivals start 2,000,000 to 2,009,999 above the player's history score. Each step
		// subtracts 9850 to 9999, so the 200th rival still ends roughly 10,199 to 49,849 above it.
		int score = DataClassic.HistoryScore + UnityEngine.Random.Range(2000000,2010000);
		int kills = DataClassic.HistoryKills + UnityEngine.Random.Range(1000,1050);
		for (int i = 0; i < maxRankNum; i++) 
		{
			int id = i;
			int rank = i;
			string name = RandomName ();
			int rankerKills = kills;
			int rankerScore = score;
			// Values are decreased after the current rival copies them, so rival 0 keeps the
			// starting values.
			score = score - 9850 - UnityEngine.Random.Range (0, 150); //越往后分数越少
			// Range(0,2) gives 0 or 1, so kills fall by 4 or 5 per rival.
			kills = kills - 4 - UnityEngine.Random.Range(0,2);  //越往后击败越少～些
			Ranker ranker = new Ranker (id,rank,name, rankerKills, rankerScore);
			rankers.Add (ranker);

			Hashtable data = new Hashtable ();
			data ["id"] = id;
			data ["rank"] = rank;
			data ["name"] = name;
			data ["kills"] = rankerKills;
			data ["score"] = rankerScore;
			dataArr.Add (data);
		}
		string dataStr = MiniJSON.jsonEncode (dataArr);
		DataHelper.Save ("localRankers",dataStr);
	}

	public static string RandomName()
	{
		// The integer Range excludes its maximum, so p is 0 to 3 and picks one of four
		// combinations.
		int p = UnityEngine.Random.Range (0,4);

		string name = "name";
		if (p == 0) 
		{
			string str_a = strArr_a[UnityEngine.Random.Range(0,strArr_a.Count)].ToString();
			string str_b = strArr_b[UnityEngine.Random.Range(0,strArr_b.Count)].ToString();
			string str_c = strArr_c[UnityEngine.Random.Range(0,strArr_c.Count)].ToString();

			name = str_a + str_b + str_c;
		}
		else if (p == 1) 
		{
			string str_a = strArr_a[UnityEngine.Random.Range(0,strArr_a.Count)].ToString();
			string str_d = strArr_d[UnityEngine.Random.Range(0,strArr_d.Count)].ToString();

			name = str_a + str_d;
		}
		else if (p == 2) 
		{
			string str_b = strArr_b[UnityEngine.Random.Range(0,strArr_b.Count)].ToString();
			string str_c = strArr_c[UnityEngine.Random.Range(0,strArr_c.Count)].ToString();

			name = str_b + str_c;
		}
		else if (p == 3) 
		{
			string str_b = strArr_b[UnityEngine.Random.Range(0,strArr_b.Count)].ToString();
			string str_d = strArr_d[UnityEngine.Random.Range(0,strArr_d.Count)].ToString();

			name = str_b + str_d;
		}

		return name;
	}

	public static void SetName(string nameStr)
	{
		// The name saved here is what GetSelfRank later reads as the player's name.
		DataHelper.Save("nickName",nameStr);
	}

}

/*
 * Shows the PVP leaderboard. The first Open builds the panel and requests the top 100 rankers, and
 * the reply fills the list one row per frame, followed by the player's own row. Closing hides the
 * panel and returns to ViewReady with its current type.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class ViewPVPRank
{
	static GameObject panel;
	static Transform list_panel;
	static int list_len = 10;
	/// <summary>
	/// Init runs only while panel is null, so the leaderboard request is made once and later Opens
	/// show the rows already built.
	/// </summary>
	public static void Open()
	{
		if (panel == null)
		{
			Init();
		}
		panel.SetActive(true);
	}
	static string nickName;
	
	/// <summary>
	/// rank list
	/// </summary>
	/// <returns></returns>
	private static IEnumerator initRankList()
	{
		list_content = list_panel.Find("scroll/viewPort/content");
		list_item_0 = list_content.Find("item");
		// Detaching the template keeps it out of the list while clones are added; it is hidden and
		// destroyed after the loop.
		list_item_0.transform.SetParent(null);
		// i is the 1-based position in the array, so a skipped null entry still uses up its rank
		// number; if entry 2 is null, the next row is shown as rank 3.
		for (int i = 1; i <= _ranklist.Length; i++)
		{
			// Yields once per entry so a long list is built across frames instead of all in one.
			yield return 1;
			if (_ranklist[i-1] == null)
			{
				continue;
			}

			GameObject tempObj = UnityEngine.Object.Instantiate(list_item_0.gameObject);
			tempObj.transform.SetParent(list_content);
			tempObj.transform.SetSiblingIndex(i);
			tempObj.GetComponent<RectTransform>().localScale = Vector3.one;
			tempObj.GetComponent<RectTransform>().localPosition = Vector3.zero;
			tempObj.name = "item_" + i;

			tempObj.transform.Find("name").GetComponent<Text>().text = _ranklist[i-1].nickname;
			tempObj.transform.Find("win_loss_draw").GetComponent<Text>().text = _ranklist[i-1].score_a + "/" + _ranklist[i-1].score_b + "/" + _ranklist[i-1].score_c;
			tempObj.transform.Find("score").GetComponent<Text>().text = _ranklist[i-1].value + "";
			// Ranks 1 to 3 switch on a medal object, and any other rank shows its number as text.
			switch (i)
			{
				case 1:
					tempObj.transform.Find("rank/rank_one").gameObject.SetActive(true);					
					break;
				case 2:
					tempObj.transform.Find("rank/rank_two").gameObject.SetActive(true);					
					break;
				case 3:
					tempObj.transform.Find("rank/rank_three").gameObject.SetActive(true);
					break;
				default:
					tempObj.transform.Find("rank/rank").gameObject.SetActive(true);				
					tempObj.transform.Find("rank/rank").GetComponent<Text>().text = i + "";
					break;
			}
		}
		list_item_0.gameObject.SetActive(false);
		UnityEngine.Object.Destroy(list_item_0.gameObject);
		RefreshMe();
	}

	/// <summary>
	/// Fills the fixed "me" row from DataRank.pvpRankerMe and does nothing if it is null. Ranks
	/// above 100 show as 100+, so rank 150 reads 100+ while rank 42 reads 42.
	/// </summary>
	private static void RefreshMe()
	{
		var tempObj = list_panel.Find("me");
		PVPRanker ranker = DataRank.pvpRankerMe;
		if (ranker == null)
		{
			return;
		}
		tempObj.Find("name").GetComponent<Text>().text = ranker.nickname;
		tempObj.Find("win_loss_draw").GetComponent<Text>().text = ranker.score_a + "/" + ranker.score_b + "/" + ranker.score_c;
		tempObj.Find("score").GetComponent<Text>().text = ranker.value + "";
		switch (ranker.rank)
		{
			case 1:
				tempObj.Find("rank/rank_one").gameObject.SetActive(true);
				break;
			case 2:
				tempObj.Find("rank/rank_two").gameObject.SetActive(true);
				break;
			case 3:
				tempObj.Find("rank/rank_three").gameObject.SetActive(true);
				break;
			default:
				tempObj.Find("rank/rank").gameObject.SetActive(true);
                if (ranker.rank > 100)
                {
                    tempObj.Find("rank/rank").GetComponent<Text>().text = "100+";
                }
                else
                {
                    tempObj.Find("rank/rank").GetComponent<Text>().text = ranker.rank + "";
                }
				break;
		}
	}

	/// <summary>
	/// draw rankList
	/// </summary>
	/// <param name="ranklist"></param>
	private static void RefreshList(PVPRanker[] ranklist)
	{
		_ranklist = ranklist;
		CoroutineRunner.StartCoroutineRunner(initRankList());
	}
	/// <summary>
	/// init and request data from server
	/// </summary>
	static void Init()
	{
		panel = ViewRoot.GetPanel("ViewPVPRank");
		list_panel = panel.transform.Find("panel");

		Button closeButton = panel.transform.Find("btn_close").GetComponent<Button>();
		closeButton.onClick.AddListener(Close);

		DataRank.GetPVPRankList(RefreshList, 100);
	}


	static void Close()
	{
		panel.SetActive(false);

		ViewReady.Open(ViewReady.curType);
	}
  

	static PVPRanker[] _ranklist;
	static Transform list_content;
	static Transform list_item_0;
}

/*
 * Shows a leaderboard panel whose rows are cloned once, on first open, from a template and
 * labelled item_1 up to the maximum rank count. Each Open copies the current rank list into those
 * rows by name and fills a separate row for the player. Closing hides the panel and reopens
 * ViewReady.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ViewRank {

	public ViewRank () {}

	static GameObject panel;
	static Transform list_panel;

	static string nickName;

	static Transform list_content;
	static Transform list_item_0;

	public static void Open () {
		if(panel == null) {
			Init ();
		}

		panel.SetActive(true);

		RefreshList ();
		RefreshMe ();
	}

	static void initRankList () {
		list_content = list_panel.Find ("scroll/viewPort/content");
		list_item_0 = list_content.Find ("item");

		// Ranks 1 to 3 get badge objects and later ranks get a numeric label. Each clone is named
		// item_i, and RefreshList finds it by that name.
		for (int i = 1; i <= DataRank.maxRankNum; i++) {
			GameObject tmp = GameObject.Instantiate (list_item_0.gameObject);
			tmp.transform.SetParent (list_content);
			tmp.transform.SetSiblingIndex (i);
			tmp.GetComponent<RectTransform>().localScale = Vector3.one;
			tmp.GetComponent<RectTransform>().localPosition = Vector3.zero;
			tmp.name = "item_" + (i);

			tmp.transform.Find ("name").GetComponent<Text> ().text = "--";
			tmp.transform.Find ("kill").GetComponent<Text> ().text = "--";
			tmp.transform.Find ("score").GetComponent<Text> ().text = "--";

			switch (i) {
			case 1:
				tmp.transform.Find ("rank/rank_one").gameObject.SetActive (true);
				break;
			case 2:
				tmp.transform.Find ("rank/rank_two").gameObject.SetActive (true);
				break;
			case 3:
				tmp.transform.Find ("rank/rank_three").gameObject.SetActive (true);
				break;
			default:
				tmp.transform.Find ("rank/rank").gameObject.SetActive (true);
				tmp.transform.Find ("rank/rank").GetComponent<Text> ().text = (i) + string.Empty;
				break;
			}
		}

		// Once the clones exist, the template is hidden and destroyed, so it is never shown as a
		// row.
		list_item_0.gameObject.SetActive (false);
		GameObject.Destroy (list_item_0.gameObject);
	}

	static void RefreshMe () {
		Transform tf = list_panel.Find ("me");
		Ranker self = DataRank.GetSelfRank ();

		tf.Find ("name").GetComponent<Text>().text = self.name;
		tf.Find ("kill").GetComponent<Text>().text = self.kills + string.Empty;
		tf.Find ("score").GetComponent<Text>().text = self.score + string.Empty;

		tf.Find ("rank/rank_one").gameObject.SetActive (false);
		tf.Find ("rank/rank_two").gameObject.SetActive (false);
		tf.Find ("rank/rank_three").gameObject.SetActive (false);
		tf.Find ("rank/rank").gameObject.SetActive (false);
		// All four markers are hidden first, because this row is reused on every open and may
		// still show an earlier rank.
		switch (self.rank) {
		case 1:
			tf.Find ("rank/rank_one").gameObject.SetActive (true);
			break;
		case 2:
			tf.Find ("rank/rank_two").gameObject.SetActive (true);
			break;
		case 3:
			tf.Find ("rank/rank_three").gameObject.SetActive (true);
			break;
		default:
			tf.Find ("rank/rank").gameObject.SetActive (true);
			// A score of zero shows dashes in place of a rank number.
			if (self.score == 0) {
				tf.Find ("rank/rank").GetComponent<Text> ().text = "---";
			} else {
				tf.Find ("rank/rank").GetComponent<Text> ().text = self.rank + string.Empty;
			}
			break;
		}
	}

	static void RefreshList() {
		List<Ranker> lst = DataRank.GetRankList ();
		for (int i = 0; i < lst.Count; i++) {
			Ranker d = lst [i];
			// Rows without an entry keep their earlier text, and entries past the cloned rows are
			// skipped by the null check.
			Transform tf = list_content.Find ("item_" + (i + 1));
			if (tf != null) {
				tf.Find ("name").GetComponent<Text> ().text = d.name;
				tf.Find ("kill").GetComponent<Text> ().text = d.kills + string.Empty;
				tf.Find ("score").GetComponent<Text> ().text = d.score + string.Empty;
			}
		}
	}

	static void Init() {
		panel = ViewRoot.GetPanel ("ViewRank");
		list_panel = panel.transform.Find ("panel");

		panel.transform.Find ("btn_close").GetComponent<Button> ().onClick.AddListener (Close);

		// Needs list_panel, so it runs after the lookup above.
		initRankList ();
	}

	static void Close() {
		panel.SetActive (false);
		// Returns to the ready view with its stored type.
		ViewReady.Open (ViewReady.curType);
	}
}

/*
 * Shows a pausing popup with a level's three task goals and rewards. Open pauses the game with
 * Time.timeScale = 0 and uses unscaled tweens. Close restores the time scale and runs the callback
 * given to Open. When opened in game with NetTimeUtil.isBlack set, it also offers a gift pack
 * whose purchase callback closes the popup.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ViewLevelTask 
{
	private static GameObject panel;

	private static Transform content;

	private static Text title;

	/// <summary>
	/// Three rows found as task_0 to task_2 in Init; Open fills goal and reward text for each.
	/// </summary>
	private static GameObject[] task = new GameObject[3];

	private static RectTransform continueLabel;

	private static GameObject btn_buy;

	private static GameObject price;

	private static UnityEngine.Events.UnityAction callBack = null;

	private static void Init()
	{
		panel = ViewRoot.GetPanel("ViewLevelTask");
		content = panel.transform.Find("content");
		title = content.Find("title/label").GetComponent<Text>();
		Button btn_close = panel.transform.Find("bg").GetComponent<Button>();
		btn_close.onClick.AddListener(Close);
		for (int i = 0; i < 3; i++)
		{
			task[i] = content.Find("panel/task_" + i).gameObject;
		}

		continueLabel = content.Find("continue").GetComponent<RectTransform>();

		btn_buy = content.Find("buy").gameObject;
		btn_buy.GetComponent<Button>().onClick.AddListener(BuyPack);
		price = content.Find("price").gameObject;
	}

	private static void BuyPack()
	{
		DataShop.Buy("DDXZ.And.V1.GiftPack3", 0, () => Close());
	}
	
	/// <summary>
	/// Opens lazily like the other views. Because timeScale is set to 0 here, the slide-in and the
	/// buy button pulse use SetUpdate(true) so they still play.
	/// </summary>
	public static void Open(bool isInGame = true, UnityEngine.Events.UnityAction call = null)
	{
		if(panel == null)
		{
			Init();
		}

		panel.SetActive(true);
		content.localPosition = new Vector3(0, 900, 0);
		content.DOLocalMoveY(0, 0.3f).SetUpdate(true);

		Level level = DataLevel.Current.GetLevel(GameAttribute.CurLevelID);
		title.text = "第" + level.fileID + "关关卡任务";

		// Game mode 2 shows all three goal values. Other modes give the first task fixed text and
		// leave goal[0] unused.
		if(level.gameMode == 2)
		{
			task[0].transform.Find("goal").GetComponent<Text>().text = "撞击" + level.goal[0] + "个";
			task[1].transform.Find("goal").GetComponent<Text>().text = "撞击" + level.goal[1] + "个";
			task[2].transform.Find("goal").GetComponent<Text>().text = "撞击" + level.goal[2] + "个";

		}
		else
		{
			task[0].transform.Find("goal").GetComponent<Text>().text = "闯关成功";
			task[1].transform.Find("goal").GetComponent<Text>().text = "获得" + level.goal[1] + "积分";
			task[2].transform.Find("goal").GetComponent<Text>().text = "消灭怪物" + level.goal[2] + "个";
		}

		task[0].transform.Find("reward").GetComponent<Text>().text = "x" + level.reward[0];
		task[1].transform.Find("reward").GetComponent<Text>().text = "x" + level.reward[1];
		task[2].transform.Find("reward").GetComponent<Text>().text = "x" + level.reward[2];

		Time.timeScale = 0;
		// Outside a game, or without isBlack, the continue label sits at -220 and the buy button
		// and price are hidden. With isBlack in game the label moves to -590 and is dimmed to 0.3
		// alpha.
		if (isInGame == false)
		{
			continueLabel.anchoredPosition = new Vector2(0, -220);
			btn_buy.SetActive(false);
			price.SetActive(false);
		}
		else if (NetTimeUtil.isBlack)
		{
			continueLabel.anchoredPosition = new Vector2(0, -590);
			continueLabel.GetComponent<Text>().color = new UnityEngine.Color(1, 1, 1, 0.3f);
			btn_buy.SetActive(true);
			btn_buy.transform.DOKill();
			btn_buy.transform.DOPunchScale(new Vector3(0.1f, 0.1f, 0), 0.35f, 2).SetLoops(-1).SetUpdate(true);
			price.SetActive(true);
		}
		else
		{
			continueLabel.anchoredPosition = new Vector2(0, -220);
			continueLabel.GetComponent<Text>().color = UnityEngine.Color.white;
			btn_buy.SetActive(false);
			price.SetActive(false);
		}

		// Replaced on every Open. Close invokes it, including the Close reached through BuyPack's
		// purchase callback.
		callBack = call;
	}

	/// <summary>
	/// Hides the panel without restoring Time.timeScale and without running callBack.
	/// </summary>
	public static void SimpleClose()
	{
		panel.SetActive(false);
	}

	private static void Close()
	{
		Time.timeScale = 1;
		panel.SetActive(false);
		if (callBack != null)
		{
			callBack();
		}
	}
}

/*
 * Runs a static power-up upgrade panel in which each row is cloned from one template item, filled
 * from the type 1 entries of DataPowerUp and wired to coin or paid upgrade buttons. Open builds
 * the panel on first use, slides it in and starts the icon spins. A successful upgrade rebuilds
 * the rows, so buttons and levels stay current. Close stops the spins, slides the panel out and
 * hands control back to ViewReady.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ViewProp {

	public ViewProp () {}

	static GameObject panel;
	static GameObject item;
	static Transform itemParent;
	/// <summary>
	/// Holds the looping icon rotations started by UIAni, so that Close can kill them.
	/// </summary>
	static List<Tweener> tweens = new List<Tweener> ();
	static Dictionary<string,int> buyType;
	static TweenCallback callBack;
	/// <summary>
	/// Duration in seconds of every slide-in and slide-out tween.
	/// </summary>
	static float time = 0.3f;

	public static void Init () {
		panel = ViewRoot.GetPanel ("ViewProp");
		panel.transform.Find ("btn_close").GetComponent<Button>().onClick.AddListener(Close);

		item = panel.transform.Find ("prop_panel/scroll/viewPort/content/item").gameObject;
		itemParent = item.transform.parent;

		// The template is switched before any cloning, so every row cloned later gets the same
		// button style.
		if (AndroidInterface.Instance.ISUnicom ()) {
			item.transform.Find ("btn_rmb_upgrade/style_b").gameObject.SetActive(false);
			item.transform.Find ("btn_rmb_upgrade/style_a").gameObject.SetActive (true);
		} else {
			item.transform.Find ("btn_rmb_upgrade/style_b").gameObject.SetActive(true);
			item.transform.Find ("btn_rmb_upgrade/style_a").gameObject.SetActive (false);
		}

		initData ();
	}

	/// <summary>
	/// Starts one endless linear rotation per row background, turning 360 degrees every 3 seconds
	/// with incremental loops, so the spin never snaps back.
	/// </summary>
	static void UIAni () {
		for (int i = 0; i < itemParent.childCount; i++) {
			var t = itemParent.GetChild (i).Find ("icon_bg");
			var tween = t.DOLocalRotate (new Vector3 (0, 0, 360), 3, RotateMode.LocalAxisAdd).SetLoops (-1, LoopType.Incremental).SetEase (Ease.Linear);
			tweens.Add (tween); 
		}
	}

	/// <summary>
	/// 初始化数据.
	/// </summary>
	static void initData () {
		int index = 0;

		// index counts only the type 1 power-ups. Existing children are reused in order, and a
		// clone is added only when the count passes the child count, so the template itself
		// becomes the first row.
		foreach (var p in DataPowerUp.PowerUpDic) {
			var d = p.Value;
			if (d.type != 1) {
				continue;
			}

			index++;

			GameObject tmpItem;
			if (itemParent.childCount < index) {
				tmpItem = GameObject.Instantiate (item);
				tmpItem.transform.SetParent (itemParent);
				tmpItem.transform.localScale = new Vector3 (1, 1, 1);
				tmpItem.transform.localRotation = Quaternion.identity;
				tmpItem.transform.localPosition = Vector3.zero;
			} else {
				tmpItem = itemParent.GetChild (index - 1).gameObject;
			}
			tmpItem.transform.Find ("progress_bg/value").GetComponent<Text>().text = d.level + "/10";
			tmpItem.transform.Find("progress_bg/progress").GetComponent<Image>().fillAmount = d.level / 10f;
			tmpItem.transform.Find ("desc").GetComponent<Text>().text = d.des;
			// At max level the cost text becomes a fixed label, the paid button is hidden and no
			// listeners are added, so a maxed row cannot be clicked.
			tmpItem.transform.Find ("btn_coin_upgrade/cost").GetComponent<Text>().text = d.level == d.maxLevel ? "满级" : string.Empty + d.CoinCast;
			tmpItem.transform.Find ("btn_coin_upgrade").GetComponent<Button>().onClick.RemoveAllListeners ();
			tmpItem.transform.Find ("btn_rmb_upgrade").gameObject.SetActive (d.level == d.maxLevel ? false : true);
			tmpItem.transform.Find ("btn_rmb_upgrade").GetComponent<Button>().onClick.RemoveAllListeners ();

			tmpItem.transform.Find ("icon").GetComponent<Image>().sprite = GameRes.GetIcon (d.id);

			if (d.level != d.maxLevel) {
				tmpItem.transform.Find ("btn_rmb_upgrade").GetComponent<Button>().onClick.AddListener (Click);
				tmpItem.transform.Find ("btn_coin_upgrade").GetComponent<Button>().onClick.AddListener (Click);
			}

			// Click reads the id back from this name.
			tmpItem.name = "item_" + d.id;
			tmpItem.SetActive (true);
		}

		// Each DestroyImmediate lowers childCount at once, so removing at the same index clears
		// the extra rows until the count equals the number filled.
		while (index < itemParent.childCount) {
			GameObject.DestroyImmediate (itemParent.GetChild (index).gameObject);
		}
	}

	static void Click() {
		string name = EventSystem.current.currentSelectedGameObject.transform.parent.gameObject.name;
		string buyType = EventSystem.current.currentSelectedGameObject.name;

		Debug.Log ("name=" + name + ",type=" + buyType);

		// Strips the five-character "item_" prefix: "item_12" gives 12.
		int id = int.Parse (name.Substring (5, name.Length - 5));

		if (DataPowerUp.GetPowerUp(id).level == DataPowerUp.GetPowerUp(id).maxLevel) {
			return;
		}

		// The clicked button's own name picks the payment path.
		switch (buyType) {
		case "btn_rmb_upgrade":
			if (AndroidInterface.Instance.ISUnicom ()) {
				DataShop.Buy ("DDXZ.And.V1.FullPropDiamond", id, UpSuccess);
			} else {
				DataShop.Buy ("DDXZ.And.V1.FullProp1", id, UpSuccess);
			}

			break;
		case "btn_coin_upgrade":
			// Coins are taken only when there are enough of them. The upgrade and the refresh
			// follow straight away, while the paid path waits for the UpSuccess callback.
			if (Player.CoinEnough (DataPowerUp.GetPowerUp (id).CoinCast)) {
				Player.ModifyCoin (-DataPowerUp.GetPowerUp (id).CoinCast);
				DataPowerUp.Upgrade (id);
				UpSuccess ();
			}
			break;
		}
	}

	static void UpSuccess() {
		ViewWidget.ShowSuccessTip (0, 100);
		initData ();
	}

	public static void Open() {
		if(panel == null) {
			Init ();
		}

		panel.SetActive (true);
		// The panel starts 1280 units up and the close button 70 below, and both slide into place
		// over the shared time.
		panel.transform.Find ("prop_panel").GetComponent<RectTransform> ().anchoredPosition = new Vector3 (0, 1280, 0);
		panel.transform.Find ("prop_panel").GetComponent<RectTransform> ().DOAnchorPosY (0, time);

		panel.transform.Find ("btn_close").GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -70, 0);
		panel.transform.Find ("btn_close").GetComponent<RectTransform>().DOAnchorPosY(90, time);

		UIAni ();
	}

	public static void Close() {
		for (int i = 0; i < tweens.Count; i++) {
			tweens [i].Kill ();
		}
		tweens.Clear ();

		panel.transform.Find ("prop_panel").GetComponent<RectTransform> ().DOAnchorPosY (1280, time);

		// The return to ViewReady and the hiding run only after the close button's slide-out
		// finishes.
		panel.transform.Find ("btn_close").GetComponent<RectTransform>().DOAnchorPosY(-70, time).OnComplete (delegate() {
			ViewReady.Open(ViewReady.curType);
			panel.SetActive(false);
		});
	}
}

/*
 * Runs the home screen as static state that is built once and refreshed on every Open. Open calls
 * Init only while panel is null, so button listeners are wired a single time, and then it resets
 * badges, pack buttons and mode locks from game data. Most navigation goes through CloseThisAndDo,
 * which slides the left and right columns out, hides the panel and then opens the next view.
 * OpenInAnim slides the columns back in and then runs CheckPopUp, which may show one sign-in or
 * card popup. SetSkipMap changes what the next pass-mode click does.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ViewHome 
{
	/// <summary>
	/// Stays null until Init runs, and Open tests it to decide whether to initialise; every other
	/// member assumes it is set.
	/// </summary>
	private static GameObject panel;

	private static Button btn_achv;

	private static Button btn_pass_pack;

	private static Button btn_discount_pack;

	private static Button btn_spring_pack;

	private static Button btn_may_pack;

	private static Button btn_enter_classic;

	private static Button btn_enter_pvp;

	/// <summary>
	/// Set by SetSkipMap and cleared by the next ClickPassModel, so it affects only one click.
	/// </summary>
	private static bool skipMap;

	/// <summary>
	/// Listeners are added here with AddListener and never removed, so calling Init a second time
	/// would fire each handler twice per click.
	/// </summary>
	private static void Init()
	{
		panel = ViewRoot.GetPanel("ViewHome");

		//右
		{
			Button button = panel.transform.Find("right/btn_customer").GetComponent<Button>();
			button.onClick.AddListener(ClickCustomer);

			Button btnShop = panel.transform.Find("right/btn_store").GetComponent<Button>();
			// Wrapped in CloseThisAndDo so the home panel slides out before the store opens.
			// Customer, gift, month card and the pack buttons instead open on top of the
			// still-visible home panel.
			btnShop.onClick.AddListener(delegate { CloseThisAndDo(ClickStore); });

			Button btnGift = panel.transform.Find("right/btn_gift").GetComponent<Button>();
			btnGift.onClick.AddListener(ClickGift);

			Button btnLegent = panel.transform.Find("right/btn_legendary").GetComponent<Button>();
			btnLegent.onClick.AddListener(delegate { CloseThisAndDo(ClickLegent); });
		}

		//左
		{
			btn_achv = panel.transform.Find("left/btn_achv").GetComponent<Button>();
			btn_achv.onClick.AddListener(delegate { CloseThisAndDo(ClickAchv); });

			btn_spring_pack = panel.transform.Find("right/btn_spring_pack").GetComponent<Button>();
			btn_spring_pack.onClick.AddListener(ClickSpringPack);

			btn_may_pack = panel.transform.Find("right/btn_may_pack").GetComponent<Button>();
			btn_may_pack.onClick.AddListener(delegate { CloseThisAndDo(ClickMayDay); });


			Button btn_monthCard = panel.transform.Find("right/btn_month_card").GetComponent<Button>();
			btn_monthCard.onClick.AddListener(delegate { ViewMonthCard.Open(); });

			Button btn_luckDraw = panel.transform.Find("left/btn_draw").GetComponent<Button>();
			btn_luckDraw.onClick.AddListener(delegate { CloseThisAndDo(ClickDraw); });

			Button btn_opiton = panel.transform.Find("left/btn_option").GetComponent<Button>();
			btn_opiton.onClick.AddListener(delegate { CloseThisAndDo(ClickOption); });

			Button btn_task = panel.transform.Find("left/btn_task").GetComponent<Button>();
			btn_task.onClick.AddListener(delegate { CloseThisAndDo(ClickTask); });

			btn_discount_pack = panel.transform.Find("left/btn_discount_pack").GetComponent<Button>();
			btn_discount_pack.onClick.AddListener(ClickDiscountPack);

			btn_pass_pack = panel.transform.Find("left/btn_pass_pack").GetComponent<Button>();
			btn_pass_pack.onClick.AddListener(ClickPassPack);

			// Attaches the ShakeEffect component to the pass pack button.
			btn_pass_pack.gameObject.AddComponent<ShakeEffect>();
		}

		//底
		{
			Button btn_modeSingle = panel.transform.Find("bottom/btn_enter_pass").GetComponent<Button>();
			btn_enter_pvp = panel.transform.Find("bottom/btn_enter_pvp").GetComponent<Button>();
			btn_enter_classic = panel.transform.Find("bottom/btn_enter_classic").GetComponent<Button>();

			btn_modeSingle.onClick.AddListener(ClickPassModel);
			btn_enter_pvp.onClick.AddListener(ClickCPVPModel);
			btn_enter_classic.onClick.AddListener(ClickClassicModel);
		}
	}

	private static void ClickCustomer()
	{
		ViewCustomer.Open();
	}

	private static void ClickPassPack()
	{
		// When doubleBlack is true the click buys directly with no pack view; Open shows the
		// button's price label under the same flag.
		if (NetTimeUtil.doubleBlack == true)
		{
			DataShop.Buy("DDXZ.And.V1.GiftPack3", 0, null);
		}
		else
		{
			ViewGiftbag.OpenPassPack();
		}
	}

	private static void ClickDiscountPack()
	{
		// Passes HideDiscountPack as the callback that hides the discount button.
		ViewGiftbag.OpenHotPack(HideDiscountPack);
	}

	private static void HideDiscountPack()
	{
		btn_discount_pack.gameObject.SetActive(false);
	}

	private static void ClickSpringPack()
	{
		ViewGiftbag.OpenDiamondPack(BuySpringPackSuccess);
	}

	private static void ClickMayDay()
	{
		ViewMayDay.Open();
	}

	private static void BuySpringPackSuccess()
	{
		btn_spring_pack.gameObject.SetActive(false);
	}

	private static void CheckTaskNew()
	{
		panel.transform.Find("left/btn_task/new_bg").gameObject.SetActive(ViewDailyTask.CheckNew());
	}

	private static void CheckAchvNew()
	{
		panel.transform.Find("left/btn_achv/new_bg").gameObject.SetActive(ViewAchv.CheckNew());
	}

	private static void CheckDrawNew()
	{
		// The draw button's first child serves as its badge and is shown only while at least one
		// free draw remains.
		panel.transform.Find("left/btn_draw").GetChild(0).gameObject.SetActive(DataProp.LuckDrawHasFree > 0);
	}

	public static void CheckSpringPack()
	{
		if (btn_spring_pack == null) return;
		ShopItem item3 = DataShop.GetShopItem("DDXZ.And.V1.Diamond3");
		// The button shows only during springSale and while the Diamond3 item has a buyCount below
		// 1. For example, buyCount 0 shows it and buyCount 1 hides it. Returns early if Init has
		// not yet assigned the button.
		if (NetTimeUtil.springSale == true && item3.buyCount < 1)
		{
			btn_spring_pack.gameObject.SetActive(true);
		}
		else
		{
			btn_spring_pack.gameObject.SetActive(false);
		}
	}

	public static void Open()
	{
		if(panel == null)
		{
			Init();
		}

		ViewTitle.Open();
		OpenInAnim();
		ViewGuide.CheckViewGuide();
		NetTimeUtil.CheckNewDay();
		CheckTaskNew();
		CheckAchvNew();
		CheckDrawNew();

		btn_achv.gameObject.SetActive(DataGuide.achvSysIsOpen);

		//直购关卡礼包
		btn_pass_pack.transform.Find("price").gameObject.SetActive(NetTimeUtil.doubleBlack);

		//热卖礼包
		ShopItem item6 = DataShop.GetShopItem("DDXZ.And.V1.GiftPack6");
		// Hidden once the GiftPack6 item has been bought at least once.
		btn_discount_pack.gameObject.SetActive(item6.buyCount < 1);

		CheckSpringPack();

		//五一节礼包
		btn_may_pack.gameObject.SetActive(NetTimeUtil.isMayDay);

		//经典模式
		if (DataLevelNormal.Instance.TargetLevID < 10)
		{
			btn_enter_classic.transform.Find("lock").gameObject.SetActive(true);
		}
		else
		{
			btn_enter_classic.transform.Find("lock").gameObject.SetActive(false);
		}

		//pvp模式
		if (DataLevelNormal.Instance.TargetLevID < 20)
		{
			btn_enter_pvp.transform.Find("lock").gameObject.SetActive(true);
		}
		else
		{
			btn_enter_pvp.transform.Find("lock").gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Shared slide duration for OpenInAnim and CloseThisAndDo; FadeToMap waits a fixed 0.2 s
	/// instead of reading this field.
	/// </summary>
	private static float time = 0.2f;

	private static void OpenInAnim()
	{
		panel.SetActive(true);
		// Slides the columns in to ±45, where CloseThisAndDo moves them out to ±100. CheckPopUp is
		// hooked only to the left column's tween.
		panel.transform.Find("right").GetComponent<RectTransform>().DOAnchorPosX(-45, time);
		panel.transform.Find("left").GetComponent<RectTransform>().DOAnchorPosX(45, time).OnComplete(() =>
		{
			CheckPopUp();
		});
	}

	private static void CheckPopUp()
	{
		// No popups while TargetLevID is 4 or less.
		if (DataLevelNormal.Instance.TargetLevID <= 4)
		{
			return;
		}

		// Checks run in priority order: sign-in, then lifelong card reward, month card expiry and
		// month card reward, with at most one shown per call. The reward branches grant diamonds
		// and call OpenInAnim, which runs CheckPopUp again, so another pending popup can follow.
		if (DataSign.CheckSignAvaible() == true)
		{
			CloseThisAndDo(delegate { ViewSign.Open(); });
			return;
		}

		if (DataShop.CheckLifelongCardReward())
		{
			CloseThisAndDo(delegate
			{
				ViewAward.Open("终身卡奖励", new Prop[] { new Prop(1, "钻石", 50) }, delegate
				{
					Player.ModifyDiamond(50);
					OpenInAnim();
				});
			});
		}
		else if (DataShop.CheckMonthCardExpire())
		{
			// The expiry message opens over the home panel without closing it first.
			ViewMsg.Open("月卡已到期失效\n请重新购买", "提示");
		}
		else if (DataShop.CheckMonthCardReward())
		{
			CloseThisAndDo(delegate
			{
				ViewAward.Open("月卡奖励", new Prop[] { new Prop(1, "钻石", 30) }, delegate
				{
					Player.ModifyDiamond(30);
					OpenInAnim();
				});
			});
		}
	}

	public static void SetSkipMap()
	{
		skipMap = true;
	}

	//强闯模式
	private static void ClickPassModel()
	{
		// With skipMap set, the panel just closes with no follow-up view; otherwise a coroutine
		// fades to the map.
		if (skipMap == true)
		{	
			skipMap = false;
			CloseThisAndDo(null);
		}
		else
		{
			CoroutineRunner.StartCoroutineRunner(FadeToMap());
		}
	}

	//经典模式
	private static void ClickClassicModel()
	{
		if (DataLevelNormal.Instance.TargetLevID < 10)
		{
			ViewMsg.Open("过关第7关后开放", "提示");
		}
		else
		{
			CloseThisAndDo(delegate 
			{
				ViewReady.Open(1);
			});
			// Runs at once, before the slide-out finishes and before ViewReady.Open(1) is called
			// from the completion callback.
			GameAttribute.SetClassicController();
		}
	}

	//pvp模式
	private static void ClickCPVPModel()
	{
		if (DataLevelNormal.Instance.TargetLevID < 20)
		{
			ViewMsg.Open("过关第15关后开放", "提示");
		}
		else
		{
			CloseThisAndDo(delegate
			{
				ViewReady.Open(2);
			});
			GameAttribute.SetPVPController();
		}
	}

	private static void ClickStore()
	{
		ViewShop.Open(false, 3);
	}

	private static void ClickDraw()
	{
		ViewLuckDraw.Open();
	}

	private static void ClickGift()
	{
		ViewGiftbag.Open();
	}

	private static void ClickOption()
	{
		ViewSetting.Open();
	}

	private static void ClickTask()
	{
		ViewDailyTask.Open();
	}

	private static void ClickAchv()
	{
		ViewAchv.Open();
	}

	private static void ClickLegent()
	{
		ViewLegendary.Open();
	}

	/// <summary>
	/// The panel is deactivated only when the left tween completes, and call runs after that. A
	/// null call only hides the panel.
	/// </summary>
	private static void CloseThisAndDo(UnityEngine.Events.UnityAction call)
	{
		panel.transform.Find("right").GetComponent<RectTransform>().DOAnchorPosX(100, time);
		panel.transform.Find("left").GetComponent<RectTransform>().DOAnchorPosX(-100, time).OnComplete(() =>
		{
			panel.SetActive(false);
			if (call != null)
			{
				call();
			}
		});
	}

	/// <summary>
	/// ViewMap.Init runs before the slide starts. The 0.2 s wait matches the slide time, after
	/// which the panel hides and the environment fade begins. A further 0.6 s passes before the map
	/// opens.
	/// </summary>
	private static IEnumerator FadeToMap()
	{
		ViewMap.Init();
		panel.transform.Find("right").GetComponent<RectTransform>().DOAnchorPosX(100, time);
		panel.transform.Find("left").GetComponent<RectTransform>().DOAnchorPosX(-100, time);

		yield return new WaitForSeconds(0.2f);
		panel.SetActive(false);
		Environment.Instance.FadeToMap();

		yield return new WaitForSeconds(0.6f);
		ViewMap.Open();
	}
}

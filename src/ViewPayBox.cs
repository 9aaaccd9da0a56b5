/*
 * Shows a purchase box offering two ways to pay for one item. Open stores the product id, the
 * target id and the callback, and each pay button passes them to DataShop.Buy, differing only in
 * its boolean argument.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;

public class ViewPayBox 
{
	static GameObject panel;
	static GameObject content;
	
	static Text channelStr;

	static string pid;
	static int id;

	static UnityEngine.Events.UnityAction callback;

	static void Init()
	{
		panel = ViewRoot.GetPanel("ViewPayBox");
		content = panel.transform.Find("content").gameObject;
        
		Button btn_bg = panel.transform.Find("bg").GetComponent<Button>();
		var btn_sms = content.transform.Find("btn_sms").GetComponent<Button>();
		var btn_channel = content.transform.Find("btn_channel").GetComponent<Button>();


		btn_bg.onClick.AddListener(Close);
		btn_sms.onClick.AddListener(ClickPaySMS);
		btn_channel.onClick.AddListener(ClickPayChannel);

	   channelStr = btn_channel.transform.Find("Text").GetComponent<Text>();
    }

	public static void Open(string pidStr,int targetID,UnityEngine.Events.UnityAction func = null)
	{
		if (panel == null)
		{
			Init();
		}
		panel.SetActive(true);
		content.transform.localScale = Vector3.one;
		// From() plays the scale from zero up to the scale just set, and Restart replays it on
		// each Open.
		content.transform.DOScale(Vector3.zero,0.2f).From().SetUpdate(true).Restart();


		channelStr.text = AndroidInterface.Instance.GetPayTitleStr();



		pid = pidStr;
		id = targetID;
		callback = func;
	}

    static void Close()
	{
		panel.SetActive(false);
	}

	static void ClickPaySMS()
	{
        // callback + Close combines the delegates, so invoking the result runs the caller's
        // callback and then Close; with a null callback it is Close alone.
        DataShop.Buy(pid, false , id, callback + Close);
	}

    static void ClickPayChannel()
    {
        DataShop.Buy(pid, true, id, callback + Close);
    }
}

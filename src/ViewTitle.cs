/*
 * Drives the top bar that shows Player.Phy, Player.Coin and Player.Diamond, using static members
 * only. Open builds the panel once through Init on first use, which caches the three labels and
 * wires each add button to open the shop at a different index. Refresh then copies the current
 * Player values into the labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class ViewTitle : MonoBehaviour
{
    static GameObject panel;
    static Text phyLabel;
    static Text coinLabel;
    static Text diamondLabel;
    static void Init()
    {
        panel = ViewRoot.GetPanel("ViewTitle");
        Button btnPhyAdd = panel.transform.Find("top/phy/btn_add").GetComponent<Button>();
        Button btnCoinAdd = panel.transform.Find("top/coin/btn_add").GetComponent<Button>();
        Button btnDiamondAdd = panel.transform.Find("top/diamond/btn_add").GetComponent<Button>();
        btnPhyAdd.onClick.AddListener(ClickPhyAdd);
        btnCoinAdd.onClick.AddListener(ClickCoinAdd);
        btnDiamondAdd.onClick.AddListener(ClickDiamondAdd);

        phyLabel = panel.transform.Find("top/phy/label").GetComponent<Text>();
        coinLabel = panel.transform.Find("top/coin/label").GetComponent<Text>();
        diamondLabel = panel.transform.Find("top/diamond/label").GetComponent<Text>();
    }

    static void ClickPhyAdd()
    {
        ViewShop.Open(true, 2);

    }
    static void ClickCoinAdd()
    {
        ViewShop.Open(true, 0);
    }
    static void ClickDiamondAdd()
    {
        ViewShop.Open(true, 1);
    }
    public static void Open()
    {
        if (panel == null)
        {
            Init();
        }
        panel.SetActive(true);
        Refresh();

    }

    public static void Refresh()
    {
        // phyLabel is set only by Init, so Refresh does nothing until the panel has been opened
        // once.
        if (phyLabel == null)
        {
            return;
        }
        phyLabel.text = "" + Player.Phy;

        // Values of 99999 and up are shown in units of 10000, truncated: 123456 gives 12.3456,
        // cast to 12, followed by the 万 suffix.
        if (Player.Coin < 99999)
        {
            coinLabel.text = "" + Player.Coin;
        }
        else
        {
            coinLabel.text = (int)(Player.Coin * 1.0f / 10000) + "万";
        }

        if (Player.Diamond < 99999)
        {
            diamondLabel.text = "" + Player.Diamond;
        }
        else
        {
            diamondLabel.text = (int)(Player.Diamond * 1.0f / 10000) + "万";
        }
    }

    public static void Close()
    {
        panel.SetActive(false);

    }

	/// <summary>
	/// 获取体力图标
	/// </summary>
	/// <returns>The position.</returns>
	public static Vector3 PhyPos()
	{
		// Returns the world position of the "icon" child that sits beside the Phy label. Init must
		// have run first.
		return phyLabel.transform.parent.Find("icon").transform.position;
	}
}

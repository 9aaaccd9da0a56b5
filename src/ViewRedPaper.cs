/*
 * Shows a popup offer in one of three variants held in curType: 0 free, 1 small paid, 2 large
 * paid. Each opener calls Open to build the panel once and play the pop-in, then fills in the
 * texts. Receive buys the product that matches curType and closes the panel on success.
 * OpenGamePass and OpenGameFail roll a random number to choose whether to show an offer and which
 * one.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ViewRedPaper {
    private static GameObject panel;
    private static Transform redPaper, btn_buy;
    private static Text title, price;
    private static GameObject diamond;
    private static Text diamondValue;
    private static int curType;
    //0 free 1\2 is rmb 
    public static void OpenFree() {
        // OpenSRMB and OpenLRMB have no redpaperType check of this kind.
        if (NetTimeUtil.redpaperType < 1) {
            return;
        }
        Open();
        // Set after Open so that Receive later picks the matching product.
        curType = 0;
        title.text = "免费";
        price.text = "免费领取";
        price.color = Color.white;
        diamondValue.text = "+5";
        // When redpaperType is 1 the diamond row is hidden, and nothing in this class shows it
        // again.
        if (NetTimeUtil.redpaperType == 1) {
            diamond.gameObject.SetActive(false);
        }
    }

    public static void OpenSRMB() {
        Open();
        curType = 1;
        title.text = "春节2元红包";
        price.text = "2元购买";
        price.color = Color.white;
        diamondValue.text = "+25";
        if (NetTimeUtil.isBlack) {
            price.color = new Color(1,1,1,0.07f);
        }
        if (NetTimeUtil.redpaperType == 1) {
            diamond.gameObject.SetActive(false);
        }
    }

    public static void OpenLRMB() {
        Open();
        curType = 2;
        title.text = "春节红包";
        price.text = "20元购买";
        price.color = Color.white;
        diamondValue.text = "+400";
        if (NetTimeUtil.isBlack) {
            price.color = new Color(1,1,1,0.07f);
        }
        if (NetTimeUtil.redpaperType == 1) {
            diamond.gameObject.SetActive(false);
        }
    }

    public static void OpenGamePass(int star) {
        Debug.Log("star:" + star);
        if (NetTimeUtil.redpaperType < 1) {
            return;
        }
        // Random.Range with int bounds gives 0 to 99. With three stars, 76-99 opens the free
        // offer, 51-75 the small one, and 0-50 nothing.
        int rand = Random.Range(0,100);
        if (star == 3) {
            if (rand > 50) {
                if (rand > 75) {
                    OpenFree();
                }
                else {
                    OpenSRMB();
                }
            }
        }
        else if (star == 2) {
            // Two stars: 81-99 free, 41-49 large, 50-80 small, 0-40 nothing.
            if (rand > 40) {
                if (rand > 80) {
                    OpenFree();
                }
                else if (rand < 50) {
                    OpenLRMB();
                }
                else {
                    OpenSRMB();
                }
            }
        }
        else {
            // Any other star count: 91-99 free, 31-49 large, 50-90 small, 0-30 nothing.
            if (rand > 30) {
                if (rand > 90) {
                    OpenFree();
                }
                else if (rand < 50) {
                    OpenLRMB();
                }
                else {
                    OpenSRMB();
                }
            }
        }
    }

    public static void OpenGameFail() {
        if (NetTimeUtil.redpaperType < 1) {
            return;
        }
        int rand = Random.Range(0,100);
        if (rand > 50) {
            OpenLRMB();
        }
    }

    private static void Open() {
        if (panel == null) {
            panel = ViewRoot.GetPanel("ViewRedPaper");
            redPaper = panel.transform.Find("redPaper");
            Button btn_close = panel.transform.Find("btn_close").GetComponent<Button>();
            btn_close.onClick.AddListener(Close);
            btn_buy = redPaper.Find("btn_buy");
            btn_buy.GetComponent<Button>().onClick.AddListener(Receive);

            price = redPaper.Find("price").GetComponent<Text>();
            title = redPaper.Find("title").GetComponent<Text>();
            diamond = redPaper.Find("diamond").gameObject;
            diamondValue = diamond.transform.Find("value").GetComponent<Text>();
        }
        panel.SetActive(true);
        // The pop-in starts from zero scale each time. The punch on btn_buy loops without end
        // until Close kills it.
        redPaper.localScale = Vector3.zero;
        redPaper.DOScale(Vector3.one,0.3f).SetEase(Ease.OutBack);
        btn_buy.DOPunchScale(new Vector3(0.1f,0.1f,0f),0.3f,3,1f).SetLoops(-1,LoopType.Restart);
    }

    private static void Receive() {
        if (curType == 0) {
            DataShop.Buy("DDXZ.And.V1.RedPaper1", 0, ReceiveSuccess);
        }
        else if (curType == 1) {
            DataShop.Buy("DDXZ.And.V1.RedPaper2", 0, ReceiveSuccess);
        }
        else {
            DataShop.Buy("DDXZ.And.V1.RedPaper3", 0, ReceiveSuccess);
        }
    }

    private static void ReceiveSuccess() {
        Close();
    }

    private static void Close() {
        panel.SetActive(false);
        // Killing the loop stops repeated opens from stacking punches. The fixed scale then resets
        // the button from wherever the punch left it.
        btn_buy.DOKill();
        btn_buy.localScale = new Vector3(1.2f,1.2f,1f);
    }
}

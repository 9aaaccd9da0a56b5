/*
 * Picks a random sale gift each time its object is enabled, shows only that gift's box and price,
 * and buys that gift when the button is pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class ViewSaleBox : MonoBehaviour
{


    Transform saleBox;
    Transform boxs;
    Text buyText;
    Text price;

    string curGiftPID = string.Empty;

    void OnEnable()
    {

        // Components are looked up once; the null check keeps the buy listener from being added
        // again on later enables.
        if (saleBox == null)
        {
            saleBox = transform;
            boxs = saleBox.Find("boxs");

            price = saleBox.Find("price").GetComponent<Text>();
            buyText = saleBox.Find("buy/text").GetComponent<Text>();

            Button btn_buy = saleBox.Find("buy").GetComponent<Button>();
            btn_buy.onClick.AddListener(BuyGiftBag);
        }

        RandomBox();


    }

    void RandomBox()
    {
        curGiftPID = DataShop.RandomGift;
        foreach (Transform box in boxs)
        {
            box.gameObject.SetActive(false);
        }

        // Each child of boxs must be named after a gift product id, or Find returns null here.
        boxs.Find(curGiftPID).gameObject.SetActive(true);

        // Prices are stored in hundredths: 600 shows as 6元 and 650 as 6.5元.
        price.text = DataShop.GetShopItem(curGiftPID).price / 100.0f + "元";

        if (NetTimeUtil.isBlack)
        {
            buyText.text = "立即领取";
            price.color = new Color(1, 1, 1, 0.2f);
        }
        else
        {
            buyText.text = "立即购买";
            price.color = Color.white;
        }


    }

    void BuyGiftBag()
    {
        DataShop.Buy(curGiftPID, 0, null);
    }

}

/*
 * Grants rewards described by a Prop id and count. DataProp dispatches each id to coins, diamonds,
 * Phy, badges, heroes or power-ups. It also holds the fixed lucky-draw pool and its free-draw
 * counter, and redeems gift codes through a web request. A redeemed code's items go through the
 * same dispatch and are then shown in the award view. Init fills the draw pool, and GetLuckReward
 * takes a pool index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A small value type whose copies carry only id, name and count.
/// </summary>
public struct Prop
{
    public int id;
    public string name;
    public int num;

    public Prop(int id, string name, int num)
    {
        this.id = id;
        this.name = name;
        this.num = num;
    }
}

public class DataProp
{
    // 兑换码服务的应用id（占位）
    const int GiftAppId = 0;
    const string GiftCodeURL = "http://gameservice.example:8000/game-common-mis/json/giftcode/exchange.do";

    // 限时奖池
    static List<Prop> luckProps = new List<Prop>();
    /// <summary>
    /// Pool entries are read by index, so their order matters to callers of GetLuckReward.
    /// </summary>
    public static List<Prop> LuckProps{
        get { return luckProps; }
    }
    public static int LuckDrawHasFree{
        // Read from and written to DataHelper on every access rather than cached; DailyReset
        // writes the same key.
        get{return DataHelper.LoadInt("luckDrawHasFree", 0);}
        set{ DataHelper.Save("luckDrawHasFree", value); }
    }

    // 抽奖数据初始化
    public static void Init()
    {
        luckProps.Add(new Prop(1,"钻石",20));
        luckProps.Add(new Prop(1,"钻石",5));
        luckProps.Add(new Prop(203,"磁铁",3));
        luckProps.Add(new Prop(302,"大招",3));
        luckProps.Add(new Prop(202,"双倍金币",3));
        luckProps.Add(new Prop(204,"机甲召唤",5));
        // The seventh slot is a badge during the holiday event and 1000 coins otherwise, so the
        // pool holds eight entries either way.
        if(NetTimeUtil.isMayDay)luckProps.Add(new Prop(10014, "徽章", 1));
        else luckProps.Add(new Prop(0,"金币",1000));
        
        // 保底
        luckProps.Add(new Prop(0,"金币",8000));
    }

    public static void DailyReset(int freeTimes)
    {
        DataHelper.Save("luckDrawHasFree", freeTimes);
    }    
    
    public static Prop GetLuckReward(int id)
    {
        // id is a position in luckProps, not a prop id.
        Prop prop = luckProps[id];
        DataProp.GetAeward(prop);
        return prop;
    }
    
    public static void GetAeward(Prop prop)
    {
        // The branches are checked in order, so id 10014 is matched as a badge before the >= 1000
        // hero branch. An entry with id 1001 grants hero 1, and its count is not used.
        if (prop.id == 0)
        {
            Player.ModifyCoin(prop.num);
        }
        else if (prop.id == 1)
        {
            Player.ModifyDiamond(prop.num);
        }
        else if (prop.id == 2)
        {
            Player.ModifyPhy(prop.num);
        }
        else if(prop.id == 10014)
        {
            DataMayDay.CheckBadgeTask(prop.num);
        }
        else if (prop.id >= 1000)
        {
            DataHero.SetHeroOwn(1);
            //移除DDXZ.And.V1.Role1购买记录
            if (DataShop.storeItems.Contains("DDXZ.And.V1.Role1"))
            {
                DataShop.storeItems.Remove("DDXZ.And.V1.Role1");
            }
        }
        else
        {
            // Any other id, including ids 3 to 999, is treated as a power-up; DataPowerUp.Add logs
            // and ignores ids it does not know.
            DataPowerUp.Add(prop.id, prop.num);
        }
    }

    public static void GetHero(int id)
    {
        // Ids other than these four grant nothing.
        if (id == 501 || id == 1001)
        {
            DataHero.SetHeroOwn(1);
        }
        else if (id == 502 || id == 1002)
        {
            DataHero.SetHeroOwn(2);
        }
    }

    public static void ReceiveCodeGift(string code)
    {
        // Runs the request as a coroutine so the caller returns at once; results appear later
        // through the message or award views.
        CoroutineRunner.StartCoroutineRunner(CodeGiftRequest(code));
    }

    static System.Collections.IEnumerator CodeGiftRequest(string code)
    {
        System.Collections.Hashtable table = new System.Collections.Hashtable();
        table["skyAppId"] = GiftAppId;
        table["playerAccount"] = "player";
        table["serverId"] = string.Empty;
        table["giftCode"] = code;
        table["channelId"] = AndroidInterface.Instance.channelStr;

        WWWForm form = new WWWForm();
        form.AddField("msg", MiniJSON.jsonEncode(table));
        WWW respond = new WWW(GiftCodeURL, form);
        // Suspends until the request completes, before error or text is read.
        yield return respond;

        if (respond.error != null)
        {
            Debug.Log("Err:" + respond.error);
            ViewMsg.Open("网络连接失败，请稍后再试", "提示");
        }
        else 
        {
            Debug.Log("respond:" + respond.text.Trim());
            Hashtable dataStr = (Hashtable)MiniJSON.jsonDecode(respond.text.Trim());

            string result=dataStr["result"].ToString();
            // A result of "0" means success; any other result shows the server's msg text instead.
            if(result.Equals("0"))
            {
                ArrayList arr = (ArrayList)dataStr["giftProps"];
                CodeGiftSuccessReceive(arr);
            }
            else
            {
                ViewMsg.Open(dataStr["msg"].ToString(), "提示");
            }
        }
    }

    static void CodeGiftSuccessReceive(ArrayList arr)
    {
        Prop[] props = new Prop[arr.Count];
        for (int i = 0; i < arr.Count; i++)
        {
            Hashtable hash = (Hashtable)arr[i];
            int id = int.Parse(hash["propId"].ToString());
            string name = hash["propName"].ToString();
            int num = int.Parse(hash["count"].ToString());
            Debug.Log("propId:" + id+ " count:" + num);
            props[i] = new Prop(id, name, num);
            // Ids under 500 go through GetAeward and the rest through GetHero. Every prop is still
            // shown in the award view after the loop.
            if (id < 500){
                GetAeward(props[i]);
            }
            else
            {
                GetHero(id);
            }
        }
        ViewAward.Open("成功获得", props, null);
    }
}

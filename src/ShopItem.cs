using UnityEngine;
using System;
public class ShopItem
{
	public enum  Type
	{
		ROLE,//角色
		FULLLEVEL, //生命全满
		FULLADVLEVEL, //统帅全满
		FULLPOWERUP, //火力全满
		UNLOCKLEVEL,//解锁当前关卡
		PROP,//普通道具
		REVIVE,//复活道具
		REDPAPER,//红包道具
		MONTHCARD,//月卡道具
		LIFELONGCARD,//终身卡道具
	}
	public Type type;
	public int priceType; // 0，硬币 1，钻石 2，人民币 3，免费广告
	public string pid;      //商品ID
	public string name;     //名称
	public string des;//描述
	public int price;       //价格
	public int iconid;      //显示icon
	public Prop[] props;    //获得的道具
	public bool canRepeat;    //是否能够重复购买
	public byte buyCount;   //购买次数
	public ShopItem(int priceType, Type type,string pid, string name,string des,int price,Prop[] props,int iconId,bool canRepeat = true)
	{
		this.priceType = priceType;
		this.type = type;
		this.pid = pid;
		this.name = name;
		this.des = des;
		this.price = price;
		this.props = props;
		this.iconid = iconId;
		this.canRepeat = canRepeat;
		this.buyCount = 0;
	}
}

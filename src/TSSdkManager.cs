/*
 * Forwards reporting and payment calls to Java methods on the current Android activity. Each
 * method with a body gets UnityPlayer.currentActivity through AndroidJavaClass. It then calls a
 * Java method by name with its arguments in the same order. The activity must define a method with
 * that name and matching parameter types, or the call fails at runtime. A lazily created single
 * instance is reached through getInstanse, and the class keeps no other state.
 */
using System;
using UnityEngine;


    /// <summary>
    /// 统计联网SDK接口类
    /// </summary>
public class TSSdkManager
{
    private static TSSdkManager _instance;
    public static TSSdkManager getInstanse
    {
        get
        {
            // Created on first access; later accesses return the same object.
            if (_instance==null)
            {
                _instance = new TSSdkManager();
            }
            return _instance;
        }
    }

    private void Start()
    {
    }

	/// <summary>
	/// 游戏开始统计
	/// </summary>
	public void  gameStartReportSDK(String remain,String rolelevel,String role_id)
	{
		// AndroidJavaClass works only in an Android player; elsewhere this call fails.
		AndroidJavaClass  jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); 
		AndroidJavaObject  jo = jc.GetStatic<AndroidJavaObject>("currentActivity"); 
		// All three arguments are Java Strings, so gameStartReport must take (String, String,
		// String) in this order.
		jo.Call("gameStartReport",remain,rolelevel,role_id);

	}

    /// <summary>
    /// 角色经历情况统计
    /// </summary>
    public void useRoleReportSDK(String rolelevel, String role_id)
    {
        AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject obJavaObject = javaClass.GetStatic<AndroidJavaObject>("currentActivity");
        // useRoleReport must accept two Strings: level first, then id.
        obJavaObject.Call("useRoleReport", rolelevel, role_id);
    }

    /// <summary>
    /// 关卡经历统计
    /// </summary>
    public void gameChapterReportSDK(String chapter_id, String chapter_status)
    {
        AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject obJavaObject = javaClass.GetStatic<AndroidJavaObject>("currentActivity");
        // gameChapterReport receives the chapter id and status, both as Strings.
        obJavaObject.Call("gameChapterReport", chapter_id, chapter_status);
    }


    /// <summary>
    /// SDK支付情况统计
    /// </summary>
    public void paymentReportSDK(String pay, String pay_method, String pay_position, String chapter_id)
    {
        AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject obJavaObject = javaClass.GetStatic<AndroidJavaObject>("currentActivity");
        // The amount is passed as text, not a number, so any formatting must happen before this
        // call; paymentReport takes four Strings.
        obJavaObject.Call("paymentReport", pay, pay_method, pay_position, chapter_id);
    }

    /// <summary>
    /// 商店购货情况统计
    /// </summary>
    public void buyPropReportSDK(String remain, String propid, String coinid)
    {
        AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject obJavaObject = javaClass.GetStatic<AndroidJavaObject>("currentActivity");
        // buyPropReport takes three Strings in the order remain, propid, coinid.
        obJavaObject.Call("buyPropReport", remain, propid, coinid);
    }

    /// <summary>
    /// 使用道具(时装)类行为统计
    /// </summary>
    public void propBehaviorReportSDK(String behaviortype, String propid)
    {
        AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject obJavaObject = javaClass.GetStatic<AndroidJavaObject>("currentActivity");
        // propBehaviorReport takes the behaviour type, then the prop id.
        obJavaObject.Call("propBehaviorReport",behaviortype, propid);
    }

    /// <summary>
    /// 关键事件统计
    /// </summary>
    public void eventReportSDK(String eventid, String role_id, String event_status)
    {
        AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject obJavaObject = javaClass.GetStatic<AndroidJavaObject>("currentActivity");
        // eventReport takes three Strings: event id, role id, status.
        obJavaObject.Call("eventReport", eventid, role_id, event_status);
    }

    /// <summary>
    /// 虚拟货币产出消耗统计
    /// </summary>
    public void currencyReportSDK(String currencysource, String currency_id, String currency_count)
    {
        AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject obJavaObject = javaClass.GetStatic<AndroidJavaObject>("currentActivity");
        // currencyReport gets the count as a String, like every other argument here.
        obJavaObject.Call("currencyReport", currencysource, currency_id, currency_count);
    }

    /// <summary>
    /// 在用户退出游戏时候,在退出时调用该接口进行退出行为统计
    /// </summary>
    public void exitReportSDK()
    {
        AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject obJavaObject = javaClass.GetStatic<AndroidJavaObject>("currentActivity");
        // No arguments are sent, so exitReport on the Java side must take none.
        obJavaObject.Call("exitReport");
    }

    public void KonkaPaySDK(string cpid, string appid, string price, string goodsId, string goodsname, string oderid, int payamount, string appuserid, string use_konka_user_sys, string distribution_channels,
									 string cpprivateinfo, string notifyurl, string appkey)
    {
    }

    public void DamaiPaySDK(string price, string goodsname)
    {
    }
	
    public void WhaleyPaySDK(string price, string goodsId, string goodsname)
    {
        AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject obJavaObject = javaClass.GetStatic<AndroidJavaObject>("currentActivity");
        // Call here returns nothing, so this method gets no payment result back; WhaleyPay takes
        // three Strings.
        obJavaObject.Call("WhaleyPay", price, goodsId, goodsname);	
    }
	
    public void ShafaPaySDK(string price, string goodsname,  int payamount, string cpprivateinfo)
    {
        AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject obJavaObject = javaClass.GetStatic<AndroidJavaObject>("currentActivity");
        // payamount goes over as a Java int, so ShafaPay must be declared (String, String, int,
        // String).
        obJavaObject.Call("ShafaPay", price, goodsname, payamount, cpprivateinfo);	
    }

    public void NordevelPaySDK(string price, string goodsname, int payamount, string cpprivateinfo)
    {
        AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject obJavaObject = javaClass.GetStatic<AndroidJavaObject>("currentActivity");
        // NordevelPay needs the same (String, String, int, String) signature as ShafaPay.
        obJavaObject.Call("NordevelPay", price, goodsname, payamount, cpprivateinfo);
    }
    public void HisensePaySDK(string price, string goodsId, string goodsname, string notifyurl, string packname, string appname)
    {
    }

    public void KuKaiPaySDK(string appid, string goodsname, string notifyurl, string price, long lon)
    {
    }
	
    public void MikuPaySDK(string price, string goodsId, string goodsname, int payamount, string cpprivateinfo, bool isrepeated)
    {
    }
	
    public void DangBeiPaySDK(string price, string goodsname, string oderid, string distribution_channels, string goods_info)
    {
    }
	
    public void HuanWangPaySDK(string price, string goodsname, int payamount, string notifyurl, string rt_comm_Key, int usertype, string accountID, string validateType)
    {
    }
	
    public void XiaoMiPaySDK(string goodId, string oderid, int paymount)
    {
    }
	
	public void xiaoMiLogin()
	{
	}

    public void WangSuPaySDK(string price, string goodsname, string goods_info, int payamount)
    {
        AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject obJavaObject = javaClass.GetStatic<AndroidJavaObject>("currentActivity");
        // Here the int comes last: WangSuPay must take (String, String, String, int).
        obJavaObject.Call("WangSuPay", price, goodsname, goods_info, payamount);		
    }
    public void ChanghongPaySDK(string price, string goodsname, int payamount, string goods_info)
    {
        AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject obJavaObject = javaClass.GetStatic<AndroidJavaObject>("currentActivity");
        // The int is third: ChanghongPay must take (String, String, int, String).
        obJavaObject.Call("ChanghongPay",  price, goodsname, payamount, goods_info);	
    }
}

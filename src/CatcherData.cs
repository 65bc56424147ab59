/*
 * Loads catcher configuration rows from a parsed JSON array into a dictionary of CatcherInfo
 * objects and answers lookups by ID. CatcherData.resetInfo walks each row and has a new
 * CatcherInfo copy that row's fields. It keeps only the first row seen for each Catcher_ID and
 * writes the row count into GameInfomation.CatcherNum. getCatcherInfoForID then returns the stored
 * entry, or null for an unknown ID.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class CatcherData 
{
    /// <summary>
    /// Keys are the Catcher_ID text exactly as it appears in the JSON, so lookups must pass that
    /// same string form, e.g. "3".
    /// </summary>
    public Dictionary<string, CatcherInfo> Catcher = new Dictionary<string, CatcherInfo>();//字典 string-ID，Info-爪子对象

    /// <summary>
    /// 读取将Data数据读取道建立如字典中，并存储爪子的数量
    /// </summary>
    /// <param name="data"></param>
    public void resetInfo(JsonData data)
    {
        for (int i = 0; i < data.Count; i++)
        {
            CatcherInfo info = new CatcherInfo();
            // The row is parsed before the duplicate check, so a malformed row throws here even
            // when its ID is already stored.
            info.resetInfo(data[i]);
            // A later row whose ID is already present is dropped, so the first occurrence wins.
            if (!Catcher.ContainsKey(data[i]["Catcher_ID"].ToString()))
                Catcher.Add(data[i]["Catcher_ID"].ToString(), info);
        }
        
        // Every row is counted, including duplicates skipped above, so this can be larger than
        // Catcher.Count; a second call overwrites the count while the dictionary keeps its earlier
        // entries.
        GameInfomation.CatcherNum= data.Count; //计算爪子数量，存储在GameInfomation的CatcherNum中
    }
    /// <summary>
    /// 得到计算出来的对接对象
    /// </summary>
    /// <param name="id">爪子ID</param>
    /// <returns>返回对应的CatcherInfo对象</returns>
    public CatcherInfo getCatcherInfoForID(string id)
    {
        CatcherInfo info;
        if (Catcher.TryGetValue(id, out info))
        {
            return info;
        }
        // A missing ID returns null rather than throwing, so callers must check the result.
        return null;
    }
}
public class CatcherInfo
{
    public int Catcher_ID;//道具ID
    public string Catcher_probability;//概率抓取时长
    public string Catcher_name;//道具名
    public string Catcher_prefab;//预设名称
    public int Catcher_DollID;//抓取娃娃ID
    public string Catcher_coinTP;//掉落钱概率时长
    public int Catcher_coinNP;//掉落钱数量
    public string Catcher_coinTR;
    public int Catcher_coinNR;//掉落钱数量
    public string Catcher_pictureI;//图片名
    public string Catcher_pictureB;//背景图片名
    public int Catcher_number;//排序
    public int Catcher_pokedexU;//解锁图鉴ID


    public void resetInfo(JsonData data)
    {
        // Each integer field goes through int.Parse on the value's text, so a missing key or
        // non-integer text throws and stops the rest of the load.
        Catcher_ID = int.Parse(data["Catcher_ID"].ToString());
        Catcher_probability = data["Catcher_probability"].ToString();
        Catcher_name = data["Catcher_name"].ToString();
        Catcher_prefab = data["Catcher_prefab"].ToString();
        Catcher_DollID = int.Parse(data["Catcher_DollID"].ToString());
        Catcher_coinTP = data["Catcher_coinTP"].ToString();
        Catcher_coinNP = int.Parse(data["Catcher_coinNP"].ToString());
        Catcher_coinTR = data["Catcher_coinTR"].ToString();
        Catcher_coinNR = int.Parse(data["Catcher_coinNR"].ToString());
        Catcher_pictureI = data["Catcher_pictureI"].ToString();
        Catcher_pictureB = data["Catcher_pictureB"].ToString();
        Catcher_number = int.Parse(data["Catcher_number"].ToString());
        Catcher_pokedexU = int.Parse(data["Catcher_pokedexU"].ToString());
    }
}

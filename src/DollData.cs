/*
 * Loads doll configuration rows into DollInfo objects keyed by the Doll_ID text and answers
 * lookups by ID. resetInfo keeps the first row seen for each ID and records the total row count in
 * GameInfomation.DollNum. getDollInfoForID returns the stored entry, or null for an unknown ID.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class DollData
{
    public Dictionary <string, DollInfo> Doll = new Dictionary <string, DollInfo>();
    /// <summary>
    /// 读取将Data数据读取道建立如字典中，并把娃娃数量存储在GameInfomation中
    /// </summary>
    /// <param name="data"></param>
    public void resetInfo(JsonData data)
    {
        for (int i = 0; i < data.Count; i++)
        {
            DollInfo info = new DollInfo();
            info.resetInfo(data[i]);
            // For a repeated ID the first row wins, but the duplicate is still counted in DollNum
            // below.
            if (!Doll.ContainsKey(data[i]["Doll_ID"].ToString()))
                Doll.Add(data[i]["Doll_ID"].ToString(), info);
        }
        GameInfomation.DollNum = data.Count;
    }
    /// <summary>
    /// 得到计算出来的对接对象
    /// </summary>
    /// <param name="id">道具ID</param>
    /// <returns>返回对应的DollInfo对象</returns>
    public DollInfo getDollInfoForID(string id)
    {
        DollInfo info;
        if (Doll.TryGetValue(id, out info))
        {
            return info;
        }
        return null;
    }
}
public class  DollInfo
{
    public int Doll_ID;
    /// <summary>
    /// Pokedex_ID and Doll_star keep the raw JSON text, while Doll_ID and Doll_bonus are converted
    /// with int.Parse and throw on non-integer text.
    /// </summary>
    public string Pokedex_ID;
    public string Doll_name;
    public string Doll_prefab;
    public int Doll_bonus;
    public string Doll_star;


    public void resetInfo(JsonData data)
    {
        Doll_ID = int.Parse(data["Doll_ID"].ToString());
        Pokedex_ID = data["Pokedex_ID"].ToString();
        Doll_name = data["Doll_name"].ToString();
        Doll_prefab = data["Doll_prefab"].ToString();
        Doll_bonus = int.Parse(data["Doll_bonus"].ToString());
        Doll_star = data["Doll_star"].ToString();
    }
}

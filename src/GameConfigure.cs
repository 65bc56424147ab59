/*
 * Holds one static instance of each configuration table and forwards parsed JSON to that table's
 * resetInfo, so every script reaches the tables through these shared fields. Each reset call adds
 * rows to the existing dictionary rather than replacing it.
 */
using UnityEngine;
using LitJson;
/// <summary>
/// 游戏配置信息
/// </summary>
public class  GameConfigure  {
    public static CatcherData catcherData = new CatcherData();//爪子配置信息
    public static DollData dollData = new DollData();//娃娃配置信息
    public static GroupData groupData = new GroupData();//碎片组合配置信息
    public static ProbabilityData probability = new ProbabilityData();//概率配置信息

    public static void resetCatcherData(JsonData data)
    {
        catcherData.resetInfo(data);
    }

    public static void resetDollData(JsonData data)
    {
        dollData.resetInfo(data);
    }

    public static void resetGroupData(JsonData data)
    {
        groupData.resetInfo(data);
    }

    public static void resetProbabilityData(JsonData data)
    {
        probability.resetInfo(data);
    }
}

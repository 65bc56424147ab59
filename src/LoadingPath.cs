using UnityEngine;

/// <summary>
/// 加载路径
/// </summary>
public class LoadingPath  {
    /// <summary>
    /// Resources paths without extension, matching how createObj loads by path.
    /// </summary>
    public static string catcherInfo = "Json/Catcher";//爪子信息
    public static string dollInfo = "Json/Doll";//娃娃信息
    public static string groupInfo = "Json/Group";//组合信息
    public static string probabilityInfo = "Json/Probability";//概率信息
    
}

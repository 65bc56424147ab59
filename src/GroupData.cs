/*
 * Loads fragment-group rows into GroupInfo objects keyed by the Group_ID text and looks them up by
 * ID, returning null for unknown ones. Only the first row for each ID is kept. Unlike the catcher
 * and doll tables, it records no count in GameInfomation.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class GroupData 
{
    public Dictionary<string, GroupInfo> Group = new Dictionary<string, GroupInfo>();
    public void resetInfo(JsonData data)
    {
        for (int i = 0; i < data.Count; i++)
        {
            GroupInfo info = new GroupInfo();
            info.resetInfo(data[i]);
            // For a repeated Group_ID the first row wins; the later row has already been parsed
            // and is then discarded.
            if (!Group.ContainsKey(data[i]["Group_ID"].ToString()))
                Group.Add(data[i]["Group_ID"].ToString(), info);
        }
    }
    public GroupInfo getGroupInfoForID(string id)
    {
        GroupInfo info;
        if (Group.TryGetValue(id, out info))
        {
            return info;
        }
        return null;
    }

}
public class GroupInfo
{
    public int Group_ID;
    public string Group_name;
    public int Group_number;
    /// <summary>
    /// Group_DollID and Group_pokedexS are stored as raw text; any list they contain is not split
    /// here.
    /// </summary>
    public string Group_DollID;
    public int Group_bonus;
    public string Group_pokedexS;
    public string Group_pictureI;
    public int Group_sequence;
    public void resetInfo(JsonData data)
    {
        // Group_ID, Group_number, Group_bonus and Group_sequence go through int.Parse, so
        // non-integer text throws and stops the rows that follow.
        Group_ID = int.Parse(data["Group_ID"].ToString());
        Group_name = data["Group_name"].ToString();
        Group_number = int.Parse(data["Group_number"].ToString());
        Group_DollID = data["Group_DollID"].ToString();
        Group_bonus = int.Parse(data["Group_bonus"].ToString());
        Group_pokedexS = data["Group_pokedexS"].ToString();
        Group_pictureI = data["Group_pictureI"].ToString();
        Group_sequence = int.Parse(data["Group_sequence"].ToString());
    }


}

/*
 * Loads probability rows from JSON into ProbabilityInfo objects keyed by the Pro_ID text, keeping
 * the first row for each ID, and looks them up by ID with null for unknown ones. Each
 * ProbabilityInfo turns sixteen comma-separated text fields, Pro_DollR1 to R8 and Pro_DollC1 to
 * C8, into lists of strings. There is one list per field, filled in the order the pieces appear in
 * the text.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class ProbabilityData 
{   
    /// <summary>
    /// Keys are the Pro_ID text from the JSON, not the parsed integer.
    /// </summary>
    public Dictionary<string, ProbabilityInfo> Probability = new Dictionary<string, ProbabilityInfo>();
    public void resetInfo(JsonData data)
    {
        for (int i = 0; i < data.Count; i++)
        {
            ProbabilityInfo info = new ProbabilityInfo();
            info.resetInfo(data[i]);
            // For a repeated Pro_ID the first row wins; the later row has already been parsed and
            // is then discarded.
            if (!Probability.ContainsKey(data[i]["Pro_ID"].ToString()))
                Probability.Add(data[i]["Pro_ID"].ToString(), info);
        }
    }
    public  ProbabilityInfo getProbabilityInfoForID(string id)
    {
        ProbabilityInfo info;
        if (Probability.TryGetValue(id, out info))
        {
            return info;
        }
        // A missing ID returns null rather than throwing, so callers must check it.
        return null;
    }

}
public class  ProbabilityInfo
{
    public int Pro_ID;
    /// <summary>
    /// The lists are created when the object is built and resetInfo only appends to them, so
    /// calling resetInfo twice on one object doubles every list; ProbabilityData builds a fresh
    /// object for each row.
    /// </summary>
    public List<string> Pro_DollR1 = new List<string>();
    public List<string> Pro_DollR2 = new List<string>();
    public List<string> Pro_DollR3 = new List<string>();
    public List<string> Pro_DollR4 = new List<string>();
    public List<string> Pro_DollR5 = new List<string>();
    public List<string> Pro_DollR6 = new List<string>();
    public List<string> Pro_DollR7 = new List<string>();
    public List<string> Pro_DollR8 = new List<string>();
    public List<string> Pro_DollC1 = new List<string>();
    public List<string> Pro_DollC2 = new List<string>();
    public List<string> Pro_DollC3 = new List<string>();
    public List<string> Pro_DollC4 = new List<string>();
    public List<string> Pro_DollC5 = new List<string>();
    public List<string> Pro_DollC6 = new List<string>();
    public List<string> Pro_DollC7 = new List<string>();
    public List<string> Pro_DollC8 = new List<string>();
    public void resetInfo(JsonData data)
    {
        // int.Parse throws on non-integer text, which stops this row before any list is filled.
        Pro_ID = int.Parse(data["Pro_ID"].ToString());
        string[] temp1;
        // Split(',') keeps empty pieces and surrounding spaces: "1, 2,,3" gives "1", " 2", "" and
        // "3"; text with no comma gives a one-entry list.
        temp1 = data["Pro_DollR1"].ToString().Split(',');
        for (int i = 0; i < temp1.Length; i++)
        {
            // Entries stay as strings, so any numeric use must parse them later.
            Pro_DollR1.Add(temp1[i]);
        }
        string[] temp2;
        temp2 = data["Pro_DollR2"].ToString().Split(',');
        for (int i = 0; i < temp2.Length; i++)
        {
            Pro_DollR2.Add(temp2[i]);
        }
        string[] temp3;
        temp3 = data["Pro_DollR3"].ToString().Split(',');
        for (int i = 0; i < temp3.Length; i++)
        {
            Pro_DollR3.Add(temp3[i]);
        }
        string[] temp4;
        temp4 = data["Pro_DollR4"].ToString().Split(',');
        for (int i = 0; i < temp4.Length; i++)
        {
            Pro_DollR4.Add(temp4[i]);
        }
        string[] temp5;
        temp5 = data["Pro_DollR5"].ToString().Split(',');
        for (int i = 0; i < temp5.Length; i++)
        {
            Pro_DollR5.Add(temp5[i]);
        }
        string[] temp6;
        temp6 = data["Pro_DollR6"].ToString().Split(',');
        for (int i = 0; i < temp6.Length; i++)
        {
            Pro_DollR6.Add(temp6[i]);
        }
        string[] temp7;
        temp7 = data["Pro_DollR7"].ToString().Split(',');
        for (int i = 0; i < temp7.Length; i++)
        {
            Pro_DollR7.Add(temp7[i]);
        }
        string[] temp8;
        temp8 = data["Pro_DollR8"].ToString().Split(',');
        for (int i = 0; i < temp8.Length; i++)
        {
            Pro_DollR8.Add(temp8[i]);
        }
        string[] temp9;
        // The C fields follow the same split, with temp9 to temp16 feeding Pro_DollC1 to
        // Pro_DollC8 in order.
        temp9 = data["Pro_DollC1"].ToString().Split(',');
        for (int i = 0; i < temp9.Length; i++)
        {
            Pro_DollC1.Add(temp9[i]);
        }
        string[] temp10;
        temp10 = data["Pro_DollC2"].ToString().Split(',');
        for (int i = 0; i < temp10.Length; i++)
        {
            Pro_DollC2.Add(temp10[i]);
        }
        string[] temp11;
        temp11 = data["Pro_DollC3"].ToString().Split(',');
        for (int i = 0; i < temp11.Length; i++)
        {
            Pro_DollC3.Add(temp11[i]);
        }
        string[] temp12;
        temp12 = data["Pro_DollC4"].ToString().Split(',');
        for (int i = 0; i < temp12.Length; i++)
        {
            Pro_DollC4.Add(temp12[i]);
        }
        string[] temp13;
        temp13 = data["Pro_DollC5"].ToString().Split(',');
        for (int i = 0; i < temp13.Length; i++)
        {
            Pro_DollC5.Add(temp13[i]);
        }
        string[] temp14;
        temp14 = data["Pro_DollC6"].ToString().Split(',');
        for (int i = 0; i < temp14.Length; i++)
        {
            Pro_DollC6.Add(temp14[i]);
        }
        string[] temp15;
        temp15 = data["Pro_DollC7"].ToString().Split(',');
        for (int i = 0; i < temp15.Length; i++)
        {
            Pro_DollC7.Add(temp15[i]);
        }
        string[] temp16;
        temp16 = data["Pro_DollC8"].ToString().Split(',');
        for (int i = 0; i < temp16.Length; i++)
        {
            // This is the last field, so a row is fully loaded only if all sixteen keys are
            // present; an earlier missing key throws before it.
            Pro_DollC8.Add(temp16[i]);
        }
    }
}

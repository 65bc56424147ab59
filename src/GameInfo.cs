/*
 * Holds global game state in static fields and provides static helpers for spawning cached assets,
 * searching a transform hierarchy and loading JSON. The spawn helpers read from AssetsLoadInfo, so
 * the needed keys must be filled first. loadingInfo reads a TextAsset from Resources, parses it
 * with LitJson and passes the result to its callback before returning.
 */
using UnityEngine;
using System;
using LitJson;

/// <summary>
/// 作用：游戏信息类
/// </summary>
public class GameInfo {

    /// <summary>
    /// 当前版本
    /// </summary>
    public static string versionId = string.Empty;
    /// <summary>
    /// 客户端授权登录的uid
    /// </summary>
    public static string uid = string.Empty;
    /// <summary>
    /// 是否断网
    /// </summary>
    public static bool isDuanWang = false;

    /// <summary>
    /// 加载游戏资源类
    /// </summary>
    public static GameObject createUIObj(string id)
    {
        // Throws if id is not in AssetsLoadInfo.UIs. A GameObject named Canvas must also exist, or
        // Find returns null and the next line throws.
        GameObject newobj = GameObject.Instantiate(AssetsLoadInfo.UIs[id]);
        // Assigning parent keeps the world position, so the next two lines reset local position
        // and scale to the canvas origin at unit size.
        newobj.transform.parent = GameObject.Find("Canvas").transform;
        newobj.transform.localPosition = Vector3.zero;
        newobj.transform.localScale = Vector3.one;
        return newobj;
    }

    public static GameObject createModelObj(string modelPath,string animPath,string textruePath)
    {
        GameObject newobj = GameObject.Instantiate(AssetsLoadInfo.Models[modelPath]);
        newobj.GetComponent<Animator>().runtimeAnimatorController = AssetsLoadInfo.anims[animPath];
        newobj.transform.GetComponentInChildren<Renderer>().material.mainTexture = AssetsLoadInfo.Textures[textruePath];
        // Looks up a shader with the material's current shader name and assigns it back. Each
        // .material access here works on the renderer's own material instance.
        newobj.transform.GetComponentInChildren<Renderer>().material.shader = Shader.Find(newobj.transform.GetComponentInChildren<Renderer>().material.shader.name);
        return newobj;
    }

    /// <summary>
    /// Depth-first: each child is compared and then its whole subtree is searched before the next
    /// sibling. Returns the first match or null. The root check itself is never compared.
    /// </summary>
    public static Transform GetTransform(Transform check, string name)
    {
        foreach (Transform findInTr in check)
        {
            if (findInTr.name == name)
            {
                return findInTr;
            }
            Transform result = GetTransform(findInTr, name);
            if (result != null)
            {
                return result;
            }
        }
        return null;
    }

    /// <summary>
    /// 调用接口
    /// </summary>
    public static void callServer(string callName, Action back)
    {

        switch (callName)
        {

            case "login":

                break;

        }

    }
    public static void loadingInfo(string path, Action<JsonData> _back)
    {
        // A missing path makes Resources.Load return null, and reading text then throws.
        TextAsset _t = (TextAsset)Resources.Load(path, typeof(TextAsset));
        string _info = _t.text;
        JsonData _json = JsonMapper.ToObject(_info);
        _back(_json);
    }
}

/*
 * Holds static, string-keyed caches of loaded assets shared across the program; GameInfo's spawn
 * helpers read UIs, Models, anims and Textures and throw if a key has not been added.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 资源读取类
/// </summary>
public class AssetsLoadInfo
{
    public static Dictionary<string, GameObject> UIs = new Dictionary<string, GameObject>();

    public static Dictionary<string, GameObject> Models = new Dictionary<string, GameObject>();

    public static Dictionary<string, Texture> Textures = new Dictionary<string, Texture>();

    public static Dictionary<string, RuntimeAnimatorController> anims = new Dictionary<string, RuntimeAnimatorController>();

    public static Dictionary<string, AssetBundle> Scenes = new Dictionary<string, AssetBundle>();
}

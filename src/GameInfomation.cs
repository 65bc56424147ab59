/*
 * Holds static state shared across scripts, such as flags and ids that one script sets and another
 * reads on later frames. It also provides createObj, which instantiates a prefab from Resources
 * under a parent and places it at a given local position and rotation.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
/// <summary>
/// 游戏信息
/// </summary>
public class GameInfomation
{

    public static int jifen = 0;

    public static List<int> wawaIdList = new List <int>() ;
    public static bool wawaTanchaung = true;

    public static bool wawazhuazhutanchaung = false;

    public static bool isZhuazhuWawa = false;//用来显示抓住娃娃的提示UI的

    public static bool DisZhuazhuWawaTanchuang = true;//用来让ZhuazhuwawaTanchuang脚本只执行一次


    public static bool IsDestroyWawa = false;//用来销毁娃娃的

    public static int wawaId;//用来保存加载进碰撞器的娃娃的Id的

    public static bool isDestroywawatanchuang = false;//用来控制销毁抓到娃娃的弹窗的


    public static bool isTriggerWawa = false;//用来标记碰撞器的


    public static bool isTriggerWawatwice = false;//用来标记碰撞器的

    public static int CatcherNum=0 ;//爪子装备数量

    public static int DollNum = 0 ;//娃娃数量
/// <summary>
/// 动态创建物体
/// </summary>
/// <param name="parent"></param>
/// <param name="url"></param>
/// <param name="pos"></param>
/// <param name="rot"></param>
/// <returns></returns>
    public static GameObject createObj(Transform parent,string url,Vector3 pos,Vector3 rot)
   {



       // Resources.Load returns null for an unknown path, and instantiating null throws, so url
       // must name a GameObject prefab inside a Resources folder.
       GameObject newobj =Object.Instantiate(Resources.Load(url, typeof(GameObject))) as GameObject;



       if (parent != null)
       {
           // Assigning transform.parent keeps the world position, which is why pos and rot are
           // applied afterwards as local values.
           newobj.transform.parent = parent;
       }

       newobj.transform.localPosition = pos;
       // rot holds Euler angles in degrees, so Vector3.zero gives no rotation.
       newobj.transform.localRotation = Quaternion.Euler(rot);


       return newobj;
   }

}

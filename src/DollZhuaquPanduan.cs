/*
 * Handles a doll landing: when its collider enters a trigger tagged "ground", it stores the doll's
 * id in GameInfomation.wawaId and sends three reports through TSSdkManager. It then appends the id
 * to wawaIdList, shows the catch popup if none is open, plays the get sound and sets
 * IsDestroyWawa. Start must find the "ZhuazhuwawaTanchuang" child of "Canvas" before any trigger
 * fires, because canvas is used without a null check.
 */
using UnityEngine;

public class DollZhuaquPanduan : MonoBehaviour
{


    public int id = 0;
    public static DollZhuaquPanduan _DollZhuaquPanduan;
    public GameObject aaa;

    public void Awake()
    {
        _DollZhuaquPanduan = this;
    }

    void Start()
    {
        aaa = GameObject.Find("Canvas");
        canvas = aaa.gameObject.transform.FindChild("ZhuazhuwawaTanchuang");

    }
    // Update is called once per frame

    void Update()
    {

    }

     public Transform canvas;

    void OnTriggerEnter(Collider other)
    {

        if (other.tag == "ground")
        {

            GameInfomation.wawaId = id;
            // The id sent with the role report is the doll id offset by 421, e.g. id 5 sends
            // "426".
            //角色创建
            TSSdkManager.getInstanse.useRoleReportSDK("1", (GameInfomation.wawaId + 421).ToString());
         

            //副本调用
            TSSdkManager.getInstanse.gameChapterReportSDK("481", "2");

            //倍抓触发点
            TSSdkManager.getInstanse.eventReportSDK("59", "0", "2");
            // wawaIdList is static, so ids from every doll accumulate in one shared list until
            // Clear is called.
            GameInfomation.wawaIdList.Add(GameInfomation.wawaId);

            GameInfomation.isZhuazhuWawa = true;
            // A popup is created only when the container has no children, so a second doll landing
            // while a popup is open is still listed but gets no new popup.
            if (canvas.childCount == 0) //判断内容
            {
                GameInfomation.wawaId = this.id;
                GameObject tanchuang = GameInfomation.createObj(canvas, "Prefab/ZhuazhuwawaTanchuang", Vector3.zero, Vector3.zero);
                tanchuang.transform.localScale = Vector3.one;
                

            }


            CreatMusic._CreatMusic.getMusic();

            GameInfomation.IsDestroyWawa = true;
        }
    }

    public void Clear()
    {
        // Empties the shared static list for all instances, not just this doll's entries.
        GameInfomation.wawaIdList.Clear();
    }

}

/*
 * On trigger contact with an object named "zhongwu", parents it to this hook, sets its local y to
 * -1.2 and hands it to qzj.zhuaZhongWu; any other contact is only printed.
 */
using UnityEngine;

public class HookZhongWu : MonoBehaviour
{
    public QizhongjiCS qzj;
    void OnTriggerEnter(Collider collision)
    {
        print("OnTriggertEnter+" + collision.gameObject.name);

        if (collision.gameObject.name == "zhongwu")
        {
            collision.gameObject.transform.parent = this.gameObject.transform;
            // Reparenting keeps the world position, so the local y is set afterwards;
            // localPosition is a struct, so it is copied, edited and assigned back.
            Vector3 l = collision.gameObject.transform.localPosition;
            l.y = -1.2f;
            collision.gameObject.transform.localPosition = l;

            qzj.zhuaZhongWu(collision.gameObject); //将道具传给QizhongjiCS
        }

    }

}

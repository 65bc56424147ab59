/*
 * Moves a hook under mouse control and then through an automatic cycle. While flag is 0, dragging
 * slides the hook sideways, and releasing the button starts the cycle. A coroutine runs whichever
 * step _hookMove holds every 0.01 seconds. The steps go from descending to rising to moving left,
 * then back to idle, or down again if an object is held. zhuaZhongWu, called from elsewhere,
 * switches to rising and records the object. changeShengZi stretches shengzi between heng and the
 * hook during vertical moves.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class QizhongjiCS : MonoBehaviour {

    private delegate void HookMove();

    private float  dianX;
    public  GameObject  hook;
    private float  yuandianX;
    private Vector3  hookV;
    /// <summary>
    /// Movement rate in units per second, scaled by Time.deltaTime in each step.
    /// </summary>
    private  int speed = 3;
    /// <summary>
    /// 0 accepts mouse input; set to 1 when the cycle starts and back to 0 only in HMove.
    /// </summary>
    private  int  flag;
    private HookMove _hookMove;

	// Use this for initialization
	void Start () {
	    hookV = hook.transform.localPosition;    

        yuandianX = hookV.x;
	}
	
	// Update is called once per frame
	void Update () {
	    if (flag == 0)
	    {
	        if (Input.GetMouseButtonDown(0))
	        {
	            dianX = Input.mousePosition.x;
	        }
	        else if (Input.GetMouseButton(0))
	        {
	            // The offset is measured from the press point, divided by 32 and added to the
	            // starting x. E.g. a 96-pixel drag puts the hook 3 units right of yuandianX.
	            var dx = Input.mousePosition.x - dianX;    //左右位置偏移
                if (Mathf.Abs(dx) > 0.1f)
	            {
	                hookV.x = yuandianX + dx/32;

	                // Positions outside (-6, 6) are dropped, not clamped, so the hook stays at its
	                // last valid x.
	                if (hookV.x > -6 && hookV.x < 6)
	                {
                        hook.transform.localPosition = hookV;					
	                }
	            }
	        }
            else if (Input.GetMouseButtonUp(0))
	        {
	            flag = 1;
	            _hookMove = hookDown;
                StartCoroutine(downZhua());
	        }
	    }
	}

    private IEnumerator downZhua()
    {
        yield return new WaitForSeconds(0.01f);
        if (_hookMove != null)
        {
            _hookMove();
            // Each pass waits, runs one step, then starts a new nested coroutine. The chain ends
            // only when _hookMove is null.
            yield return StartCoroutine(downZhua());
        }
        else
        {
            yield return null;
        }
    }

    private void hookDown()
    {
        hook.transform.Translate(Vector3.down*Time.deltaTime * speed);
        changeShengZi();
        if (hook.transform.localPosition.y < -2)
        {
            // Reaching the bottom while holding an object drops it: the object is unparented at
            // its current world position, and the held flag is cleared.
            if (zwFlag == 1)
            {
                zhongwu.transform.parent = null;
                zhongwu = null;
                zwFlag = 0;
            }
            _hookMove = hookUp;
        }
            
    }

    private void hookUp()
    {
        hook.transform.Translate(Vector3.up*Time.deltaTime*speed);
        changeShengZi();
        if (hook.transform.localPosition.y > 3.2)
        {
            _hookMove = HMove;
        }
    }

    private void HMove()
    {
        hook.transform.Translate(Vector3.left*Time.deltaTime*speed);
        // At x <= -4.5 with nothing held, control returns to the mouse. With an object held, the
        // hook descends again.
        if (hook.transform.localPosition.x <= -4.5)
        {
            if (zwFlag == 0)
            {
                flag = 0;
                _hookMove = null;
            }
            else
            {
                _hookMove = hookDown;
            }
        }
            
    }

    public HookZhongWu hzw;
    private int zwFlag;
    private GameObject zhongwu;
    public void zhuaZhongWu(GameObject  zhongwu)
    {
        // Replaces whatever step is running, so the hook starts rising at once. zwFlag 1 makes
        // HMove send it back down at the left end.
        _hookMove = hookUp;
        zwFlag = 1;
        this.zhongwu = zhongwu;
    }


    public GameObject  shengzi;
    public GameObject heng;

    private void changeShengZi()
    {
        Vector3  hookV = hook.transform.position;

        Vector3 hengV = heng.transform.position;

        // The rope is placed at the midpoint between heng and the hook, and its y-scale is set to
        // half their vertical gap.
        float  ds = hookV.y - hengV.y;

        Vector3 shengziV = shengzi.transform.position;
        shengziV.y = hengV.y + ds/2;
        shengzi.transform.position = shengziV;

        Vector3 shengziScale = shengzi.transform.localScale;
        shengziScale.y = ds / 2;
        shengzi.transform.localScale = shengziScale;

    }
}

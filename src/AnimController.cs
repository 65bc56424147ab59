/*
 * Wraps the Animator on the same GameObject so other code can pause, resume, stop or restart it,
 * and records end-of-animation signals. animIsOver sets a public flag for callers to poll, while
 * animOver runs the callback stored earlier by setOverFun; nothing in the class calls either one
 * itself.
 */
using UnityEngine;
using System;
using UnityEngine.Experimental.Director;

public class AnimController : MonoBehaviour
{

    #region Public property
    #endregion

    #region Private property
    private Action overFun;
    public bool isOver = false;
    #endregion

    #region Constructor and Init
    // Use this for initialization
    void Start()
    {
    }
    #endregion

    #region Public method

    public void setOverFun(Action overBack)
    {
        overFun = overBack;
    }

    public void animIsOver()
    {
        isOver = true;
    }

    public void animOver()
    {
        // If setOverFun was never called, or was passed null, animOver does nothing.
        if (overFun != null)
        {
            overFun();
        }
    }

    /// <summary>
    /// 暂停动画
    /// </summary>
    public void suspendAnim()
    {
        // Speed 0 freezes playback in place; continueAnim sets speed back to 1, not to any custom
        // speed used before pausing.
        GetComponent<Animator>().speed = 0;
    }
    /// <summary>
    /// 继续执行动画
    /// </summary>
    public void continueAnim()
    {
        GetComponent<Animator>().speed = 1;
    }

    /// <summary>
    /// 停止播放
    /// </summary>
    public void stopPlay()
    {
        GetComponent<Animator>().Stop();
    }
    /// <summary>
    /// 开始播放
    /// </summary>
    public void beginPlay()
    {
        GetComponent<Animator>().Play(0);
    }

    #endregion

    #region Private method

    // Update is called once per frame
    void Update()
    {

    }
    #endregion
}

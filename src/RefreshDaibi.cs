/*
 * Shows a countdown in a Text, starting from 180 seconds when the component starts. Awake stores
 * this instance in a static field for other code to reach. The CountDown coroutine splits the
 * remaining seconds into hours, minutes and seconds and rewrites the text once a second until
 * zero.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RefreshDaibi : MonoBehaviour
{
    /// <summary>
    /// 当前实例
    /// </summary>
    public static RefreshDaibi _RefreshDaibi;

    /// <summary>
    /// 商店界面生成时的倒计时
    /// </summary>
    private DateTime recruitPanelTime;

    /// <summary>
    /// 倒计时的文本
    /// </summary>
    public Text countDown;

    private int mYear;  //缓存时间：当地系统的时间24H的年 

    private int mMonth;    //缓存时间：当地系统的时间24H的月

    private int mDay;  //缓存时间：当地系统的时间24H的日 

    private int mHour; //缓存时间：当地系统的时间24H的时 

    private int mMinute;   //缓存时间：当地系统的时间24H的分 

    private int mSecond; //缓存时间：当地系统的时间24H的秒 

    private int hourCountDown;  //倒计时剩余的小时

    private int minuteCountDown;   //倒计时剩余的分钟

    private int secondCountDown;  //倒计时剩余的秒数

    public void Awake()
    {
        _RefreshDaibi = this;
    }
    // Use this for initialization
    void Start()
    {
        // Started by name, so it can also be stopped by name through StopCoroutine.
        StartCoroutine("CountDown",180);
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// 每过一秒减一
    /// </summary>
    /// <param name="seconds"></param>
    /// <returns></returns>
    public IEnumerator CountDown(int seconds)
    {
        //首次计算出倒计时的总时间
        hourCountDown = seconds/3600;

        // E.g. 180 seconds gives 0 hours, 3 minutes, 0 seconds.
        minuteCountDown = (seconds-hourCountDown*3600)/60;

        secondCountDown = seconds - hourCountDown*3600 - minuteCountDown*60;

        // Only arguments 1 and 2 are formatted, so the text reads minutes:seconds, e.g. 03:00;
        // hours are not shown.
        countDown.text = string.Format("{1:d2}:{2:d2}", hourCountDown,minuteCountDown,secondCountDown);

        while (seconds > 0)
        {

            // Waits before each decrement, so the text reads 02:59 after the first second and
            // 00:00 at the end.
            yield return new WaitForSeconds(1f);
            seconds--;

            //计算出倒计时的小时分钟和秒数
            hourCountDown = seconds / 3600;

            minuteCountDown = (seconds - hourCountDown * 3600) / 60;

            secondCountDown = seconds - hourCountDown * 3600 - minuteCountDown * 60;

            countDown.text = string.Format("{1:d2}:{2:d2}", hourCountDown, minuteCountDown, secondCountDown);


        }
        //当前界面时间退出
        seconds = 0;
    }
}

/*
 * Fills a popup with the icon and name for entries of GameInfomation.wawaIdList, driven by
 * GameInfomation flags that Update polls every frame. When DisZhuazhuWawaTanchuang and
 * isZhuazhuWawa are both set, Update shows entry i and schedules DisZhuazhuWawaTanchuang half a
 * second later. That method starts showWawa repeating every 0.5 seconds to step through the list.
 * When isDestroywawatanchuang is set, Update resets the flags, clears the list and destroys this
 * object.
 */
using UnityEngine;
using UnityEngine .UI ;

public class ZhuazhuwawaTanchuang : MonoBehaviour {
	
		//抓娃娃弹框（弹框）界面的抓到的娃娃的Icon
		public Image ZhuazhuWawaTanchuangIcon;
	
		//抓娃娃弹框（弹框）界面的弹框内容
		public  Text ZhuazhuwawaTanchuangText;
	
		/// <summary>
		/// Index of the entry being shown; only showWawa advances it.
		/// </summary>
		private  int i = 0;
	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {

	    if (GameInfomation.DisZhuazhuWawaTanchuang == true)
	    {
	        // Cleared at once so the block runs once. DisZhuazhuWawaTanchuang sets it again, but
	        // isZhuazhuWawa is false by then, so the block does not repeat.
	        GameInfomation.DisZhuazhuWawaTanchuang = false;

	        if (GameInfomation.isZhuazhuWawa == true)
	        {
	            //设置弹框的抓到的娃娃的图片和文字介绍
	            DollInfo	mDollInfo = GameConfigure.dollData.getDollInfoForID (	GameInfomation .wawaIdList [i]+string.Empty);
				LoadPic.loadPic(ZhuazhuWawaTanchuangIcon, "dollIcon/"+	GameInfomation .wawaIdList [i], 0);
	            ZhuazhuwawaTanchuangText.text = "恭喜你，抓住了" +  mDollInfo.Doll_name;
                Invoke("DisZhuazhuWawaTanchuang",0.5f);

	            GameInfomation.isZhuazhuWawa = false;
	        }
	    }

	    if (GameInfomation .isDestroywawatanchuang == true)
	    {
	        GameInfomation.isDestroywawatanchuang = false;

	        GameInfomation.wawaTanchaung = true;

	        GameInfomation.DisZhuazhuWawaTanchuang = true;

	        GameInfomation.isZhuazhuWawa = true;

	        // DestroyImmediate follows, removing this component and with it the repeating showWawa
	        // calls.
	        GameInfomation.wawaIdList.Clear();

	        //销毁obj
	        DestroyImmediate(gameObject);

	    }
	}

    /// <summary>
    /// 抓娃娃时弹出窗口的方法
    /// </summary>
    public void DisZhuazhuWawaTanchuang()
    {

      

        if (GameInfomation.wawaTanchaung == true)
        {
            GameInfomation.wawaTanchaung = false;
        }

        //播放几秒钟的弹框
        InvokeRepeating("showWawa",0.1f,0.5f);


        GameInfomation.DisZhuazhuWawaTanchuang = true;

        GameInfomation.IsDestroyWawa = false;
    }

    /// <summary>
    /// 抓娃娃时弹出窗口的方法
    /// </summary>
    public void showWawa()
    {

        //设置弹框的抓到的娃娃的图片和文字介绍
        DollInfo mDollInfo = GameConfigure.dollData.getDollInfoForID(GameInfomation.wawaIdList[i] + string.Empty);
        LoadPic.loadPic(ZhuazhuWawaTanchuangIcon, "dollIcon/" + GameInfomation.wawaIdList[i], 0);
        ZhuazhuwawaTanchuangText.text = "恭喜你，抓住了" + mDollInfo.Doll_name;

        // i moves one step per call and stops at the last entry. E.g. with 3 ids the calls show 0,
        // 1, 2, 2, ...; with one id it stays at 0.
        if (GameInfomation.wawaIdList.Count >= 2)
        {
            if (i < GameInfomation.wawaIdList.Count -1)
            {
                i++;
            }
            
        }
       
    }

    public void dis()
    {
    }

    public void Dis()
    {
    }
}

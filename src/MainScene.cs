/*
 * Drives a claw-machine scene: it loads four JSON config tables, spawns weighted-random dolls
 * under WawaList, and turns key presses into menu navigation, claw steering and purchases, keeping
 * the daiBi balance and the daily reward flags in PlayerPrefs. OnGUI sends every key to
 * addEventdirectionBtn, addEventEnterBtn or addEventEscBtn. These check which panels are active
 * and advance shared press counters, mainly Enteri, whose thresholds decide when an action fires.
 * A round starts in btnObjEnter and the claw drops through startDown or the Daojishi countdown,
 * after which Update runs the Down, Up, Left and Front coroutines in turn through boolean phase
 * flags until waitOneSecond and downSecond bring the menu back. Payment results arrive through
 * TianJiaYuanBao or PayLose.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainScene : MonoBehaviour
{
    /// <summary>
    /// Result of Gongshi: a Gaussian weight exp(-d²/2) of the x/y distance between cube and zhuazi.
    /// </summary>
    private float fx;
    /// <summary>
    /// canvas is the parent for the message popups created by createObj; toubiImg is the parent for
    /// the coin images.
    /// </summary>
    public Transform canvas;
    public Transform toubiImg;
    public Transform WawaList;
    /// <summary>
    /// Scratch spawn coordinates, written by refresh for each doll it creates.
    /// </summary>
    private float x;
    private float y;
    private float z;
    /// <summary>
    /// zhua is what the arrow keys and the Down/Up/Left/Front coroutines move. Hezi follows its x
    /// and z moves, and Tiegun follows its z moves only.
    /// </summary>
    public GameObject zhua;
    public GameObject cube;
    public GameObject zhuazi;
    public GameObject Hezi;
    public GameObject Tiegun;
    bool isAlreadyDown1 = false;
    bool isMove = false;
    /// <summary>
    /// Phase flags for the automatic return: while one is true, Update starts the matching
    /// coroutine every frame. DownZhua hands isDown over to isUp, Up sets isLeft, Left clears isUp
    /// and sets isFront, and Front clears isLeft.
    /// </summary>
    bool isDown = false;
    bool isUp = false;
    bool isLeft = false;
    bool isFront = false;
    bool isUpMusic = true;
    /// <summary>
    /// autoStep is the per-step move of the automatic phases; keyStep is the move per arrow press.
    /// </summary>
    float autoStep = 0.3f;
    float keyStep = 0.4f;
    /// <summary>
    /// Enter is cleared when the claw drops and set again only in downSecond, so addEventEnterBtn
    /// cannot start another drop mid-round.
    /// </summary>
    bool Enter = true;
    /// <summary>
    /// escEnter marks that the exit dialog was just dismissed. On the next Enter press, escEnteri
    /// is zeroed right after being raised, so that press does not reach btnObjEnter.
    /// </summary>
    bool escEnter = false;
    int escEnteri = 0;
    public BtnChangeTool btnObj;
    public GameObject dir;
    /// <summary>
    /// Enteri counts Enter presses routed to btnObjEnter, and its value picks the step: 1 starts a
    /// round, 2 refreshes, 3 or 4 confirms a buy-panel choice, and 4 drops the claw. Many handlers
    /// reset it to 0.
    /// </summary>
    int Enteri = 0;
    /// <summary>
    /// Press counters for the coin panel, which buys at 3, and for the timed-reward panel, which
    /// claims at 2.
    /// </summary>
    int jinbiHuoquEnteri = 0;
    int meiriDengluEnteri = 0;
    public BtnChangeTool JinBIHuoqu;
    public BtnChangeTool JinBiGoumai;
    public BtnChangeTool ExitObj;
    /// <summary>
    /// Esci toggles the exit dialog: the first Esc shows it, and the second hides it and resets the
    /// count.
    /// </summary>
    int Esci = 0;
    public GameObject MeiriDenglu;
    public Image MeiriDengluPlayImg;
    public Image MeiriDengluPlayImg7;
    /// <summary>
    /// MeiriDengluImg marks the days already claimed; MeiriDengluPlayImgList holds the slot
    /// positions the current-day marker moves to.
    /// </summary>
    public List<Image> MeiriDengluImg = new List<Image>();
    public List<Image> MeiriDengluPlayImgList = new List<Image>();
    public GameObject JinBILingqu;
    public Text JinBILingquTime;
    int wawaNum = 0;
    public Text daiBiText;
    /// <summary>
    /// A round costs 1 and a refresh costs 3. The balance starts at 20 when nothing is saved, and
    /// Update adds automatic refills only while it is below 20.
    /// </summary>
    int daiBi = 20;
    public Text jinbiText;
    public Text Time;
    public Image daojishiImg;
    public Text daojishiText;
    /// <summary>
    /// Seconds left before the claw drops on its own. Daojishi counts it down, and both drop paths
    /// reset it to 20.
    /// </summary>
    int daojishi = 20;
    bool isDaojishi = false;
    public Image Toubi;
    bool isToubi = false;
    public Image UpAnxia;
    public Image DownAnxia;
    public Image LeftAnxia;
    public Image RightAnxia;
    public Image OkAnxia;
    public Image kaishiAnxia;
    public Image EscAnxia;
    //上下左右ok
    public GameObject hongxian;
    public GameObject teXiao;
    public GameObject ZhuazhuWawaTanchuang;
    public GameObject wall;
    private bool frontChixu = true;
    private CatcherInfo _catcher;
    private DollInfo _doll;
    private GroupInfo _group;
    private ProbabilityInfo _probability;
    private bool isWall = true;
    /// <summary>
    /// Doll IDs from the current group's comma list. refresh indexes it by DollId and clears it
    /// after each pass.
    /// </summary>
    public List<int> wawaList = new List<int>();
    private int Pro_DollR;
    /// <summary>
    /// DollId is a field, so a roll that lands in none of the eight ranges reuses the previous
    /// roll's index.
    /// </summary>
    private int DollId;
    private bool isTriggerWawa = false;
    /// <summary>
    /// The m-prefixed date fields hold the clock read by GetNowTime; the n-prefixed ones hold the
    /// date saved by the previous run.
    /// </summary>
    int mYear = 0;
    int mMonth = 0;
    int mDay = 0;
    int mHour = 0;
    int mMinute = 0;

    int nYear = 0;
    int nMonth = 0;
    int nDay = 0;

    /// <summary>
    /// Values written to PlayerPrefs when a reward is claimed. GetNowTime reads them back into the
    /// n-prefixed flags, where 0 means not yet claimed today.
    /// </summary>
    int mdaily = 0;
    int mnoon = 0;
    int mafternoon = 0;
    int mevening = 0;
    /// <summary>
    /// ndailyNum counts claimed sign-in days and stays in 0..6 because of the wrap in
    /// addEventEnterBtn.
    /// </summary>
    int ndailyNum = 0;

    int ndaily = 0;
    int nnoon = 0;
    int nafternoon = 0;
    int nevening = 0;
    bool isNewday = true;

    /// <summary>
    /// 1, 2 or 3 for the mnoon, mafternoon or mevening window that opened JinBILingqu, so the claim
    /// sets the matching flag.
    /// </summary>
    int fiveJinbilingqu = 0;

    /// <summary>
    /// The amount TianJiaYuanBao adds when a payment succeeds; it is set just before each zhifu
    /// call.
    /// </summary>
    int addDaibiNum = 0;
    /// <summary>
    /// The price passed to the last zhifu call, reported again by TianJiaYuanBao.
    /// </summary>
    private string PayNum = "";
    public Text mdailytext;
    // Use this for initialization
    void Awake()
    {
        // Each table is loaded as a TextAsset, parsed with LitJson and handed to GameConfigure
        // before any lookup, so the records fetched at the end, and refresh later, see populated
        // data. Adding an int to string.Empty just turns the ID into its string key, for example
        // "3".
        TextAsset catcher_txt = (TextAsset)Resources.Load(LoadingPath.catcherInfo, typeof(TextAsset));
        string catcher_string = catcher_txt.text;
        JsonData _catcher_jd = JsonMapper.ToObject(catcher_string);
        GameConfigure.resetCatcherData(_catcher_jd);

        TextAsset doll_txt = (TextAsset)Resources.Load(LoadingPath.dollInfo, typeof(TextAsset));
        string doll_string = doll_txt.text;
        JsonData _doll_jd = JsonMapper.ToObject(doll_string);
        GameConfigure.resetDollData(_doll_jd);

        TextAsset group_txt = (TextAsset)Resources.Load(LoadingPath.groupInfo, typeof(TextAsset));
        string group_string = group_txt.text;
        JsonData _group_jd = JsonMapper.ToObject(group_string);
        GameConfigure.resetGroupData(_group_jd);

        TextAsset probability_txt = (TextAsset)Resources.Load(LoadingPath.probabilityInfo, typeof(TextAsset));
        string probability_string = probability_txt.text;
        JsonData _probability_jd = JsonMapper.ToObject(probability_string);
        GameConfigure.resetProbabilityData(_probability_jd);

        _catcher = GameConfigure.catcherData.getCatcherInfoForID(3 + string.Empty);
        _doll = GameConfigure.dollData.getDollInfoForID(2 + string.Empty);
        _group = GameConfigure.groupData.getGroupInfoForID(2 + string.Empty);
        _probability = GameConfigure.probability.getProbabilityInfoForID(2 + string.Empty);
    }
    void Start()
    {
        // Order matters here. GetNowTime may pop up the sign-in panel. The saved balance is then
        // restored (20 if none) and shown, refresh(0) respawns the saved number of dolls, and
        // GameStart reports the balance 10 seconds later.
        Debug.Log(System.DateTime.Now);
        CreatMusic._CreatMusic.backgroundMusic();
        GetNowTime();
        if (PlayerPrefs.HasKey("daiBi"))
        {
            daiBi = PlayerPrefs.GetInt("daiBi");
        }
        daiBiText.text = daiBi.ToString();
        jinbiText.text = "x" + daiBi.ToString();
        refresh(0);
        Invoke("GameStart", 10f);
    }

    public void GetNowTime()
    {
        // Reads the clock and the saved reward flags. When the calendar day differs from the saved
        // date, it zeroes the sign-in flag and all three time-window flags and saves them. Today's
        // date always overwrites the saved one, so the reset happens once per day. It runs at
        // start and again after every round, from waitOneSecond.
        mYear = System.DateTime.Now.Year;
        mMonth = System.DateTime.Now.Month;
        mDay = System.DateTime.Now.Day;
        mHour = System.DateTime.Now.Hour;
        mMinute = System.DateTime.Now.Minute;
        if (PlayerPrefs.HasKey("mdaily"))
        {
            ndaily = PlayerPrefs.GetInt("mdaily");
        }
        if (PlayerPrefs.HasKey("mnoon"))
        {
            nnoon = PlayerPrefs.GetInt("mnoon");
        }
        if (PlayerPrefs.HasKey("mafternoon"))
        {
            nafternoon = PlayerPrefs.GetInt("mafternoon");
        }
        if (PlayerPrefs.HasKey("mevening"))
        {
            nevening = PlayerPrefs.GetInt("mevening");
        }
        if (PlayerPrefs.HasKey("ndailyNum"))
        {
            ndailyNum = PlayerPrefs.GetInt("ndailyNum");
        }

        if (PlayerPrefs.HasKey("mYear"))
        {
            nYear = PlayerPrefs.GetInt("mYear");
            nMonth = PlayerPrefs.GetInt("mMonth");
            nDay = PlayerPrefs.GetInt("mDay");
            if (nYear != mYear || nMonth != mMonth || nDay != mDay)
            {
                isNewday = true;
                //每日登录
                ndaily = 0;
                //   5J币领取
                nnoon = 0;
                nafternoon = 0;
                nevening = 0;
                PlayerPrefs.SetInt("mdaily", ndaily);
                PlayerPrefs.SetInt("mnoon", nnoon);
                PlayerPrefs.SetInt("mafternoon", nafternoon);
                PlayerPrefs.SetInt("mevening", nevening);
            }
            else
            {
                isNewday = false;
            }
        }
        else
        {
            // With no saved date the flags are zeroed in memory only.
            isNewday = true;
            ndaily = 0;
            nnoon = 0;
            nafternoon = 0;
            nevening = 0;
        }
        PlayerPrefs.SetInt("mYear", mYear);
        PlayerPrefs.SetInt("mMonth", mMonth);
        PlayerPrefs.SetInt("mDay", mDay);
        PlayerPrefs.SetInt("mHour", mHour);
        PlayerPrefs.SetInt("mMinute", mMinute);
        PlayerPrefs.Save();
        // The time-window check runs here only when the day is unchanged; on a new day it runs
        // after the sign-in reward is claimed.
        if (!isNewday)
        {
            JinbiLingqu();
        }

        // ndaily 0 means today's sign-in is unclaimed. Example with ndailyNum 3: marks 0 to 2 are
        // shown, events "66" to "68" are reported, and the marker moves to slot 3. At 6,
        // MeiriDengluPlayImg7 is shown instead of the marker.
        if (ndaily == 0)
        {
            MeiriDenglu.gameObject.SetActive(true);
            for (int i = 0; i < ndailyNum; i++)
            {
                MeiriDengluImg[i].gameObject.SetActive(true);
                int k = 66 + i;
                TSSdkManager.getInstanse.eventReportSDK(k.ToString(),"0","0");
            }
            if (ndailyNum <= 5)
            {
                MeiriDengluPlayImg.gameObject.SetActive(true);
                MeiriDengluPlayImg7.gameObject.SetActive(false);
                MeiriDengluPlayImg.gameObject.transform.localPosition = MeiriDengluPlayImgList[ndailyNum].gameObject.transform.localPosition;
            }
            else{
                MeiriDengluPlayImg.gameObject.SetActive(false);
                MeiriDengluPlayImg7.gameObject.SetActive(true); 
            }
        }
    }
    
    public void JinbiLingqu()
    {
        // Shows the timed-reward panel when the time falls inside a window whose flag is still 0,
        // and records the window in fiveJinbilingqu. Bounds are inclusive to the minute: 11:30 and
        // 13:30 match, 13:31 does not. The windows do not overlap, so at most one matches. A panel
        // that is already visible is left alone. It uses mHour and mMinute from the last
        // GetNowTime call, not a fresh clock read.
        if (!JinBILingqu.gameObject.activeSelf)
        {
            if (nnoon == 0)
            {
				if ((mHour == 11 && mMinute >= 30) || mHour == 12 || (mHour == 13 && mMinute <= 30))
                {
                    JinBILingquTime.text = "中午：11:30-13:30";
                    JinBILingqu.gameObject.SetActive(true);
                    fiveJinbilingqu = 1;
                    TSSdkManager.getInstanse.eventReportSDK("63","0","0");
                }
            }
            if (nafternoon == 0)
            {
                if ((mHour == 17 && mMinute >= 30) || mHour == 18 || (mHour == 19 && mMinute <= 30))
                {
					JinBILingquTime.text = "晚上：17:30-19:30";
                    JinBILingqu.gameObject.SetActive(true);
                    fiveJinbilingqu = 2;
                    TSSdkManager.getInstanse.eventReportSDK("64","0","0");
                }
            }
            if (nevening == 0)
            {
                if ((mHour == 20 && mMinute >= 30) || mHour == 21 || (mHour == 22 && mMinute <= 30))
                {
					JinBILingquTime.text = "夜间：20:30-22:30";
                    JinBILingqu.gameObject.SetActive(true);
                    fiveJinbilingqu = 3;
                    TSSdkManager.getInstanse.eventReportSDK("65","0","0");
                }
            }
        }
        
    }
    public void GameStart()
    {

        TSSdkManager.getInstanse.gameStartReportSDK(daiBi.ToString(), "0", "0");
    }

    void OnGUI()
    {
        // Only KeyDown events trigger actions. Arrows always go to addEventdirectionBtn, and while
        // the claw is steerable they also show the pressed image and play the move sound. Several
        // Enter and back keys map to the same two handlers.
        Event e = Event.current;
        if (e.isKey && e.type == EventType.KeyDown)
        {
            switch (e.keyCode)
            {
                case KeyCode.UpArrow:
                    addEventdirectionBtn("up");
                    if (isMove)
                    {
                        UpAnxia.gameObject.SetActive(true);
                        CreatMusic._CreatMusic.moveMusic();
                    }
                    break;
                case KeyCode.DownArrow:
                    addEventdirectionBtn("down");
                    if (isMove)
                    {
                        DownAnxia.gameObject.SetActive(true);
                        CreatMusic._CreatMusic.moveMusic();
                    }
                    break;
                case KeyCode.LeftArrow:
                    addEventdirectionBtn("left");
                    if (isMove)
                    {
                        LeftAnxia.gameObject.SetActive(true);
                        CreatMusic._CreatMusic.moveMusic();
                    }
                    break;
                case KeyCode.RightArrow:
                    addEventdirectionBtn("right");
                    if (isMove)
                    {
                        RightAnxia.gameObject.SetActive(true);
                        CreatMusic._CreatMusic.moveMusic();
                    }
                    break;
                case KeyCode.JoystickButton0:
                    if (Input.GetKeyDown(KeyCode.JoystickButton0))
                    {
                        addEventEnterBtn();
                    }
                    break;
                case KeyCode.Joystick1Button0:
                    if (Input.GetKeyDown(KeyCode.JoystickButton0))
                    {
                        addEventEnterBtn();
                    }
                    break;
                case KeyCode.Joystick2Button0:
                    addEventEnterBtn();
                    break;
                case KeyCode.Joystick3Button0:
                    addEventEnterBtn();
                    break;
                case (KeyCode)10:
                    addEventEnterBtn();
                    break;
                case KeyCode.Return:
                    addEventEnterBtn();
                    break;

                case KeyCode.JoystickButton1:
                    addEventEscBtn();
                    break;
                case KeyCode.Backspace:
                    addEventEscBtn();
                    break;
                case KeyCode.Escape:
                    addEventEscBtn();
                    break;
            }
        }
        // Releasing any arrow hides all four pressed images, whichever arrow was held.
        if (e.isKey && e.type == EventType.KeyUp)
        {
            switch (e.keyCode)
            {
                case KeyCode.UpArrow:
                case KeyCode.DownArrow:
                case KeyCode.RightArrow:
                case KeyCode.LeftArrow:
                    UpAnxia.gameObject.SetActive(false);
                    DownAnxia.gameObject.SetActive(false);
                    LeftAnxia.gameObject.SetActive(false);
                    RightAnxia.gameObject.SetActive(false);
                    break;
            }
        }
    }

    public void addEventdirectionBtn(string str)
    {
        // When no result popup sits under ZhuazhuWawaTanchuang, navigation goes to whichever panel
        // is open, and to the main menu only when no other panel is up. The new current button is
        // then selected so it shows focus. Claw steering below is separate and works whenever
        // isMove is set.
        if (ZhuazhuWawaTanchuang.gameObject.transform.childCount == 0)
        {
            if (btnObj.gameObject.activeSelf && !ExitObj.gameObject.activeSelf && !JinBiGoumai.gameObject.activeSelf && !JinBIHuoqu.gameObject.activeSelf && !MeiriDenglu.gameObject.activeSelf && !JinBILingqu.gameObject.activeSelf)
            {
                btnObj.addEventdirectionBtn(str);
                btnObj.btns[btnObj.currentNum].Select();
            }
            if (ExitObj.gameObject.activeSelf)
            {
                ExitObj.addEventdirectionBtn(str);
                ExitObj.btns[ExitObj.currentNum].Select();
            }
            if (JinBiGoumai.gameObject.activeSelf)
            {
                JinBiGoumai.addEventdirectionBtn(str);
                JinBiGoumai.btns[JinBiGoumai.currentNum].Select();
            }
            if (JinBIHuoqu.gameObject.activeSelf)
            {
                JinBIHuoqu.addEventdirectionBtn(str);
                JinBIHuoqu.btns[JinBIHuoqu.currentNum].Select();
            }
        }
        
        // Limits are checked before the step, so the claw can pass them by up to one keyStep. At z
        // 4.9 an up press still moves to 5.3, and at x -4.9 a left press moves to -5.3.
        if (isMove)
        {
            switch (str)
            {
                case "up":
                    if (zhua.gameObject.transform.localPosition.z < 5)
                    {
                        zhua.gameObject.transform.localPosition = new Vector3(zhua.gameObject.transform.localPosition.x, zhua.gameObject.transform.localPosition.y, zhua.gameObject.transform.localPosition.z + keyStep);
                        Tiegun.gameObject.transform.localPosition = new Vector3(Tiegun.gameObject.transform.localPosition.x, Tiegun.gameObject.transform.localPosition.y, Tiegun.gameObject.transform.localPosition.z + keyStep);
                        Hezi.gameObject.transform.localPosition = new Vector3(Hezi.gameObject.transform.localPosition.x, Hezi.gameObject.transform.localPosition.y, Hezi.gameObject.transform.localPosition.z + keyStep);
                    }
                    break;
                case "down":
                    if (zhua.gameObject.transform.localPosition.z >= -4)
                    {
                        zhua.gameObject.transform.localPosition = new Vector3(zhua.gameObject.transform.localPosition.x, zhua.gameObject.transform.localPosition.y, zhua.gameObject.transform.localPosition.z - keyStep);
                        Tiegun.gameObject.transform.localPosition = new Vector3(Tiegun.gameObject.transform.localPosition.x, Tiegun.gameObject.transform.localPosition.y, Tiegun.gameObject.transform.localPosition.z - keyStep);
                        Hezi.gameObject.transform.localPosition = new Vector3(Hezi.gameObject.transform.localPosition.x, Hezi.gameObject.transform.localPosition.y, Hezi.gameObject.transform.localPosition.z - keyStep);
                    }
                    break;
                case "left":
                    if (zhua.gameObject.transform.localPosition.x > -5)
                    {
                        zhua.gameObject.transform.localPosition = new Vector3(zhua.gameObject.transform.localPosition.x - keyStep, zhua.gameObject.transform.localPosition.y, zhua.gameObject.transform.localPosition.z);
                        Hezi.gameObject.transform.localPosition = new Vector3(Hezi.gameObject.transform.localPosition.x - keyStep, Hezi.gameObject.transform.localPosition.y, Hezi.gameObject.transform.localPosition.z);
                    }
                    break;
                case "right":
                    if (zhua.gameObject.transform.localPosition.x <= 4)
                    {
                        zhua.gameObject.transform.localPosition = new Vector3(zhua.gameObject.transform.localPosition.x + keyStep, zhua.gameObject.transform.localPosition.y, zhua.gameObject.transform.localPosition.z);
                        Hezi.gameObject.transform.localPosition = new Vector3(Hezi.gameObject.transform.localPosition.x + keyStep, Hezi.gameObject.transform.localPosition.y, Hezi.gameObject.transform.localPosition.z);
                    }
                    break;
            }
        }
    }
    public void addEventEnterBtn()
    {
        // The first block is skipped while the timed-reward panel is shown, but the reward claims
        // further down run on every call. With a popup under ZhuazhuWawaTanchuang, Enter only
        // raises GameInfomation.isDestroywawatanchuang. Otherwise the press either works the exit
        // dialog or counts toward the coin panel and btnObjEnter/startDown.
        if (!JinBILingqu.gameObject.activeSelf)
        {
            if (ZhuazhuWawaTanchuang.gameObject.transform.childCount == 0)
            {
                escEnteri++;
                if (!ExitObj.gameObject.activeSelf)
                {
                    switch (btnObj.currentNum)
                    {
                        // Menu item 0 opens the coin panel on the first press and buys the
                        // selected offer on the third, through huoquJinbi.
                        case 0:
                            jinbiHuoquEnteri++;
                            JinBIHuoqu.gameObject.SetActive(true);
                            if (jinbiHuoquEnteri == 3)
                            {
                                huoquJinbi();
                            }
                            break;
                    }
                    if (escEnter == true)//按下退出按钮
                    {
                        escEnteri = 0;
                        escEnter = false;
                    }
                    // A round step needs no drop in progress, at least one counted press, and the
                    // wall from refresh gone. btnObjEnter advances Enteri, then startDown drops
                    // the claw once it reaches 4.
                    if (Enter == true && escEnteri > 0 && !isWall)
                    {
                        btnObjEnter();
                        startDown();
                    }
                }
                else if (ExitObj.gameObject.activeSelf)
                {
                    // Exit option 0 reports and quits; option 1 closes the dialog and sets
                    // escEnter so the next press is not counted.
                    switch (ExitObj.currentNum)
                    {
                        case 0:
                            TSSdkManager.getInstanse.exitReportSDK();
                            Application.Quit();
                            break;
                        case 1:
                            ExitObj.gameObject.SetActive(false);
                            Esci = 0;
                            Enteri = 0;
                            meiriDengluEnteri = 0;
                            escEnter = true;
                            break;
                    }
                }
            }
            else
            {
                for (int i = ZhuazhuWawaTanchuang.gameObject.transform.childCount; i > 0; i--)
                {
                    GameInfomation.isDestroywawatanchuang = true;
                    meiriDengluEnteri = 0;
                }
            }
        }
        // meiriDengluEnteri counts every Enter press. When it reaches 2 with the panel open, the
        // timed reward is claimed: 5 is added and the matching window flag is set, so JinbiLingqu
        // will not offer that window again today.
        meiriDengluEnteri++;
        if (JinBILingqu.gameObject.activeSelf && meiriDengluEnteri >= 2)
        {
            JinBILingqu.gameObject.SetActive(false);
            daiBi += 5;
            PlayerPrefs.SetInt("daiBi", daiBi);
            PlayerPrefs.Save();
            daiBiText.text = daiBi.ToString();
            jinbiText.text = "x" + daiBi.ToString();
            GameObject change = GameInfomation.createObj(canvas, "Prefab/ChangeText", Vector3.zero, Vector3.zero);
            change.GetComponent<Text>().text = "成功领取5C币！";
            TSSdkManager.getInstanse.currencyReportSDK("时段领取", "18", "5");
            Enteri = 0;
            meiriDengluEnteri = 0;
            switch (fiveJinbilingqu)
            {
                case 1:
                    mnoon = 1;
                    PlayerPrefs.SetInt("mnoon", mnoon);
                    PlayerPrefs.Save();
                    TSSdkManager.getInstanse.eventReportSDK("63","0","1");
                    TSSdkManager.getInstanse.eventReportSDK("63","0","2");
                    break;
                case 2:
                    mafternoon = 1;
                    PlayerPrefs.SetInt("mafternoon", mafternoon);
                    PlayerPrefs.Save();
                    TSSdkManager.getInstanse.eventReportSDK("64","0","1");
                    TSSdkManager.getInstanse.eventReportSDK("64","0","2");
                    break;
                case 3:
                    mevening = 1;
                    PlayerPrefs.SetInt("mevening", mevening);
                    PlayerPrefs.Save();
                    TSSdkManager.getInstanse.eventReportSDK("65","0","1");
                    TSSdkManager.getInstanse.eventReportSDK("65","0","2");
                    break;

            }
            
        }
        // Claiming the sign-in: ndailyNum below 6 gives 3 and ndailyNum 6 gives 30, after which it
        // wraps to 0. Example: ndailyNum 6 adds 30, reports k = 72 and stores 0. Setting mdaily to
        // 1 keeps the panel closed on later GetNowTime calls, and JinbiLingqu then checks for a
        // timed reward.
        if (MeiriDenglu.gameObject.activeSelf)
        {
            MeiriDenglu.gameObject.SetActive(false);
            
            if (ndailyNum < 6)
            {
                daiBi += 3;
                GameObject change = GameInfomation.createObj(canvas, "Prefab/ChangeText", Vector3.zero, Vector3.zero);
                change.GetComponent<Text>().text = "成功领取3C币！";
                TSSdkManager.getInstanse.currencyReportSDK("签到领取", "18", "3");
            }
            else
            {
                daiBi += 30;
                GameObject change = GameInfomation.createObj(canvas, "Prefab/ChangeText", Vector3.zero, Vector3.zero);
                change.GetComponent<Text>().text = "成功领取30C币！";
                TSSdkManager.getInstanse.currencyReportSDK("签到领取", "18", "30");
            }
            PlayerPrefs.SetInt("daiBi", daiBi);
            PlayerPrefs.Save();
            daiBiText.text = daiBi.ToString();
            jinbiText.text = "x" + daiBi.ToString();
            Enteri = 0;
            meiriDengluEnteri = 0;
            int k = ndailyNum + 66;
            TSSdkManager.getInstanse.eventReportSDK(k.ToString(),"0","1");
            TSSdkManager.getInstanse.eventReportSDK(k.ToString(),"0","2");
            ndailyNum++;
            if (ndailyNum > 6)
            {
                ndailyNum = 0;
            }
            PlayerPrefs.SetInt("ndailyNum", ndailyNum);
            mdaily = 1;
            PlayerPrefs.SetInt("mdaily", mdaily);
            PlayerPrefs.Save();
            JinbiLingqu();
        }
    }
    public void addEventEscBtn()
    {
        // Ignored while a result popup exists. On the main menu with no coin panel open, it
        // toggles the exit dialog through Esci. If a coin panel is open, it closes that panel
        // instead and resets the counters.
        if (ZhuazhuWawaTanchuang.gameObject.transform.childCount == 0)
        {
            if (btnObj.gameObject.activeSelf && !JinBiGoumai.gameObject.activeSelf && !JinBIHuoqu.gameObject.activeSelf)
            {
                Esci++;
                ExitObj.gameObject.SetActive(true);
                if (Esci == 2)
                {
                    ExitObj.gameObject.SetActive(false);
                    Esci = 0;
                    Enteri = 0;
                }
            }
            if (JinBiGoumai.gameObject.activeSelf)
            {
                JinBiGoumai.gameObject.SetActive(false);
                Esci = 0;
                Enteri = 0;
            }
            if (JinBIHuoqu.gameObject.activeSelf)
            {
                JinBIHuoqu.gameObject.SetActive(false);
                Esci = 0;
                Enteri = 0;
                jinbiHuoquEnteri = 0;
            }
        }
    }

    private void DisWall()
    {
        // Scheduled 5 seconds after each refresh; until it runs, isWall stops Enter from starting
        // a round.
        wall.gameObject.SetActive(false);
        isWall = false;
    }

    public void btnObjEnter()
    {
        // Enteri is raised before the menu check, so presses during a round, when the menu is
        // hidden, still advance it.
        Enteri++;
        if (btnObj.gameObject.activeSelf)
        {
            switch (btnObj.currentNum)
            {
                case 1:
                    // Item 1 acts only at Enteri 1 with no panel open. It starts a round for 1, or
                    // opens the buy panel when the balance is below 1.
                    if (Enteri == 1 && !JinBiGoumai.gameObject.activeSelf && !MeiriDenglu.gameObject.activeSelf && !JinBILingqu.gameObject.activeSelf)//说明处于余额
                    {
						if(daiBi-1>=0)
                        {
							// Starting a round deducts and saves the cost, hides the menu, enables
							// steering through isMove and starts the per-second countdown. Enteri
							// stays at 1, so three more Enter presses bring it to 4 and startDown
							// drops the claw.
							GameInfomation.wawaIdList.Clear();
                            GameInfomation.wawaTanchaung = true;
                            GameInfomation.DisZhuazhuWawaTanchuang = true;
                            GameInfomation.isZhuazhuWawa = true;
                            CreatMusic._CreatMusic.UIMusic();
                            GameInfomation.createObj(toubiImg, "Prefab/JinBiImg", new Vector3(-790, 167, 0), Vector3.zero);
                            hongxian.gameObject.SetActive(true);
                            daiBi -= 1;
                            CreatMusic._CreatMusic.coinMusic();
                            TSSdkManager.getInstanse.buyPropReportSDK(daiBi.ToString(), "52", "18");
                            TSSdkManager.getInstanse.propBehaviorReportSDK("GetProps", "52");
                            PlayerPrefs.SetInt("daiBi", daiBi);
                            PlayerPrefs.Save();
                            daiBiText.text = daiBi.ToString();
                            jinbiText.text = "x" + daiBi.ToString();
                            TSSdkManager.getInstanse.eventReportSDK("59","0","1");
                            isMove = true;

                            TSSdkManager.getInstanse.propBehaviorReportSDK("UseProps", "52");
                            btnObj.gameObject.SetActive(false);
                            dir.gameObject.SetActive(true);
                            Enteri = 1;
                            isToubi = true;
                            isDaojishi = true;
                            daojishiImg.gameObject.SetActive(true);
                            daojishiText.text = daojishi.ToString();
                            InvokeRepeating("Daojishi", 1, 1);
                        }
                        else
                        {
                            JinBiGoumai.gameObject.SetActive(true);
                            TSSdkManager.getInstanse.eventReportSDK("58","0","0");
                            Enteri = 0;
                        }
                    }
                    // Opening the buy panel reset Enteri to 0. The next presses raise it to 1, 2
                    // and 3, with the step-1 branch blocked by the open panel, so the choice is
                    // acted on at the third.
                    if (Enteri == 3 && JinBiGoumai.gameObject.activeSelf)
                    {
                        CreatMusic._CreatMusic.UIMusic();
                        switch (JinBiGoumai.currentNum)
                        {
                            case 0:
                                addDaibiNum = 1;
                                zhifu("6", "56C币");
                                JinBiGoumai.gameObject.SetActive(false);
                                Enteri = 0;
                                break;
                            case 1:
                                JinBiGoumai.gameObject.SetActive(false);
                                Enteri = 0;
                                break;
                        }
                    }
                    break;
                case 2:
                    refreshEnter();
                    break;
            }
        }
    }
    public void startDown()
    {
        // The manual drop. Like Daojishi's timeout, it stops the countdown. isDown makes Update
        // start the Down coroutine, Enter and isMove are cleared, and chixuzhangkai runs after
        // 0.167 s.
        if (Enteri == 4 && !JinBiGoumai.gameObject.activeSelf && !MeiriDenglu.gameObject.activeSelf && !JinBILingqu.gameObject.activeSelf)
        {
            CreatMusic._CreatMusic.UIMusic();
            Toubi.gameObject.transform.localPosition = new Vector3(Toubi.gameObject.transform.localPosition.x, 208, Toubi.gameObject.transform.localPosition.z);
            isToubi = false;
            isDaojishi = false;
            CancelInvoke("Daojishi");
            daojishi = 20;
            daojishiImg.gameObject.SetActive(false);
            isDown = true;
            Enter = false;
            isMove = false;
            Invoke("chixuzhangkai", 167f / 1000f);
            Enteri = 0;
            meiriDengluEnteri = 0;
        }
        
    }
    public void refreshEnter()
    {
        // Runs when menu item 2 is confirmed. At Enteri 2 it either charges 3, shows three coin
        // images, raises the wall and respawns the dolls, or opens the buy panel. In the latter
        // case Enteri stays at 2, so the choice is acted on at 4, two presses later.
        if (Enteri == 2)
        {
            CreatMusic._CreatMusic.UIMusic();
			if(daiBi-3>=0)
            {
                CreatMusic._CreatMusic.coinMusic();
                TouBi();
                daiBi -= 3;
                TSSdkManager.getInstanse.buyPropReportSDK(daiBi.ToString(), "53", "18");
                TSSdkManager.getInstanse.propBehaviorReportSDK("GetProps", "53");
                PlayerPrefs.SetInt("daiBi", daiBi);
                PlayerPrefs.Save();
                daiBiText.text = daiBi.ToString();
                jinbiText.text = "x" + daiBi.ToString();
                wall.gameObject.SetActive(true);
                // DestroyImmediate removes the child at once, so index 0 is always the next one
                // and the loop runs childCount times.
                for (int i = WawaList.childCount - 1; i >= 0; i--)
                {
                    DestroyImmediate(WawaList.GetChild(0).gameObject);
                }
                // refresh(0) reads the saved "wawaNum", which Update last wrote before these dolls
                // were destroyed, so the same count is respawned.
                refresh(0);
                Enteri = 0;
                TSSdkManager.getInstanse.propBehaviorReportSDK("UseProps", "53");
            }
            else
            {
                JinBiGoumai.gameObject.SetActive(true);
                TSSdkManager.getInstanse.eventReportSDK("58","0","0");
            }
        }
        if (JinBiGoumai.gameObject.activeSelf&&Enteri==4)
        {
            CreatMusic._CreatMusic.UIMusic();
            switch (JinBiGoumai.currentNum)
            {
                case 0:
                    addDaibiNum = 1;
					zhifu("6", "56C币");
                    JinBiGoumai.gameObject.SetActive(false);
                    break;
                case 1:
                    JinBiGoumai.gameObject.SetActive(false);
                    break;
            }
			Enteri=0;
        }
        meiriDengluEnteri = 0;
    }

    public void huoquJinbi()
    {
        // Starts a payment for the selected offer and stores in addDaibiNum what TianJiaYuanBao
        // will add. The panel is then closed and the counters cleared; the balance changes only in
        // that callback.
        switch (JinBIHuoqu.currentNum)
        {
            case 0:
                addDaibiNum = 1;
                zhifu("1", "1C币");
                TSSdkManager.getInstanse.eventReportSDK("60","0","1");
                break;
            case 1:
                addDaibiNum = 2;
			    zhifu("6", "56C币");
                TSSdkManager.getInstanse.eventReportSDK("61","0","1");
                break;
            case 2:
                addDaibiNum = 3;
			    zhifu("10", "110C币");
                TSSdkManager.getInstanse.eventReportSDK("62","0","1");
                break;
        }
        JinBIHuoqu.gameObject.SetActive(false);
        jinbiHuoquEnteri = 0;
        Enteri = 0;
        meiriDengluEnteri = 0;
    }

    public void chixuzhangkai()
    {
        // Plays "downstand" and puts Toubi back at y 208.
        zhuazi.gameObject.GetComponent<Animation>().Play("downstand");
        Toubi.gameObject.transform.localPosition = new Vector3(Toubi.gameObject.transform.localPosition.x, 208, Toubi.gameObject.transform.localPosition.z);
    }

    public void pickStand()
    {
        zhuazi.gameObject.GetComponent<Animation>().Play("pickstand");

        hongxian.gameObject.SetActive(false);
    }

    public void Daojishi()
    {
        // Called once a second by InvokeRepeating. Starting from 20, the text shows 19, 18 … 0.
        // The 21st tick reaches -1 and performs the automatic drop: it resets to 20, stops the
        // repeat, plays "down" and starts the descent as startDown does.
        daojishi--;
        daojishiText.text = daojishi.ToString();
        if (daojishi == -1)
        {
            daojishi = 20;
            isDaojishi = false;
            CancelInvoke("Daojishi");
            daojishiImg.gameObject.SetActive(false);
            isDown = true;
            Enter = false;
            isMove = false;
            zhuazi.gameObject.GetComponent<Animation>().Play("down");
            Invoke("chixuzhangkai", 167f / 1000f);
            Enteri = 0;
        }
    }
    void Update()
    {
        // Saves the doll count under "wawaNum" every frame, so refresh(0) can restore it on the
        // next start.
        wawaNum = WawaList.childCount;
        PlayerPrefs.SetInt("wawaNum",wawaNum);
        PlayerPrefs.Save();
        // When the Time text reads "00:00" and the balance is below 20, one is added and
        // RefreshDaibi's CountDown is restarted with 180. The Time text is shown only while the
        // balance is below 20.
        if (Time.text == "00:00")
        {
            if (daiBi < 20)
            {
                RefreshDaibi._RefreshDaibi.StartCoroutine("CountDown", 180);
                daiBi += 1;
                TSSdkManager.getInstanse.currencyReportSDK("自动回复", "18", "1");
            }
            daiBiText.text = daiBi.ToString();
            jinbiText.text = "x" + daiBi.ToString();
             PlayerPrefs.SetInt("daiBi", daiBi);
             PlayerPrefs.Save();
        }
        if (daiBi >= 20)
        {
            Time.gameObject.SetActive(false);
        }
        else
        {
            Time.gameObject.SetActive(true);
        }

        // A coroutine is started every frame its flag holds, and each one waits once, then steps
        // once, so after the first wait the claw moves about one autoStep per frame. Down
        // re-checks isDown after its wait. Up, Left and Front do not, so instances already started
        // still step after their flag is cleared.
        if (isDown)
        {
            StartCoroutine(Down());
        }
        if (isUp)
        {
            StartCoroutine(Up());
        }
        if (isLeft)
        {
            StartCoroutine(Left());
        }
        if (isFront)
        {
            StartCoroutine(Front());
            // Update stops queuing Front at z 4, though Front itself keeps moving until z 4.5.
            if (zhua.gameObject.transform.localPosition.z >= 4)
            {
                isFront = false;
            }
        }
        // An empty WawaList is refilled at once with the catcher's default count.
        if (WawaList.gameObject.transform.childCount == 0)
        {
            refresh(1);
        }
    }
    /// <summary>
    /// 投币3枚。
    /// </summary>
    public void TouBi()
    {
        // Each of the three images appears 0.1 s after the previous one, through the TouBi1 and
        // TouBi2 chain.
        GameInfomation.createObj(toubiImg, "Prefab/JinBiImg", new Vector3(-790, 167, 0), Vector3.zero);
        Invoke("TouBi1", 0.1f);
    }
    public void TouBi1()
    {
        GameInfomation.createObj(toubiImg, "Prefab/JinBiImg", new Vector3(-790, 167, 0), Vector3.zero);
        Invoke("TouBi2", 0.1f);
    }
    public void TouBi2()
    {
        GameInfomation.createObj(toubiImg, "Prefab/JinBiImg", new Vector3(-790, 167, 0), Vector3.zero);
    }
    IEnumerator Down()
    {
        
        // If GameInfomation.isTriggerWawa was raised, the local isTriggerWawa latches it and
        // DownZhua follows after 0.1 s. Otherwise DownZhua fires once y reaches 38. The latch
        // keeps the floor check from calling DownZhua a second time while isDown is still set.
        yield return new WaitForSeconds(0.1f);
        if (isDown)
        {
            zhua.gameObject.transform.localPosition = new Vector3(zhua.gameObject.transform.localPosition.x, zhua.gameObject.transform.localPosition.y - autoStep, zhua.gameObject.transform.localPosition.z);
            if (GameInfomation.isTriggerWawa == true)
            {
                isTriggerWawa = true;
                GameInfomation.isTriggerWawa = false;
                GameInfomation.isTriggerWawatwice = true;
                Invoke("DownZhua", 0.1f);
            }
            if (zhua.gameObject.transform.localPosition.y <= 38)
            {
                GameInfomation.isTriggerWawa = false;
                if (isTriggerWawa == false)
                {
                    DownZhua();
                }
            }
        }
    }
    IEnumerator Up()
    {
        // Waits 2 s, then raises the claw by autoStep until y 45, where it clamps to exactly 45
        // and sets isLeft.
        yield return new WaitForSeconds(2f);
        if (zhua.gameObject.transform.localPosition.y < 45)
        {
            zhua.gameObject.transform.localPosition = new Vector3(zhua.gameObject.transform.localPosition.x, zhua.gameObject.transform.localPosition.y + autoStep, zhua.gameObject.transform.localPosition.z);
        }
        else if (zhua.gameObject.transform.localPosition.y >= 45)
        {
            zhua.gameObject.transform.localPosition = new Vector3(zhua.gameObject.transform.localPosition.x, 45, zhua.gameObject.transform.localPosition.z);
            isLeft = true;
        }
    }
    IEnumerator Left()
    {
        // Moves the claw and Hezi left until x -4.5, clamps both there and sets isFront.
        isUp = false;
        yield return new WaitForSeconds(0.1f);
        if (zhua.gameObject.transform.localPosition.x > -4.5f)
        {

            zhua.gameObject.transform.localPosition = new Vector3(zhua.gameObject.transform.localPosition.x - autoStep, zhua.gameObject.transform.localPosition.y, zhua.gameObject.transform.localPosition.z);
            Hezi.gameObject.transform.localPosition = new Vector3(Hezi.gameObject.transform.localPosition.x - autoStep, Hezi.gameObject.transform.localPosition.y, Hezi.gameObject.transform.localPosition.z);
        }
        else if (zhua.gameObject.transform.localPosition.x <= -4.5f)
        {
            zhua.gameObject.transform.localPosition = new Vector3(-4.5f, zhua.gameObject.transform.localPosition.y, zhua.gameObject.transform.localPosition.z);
            Hezi.gameObject.transform.localPosition = new Vector3(-4.5f, Hezi.gameObject.transform.localPosition.y, Hezi.gameObject.transform.localPosition.z);
            isFront = true;
        }

    }
    IEnumerator Front()
    {
        // Moves the claw, Tiegun and Hezi forward until z 4.5. frontChixu lets only the first
        // instance past that point schedule waitOneSecond, and downSecond re-arms it.
        isLeft = false;
        yield return new WaitForSeconds(0.1f);
        if (zhua.gameObject.transform.localPosition.z < 4.5f)
        {
            zhua.gameObject.transform.localPosition = new Vector3(zhua.gameObject.transform.localPosition.x, zhua.gameObject.transform.localPosition.y, zhua.gameObject.transform.localPosition.z + autoStep);
            Tiegun.gameObject.transform.localPosition = new Vector3(Tiegun.gameObject.transform.localPosition.x, Tiegun.gameObject.transform.localPosition.y, Tiegun.gameObject.transform.localPosition.z + autoStep);
            Hezi.gameObject.transform.localPosition = new Vector3(Hezi.gameObject.transform.localPosition.x, Hezi.gameObject.transform.localPosition.y, Hezi.gameObject.transform.localPosition.z + autoStep);
        }
        else
        {
            isFront = false;
            if (frontChixu == 	true)
            {
                frontChixu = false;
                Invoke("waitOneSecond", 1f);
            }
        }
    }
    public void DownZhua()
    {
        // Switches from descending to rising. pickStand follows "pick" after 0.267 s.
        zhuazi.gameObject.GetComponent<Animation>().Play("pick");
        TSSdkManager.getInstanse.gameChapterReportSDK("481", "1");
        Invoke("pickStand", 267 / 1000f);
        isDown = false;
        isUp = true;

    }
    public void waitOneSecond()
    {
        // The end-of-round sequence. GetNowTime re-runs the daily and time-window checks with a
        // fresh clock. chixuzhangkai follows at 0.167 s, guanbi at 2 s and downSecond at 2.267 s,
        // which is 0.267 s after guanbi's "pick", the same gap DownZhua leaves before pickStand.
        zhuazi.gameObject.GetComponent<Animation>().Play("down");
        GetNowTime();
        Invoke("chixuzhangkai", 167 / 1000f);
        Invoke("guanbi",2f);
        Invoke("downSecond", 2.267f);
    }
    public void guanbi()
    {
        zhuazi.gameObject.GetComponent<Animation>().Play("pick");
        GameInfomation.isZhuazhuWawa = false;
    }
    public void downSecond()
    {
        // Returns to the menu: it shows btnObj, hides the steering UI, sets Enter again, clears
        // all trigger flags and re-arms frontChixu. The claw itself is left where Front stopped.
        isFront = false;
        isAlreadyDown1 = false;
        isUpMusic = true;
        btnObj.gameObject.SetActive(true);
        OkAnxia.gameObject.SetActive(false);
        dir.gameObject.SetActive(false);
        Enter = true;
        isTriggerWawa = false;
        GameInfomation.isTriggerWawatwice = false;
        GameInfomation.isTriggerWawa = false;
        zhuazi.gameObject.GetComponent<Animation>().Play("stand");
        Invoke("dis", 1f);
        frontChixu=true;
    }

    void dis()
    {
        GameInfomation.isZhuazhuWawa = false;
    }

    public void Gongshi()
    {
        // Takes the squared x/y distance d² between cube and zhuazi and sets fx = exp(-d²/2). That
        // gives 1 at distance 0, about 0.61 at 1 and about 0.14 at 2.
        float x1 = cube.gameObject.transform.localPosition.x;
        float x2 = zhuazi.gameObject.transform.localPosition.x;
        float y1 = cube.gameObject.transform.localPosition.y;
        float y2 = zhuazi.gameObject.transform.localPosition.y;
        float ABSquared = (x1 - x2) * (x1 - x2) + (y1 - y2) * (y1 - y2);
        float AB = Mathf.Sqrt(ABSquared);
        fx = Mathf.Exp((AB * AB / 2) * -1);
        Debug.Log(fx + "   fx");
    }

    public void refresh(int n)
    {
        // The outer loop runs CatcherNum - 2 times, so nothing spawns when that is 2 or less. Each
        // pass reads catcher ID "1" whatever i is. With n 0 the saved "wawaNum" is used when
        // present; with n 1 it is always Catcher_number. Afterwards the wall stays up for 5 s
        // through DisWall.
        for (int i = 1; i <= GameInfomation.CatcherNum - 2; i++)
        {
            _catcher = GameConfigure.catcherData.getCatcherInfoForID(1 + string.Empty);
            _group = GameConfigure.groupData.getGroupInfoForID(_catcher.Catcher_DollID + string.Empty);
            if (_group.Group_DollID != string.Empty)
            {
                // Group_DollID is a comma list of doll IDs. DollId indexes it later, so it needs
                // an entry for each index 0..7 that a range can produce.
                string[] wawaString = _group.Group_DollID.Split(',');
                for (int i1 = 0; i1 < wawaString.Length; i1++)
                {
                    wawaList.Add(int.Parse(wawaString[i1]));
                }
            }
            switch (n)
            {
                case 0:
                    if (PlayerPrefs.HasKey("wawaNum"))
                    {

                        wawaNum = PlayerPrefs.GetInt("wawaNum");
                    }
                    else
                    {
                        wawaNum = _catcher.Catcher_number;
                    }
                    break;
                case 1:
                    wawaNum = _catcher.Catcher_number;
                    break;
            }

            for (int i1 = 0; i1 < wawaNum; i1++)
            {
                _probability = GameConfigure.probability.getProbabilityInfoForID(_catcher.Catcher_probability + string.Empty);
                // Each Pro_DollR pair is a half-open range [start, end) for doll index 0..7, and
                // the first range holding the roll wins.
                int a1 = int.Parse(_probability.Pro_DollR1[0]);
                int a2 = int.Parse(_probability.Pro_DollR1[1]);
                int b1 = int.Parse(_probability.Pro_DollR2[0]);
                int b2 = int.Parse(_probability.Pro_DollR2[1]);
                int c1 = int.Parse(_probability.Pro_DollR3[0]);
                int c2 = int.Parse(_probability.Pro_DollR3[1]);
                int d1 = int.Parse(_probability.Pro_DollR4[0]);
                int d2 = int.Parse(_probability.Pro_DollR4[1]);
                int e1 = int.Parse(_probability.Pro_DollR5[0]);
                int e2 = int.Parse(_probability.Pro_DollR5[1]);
                int f1 = int.Parse(_probability.Pro_DollR6[0]);
                int f2 = int.Parse(_probability.Pro_DollR6[1]);
                int g1 = int.Parse(_probability.Pro_DollR7[0]);
                int g2 = int.Parse(_probability.Pro_DollR7[1]);
                int h1 = int.Parse(_probability.Pro_DollR8[0]);
                int h2 = int.Parse(_probability.Pro_DollR8[1]);
                // The integer Range excludes its maximum, so the roll is 1..10000. Example: with
                // ranges [1,5001) and [5001,10001), a roll of 5000 gives index 0 and 5001 gives
                // index 1.
                Pro_DollR = UnityEngine.Random.Range(1, 10001);
                if (Pro_DollR >= a1 && Pro_DollR < a2)
                {
                    DollId = 0;
                }
                else if (Pro_DollR >= b1 && Pro_DollR < b2)
                {
                    DollId = 1;
                }
                else if (Pro_DollR >= c1 && Pro_DollR < c2)
                {
                    DollId = 2;
                }
                else if (Pro_DollR >= d1 && Pro_DollR < d2)
                {
                    DollId = 3;
                }
                else if (Pro_DollR >= e1 && Pro_DollR < e2)
                {
                    DollId = 4;
                }
                else if (Pro_DollR >= f1 && Pro_DollR < f2)
                {
                    DollId = 5;
                }
                else if (Pro_DollR >= g1 && Pro_DollR < g2)
                {
                    DollId = 6;
                }
                else if (Pro_DollR >= h1 && Pro_DollR < h2)
                {
                    DollId = 7;
                }
                // area is 1, 2 or 3. Integer Range excludes its maximum, so Range(-1, 0) always
                // gives -1, Range(2, 3) always 2 and Range(8, 15) gives 8..14. Only area 1's x
                // uses the float overload, inclusive -3.5..1.
                int area = UnityEngine.Random.Range(1, 4);
                switch (area)
                {
                    case 1:
                        x = UnityEngine.Random.Range(-3.5f, 1f);
                        y = UnityEngine.Random.Range(8, 15);
                        z = UnityEngine.Random.Range(-1, 0);
                        break;
                    case 2:
                        x = UnityEngine.Random.Range(1, 3);
                        y = UnityEngine.Random.Range(8, 16);
                        z = UnityEngine.Random.Range(-1, 0);
                        break;
                    case 3:
                        x = UnityEngine.Random.Range(2, 3);
                        y = UnityEngine.Random.Range(8, 16);
                        z = UnityEngine.Random.Range(0, 5);
                        break;
                }
                // The index maps to a doll ID through wawaList. That doll's record names the
                // prefab loaded from "doll/", which is spawned turned 180° about Y.
                DollInfo _wawa = GameConfigure.dollData.getDollInfoForID(wawaList[DollId] + string.Empty);
                GameInfomation.createObj(WawaList, "doll/" + _wawa.Doll_prefab, new Vector3(x, y, z), new Vector3(0, 180, 0));
            }
            // Cleared each pass because the top of the loop rebuilds the list from the group.
            wawaList.Clear();
        }
        isWall = true;
        Invoke("DisWall", 5f);
    }

	//支付回调方法
	public void TianJiaYuanBao()
    {
        // Adds addDaibiNum, saves and shows the balance, closes the buy panel and reports the
        // payment with the price kept in PayNum. The reported tier follows JinBIHuoqu.currentNum,
        // whichever panel started the payment.
        daiBi+=addDaibiNum;
        PlayerPrefs.SetInt("daiBi",daiBi);
        PlayerPrefs.Save();
        daiBiText.text = daiBi.ToString();
        jinbiText.text = "x" + daiBi.ToString();
        JinBiGoumai.gameObject.SetActive(false);
        Enteri = 0;
        GameObject change = GameInfomation.createObj(canvas, "Prefab/ChangeText", Vector3.zero, Vector3.zero);
        change.GetComponent<Text>().text = "充值成功！";
        TSSdkManager.getInstanse.paymentReportSDK(PayNum, "1", "1", "481");
        TSSdkManager.getInstanse.eventReportSDK("58","0","2");
        switch (JinBIHuoqu.currentNum)
        {
            case 0 :  
                TSSdkManager.getInstanse.eventReportSDK("60","0","2");
                TSSdkManager.getInstanse.currencyReportSDK("充值", "18", "1");
                break;
            case 1 :
                TSSdkManager.getInstanse.eventReportSDK("61","0","2");
                TSSdkManager.getInstanse.currencyReportSDK("充值", "18", "56");
                break;
            case 2 :
                TSSdkManager.getInstanse.eventReportSDK("62","0","2");
                TSSdkManager.getInstanse.currencyReportSDK("充值", "18", "110");
                break;
        }
    }
    public void zhifu(string price, string goodsname)
    {
        // Keeps the price for the success report, then asks TSSdkManager to pay for one unit of
        // goodsname at that price. The balance is changed only in TianJiaYuanBao.
        PayNum = price;
        TSSdkManager.getInstanse.NordevelPaySDK(price, goodsname, 1, string.Empty);
        TSSdkManager.getInstanse.eventReportSDK("58","0","1");
    }
    public void PayLose()
    {
        // Shows a failure message and closes the buy panel; the balance and addDaibiNum are left
        // as they are.
        GameObject change = GameInfomation.createObj(canvas, "Prefab/ChangeText", Vector3.zero, Vector3.zero);
        change.GetComponent<Text>().text = "充值失败！";
        JinBiGoumai.gameObject.SetActive(false);
        Enteri = 0;
    }
}

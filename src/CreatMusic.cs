/*
 * Plays the game's background music and sound effects, creating each sound's prefab under
 * MusicList the first time it is asked for and reusing it afterwards. Awake stores the instance in
 * the static _CreatMusic, so other scripts call for example CreatMusic._CreatMusic.getMusic();
 * that field is only usable once Awake has run. Each play method fills its cached GameObject
 * through GameInfomation.createObj with a "Music/..." path when it is empty, then plays that
 * object's AudioSource. The two stop methods act only on the cached move and UP objects.
 */
using UnityEngine;

public class CreatMusic : MonoBehaviour
{
    //音乐脚本


    public Transform MusicList;//存储Music的父容器

    public GameObject  backGround;

    public GameObject coin;

    public GameObject get;

    public GameObject move;

    public GameObject UI;

    public GameObject UP;

  
   /// <summary>
   /// Holds the instance whose Awake ran most recently.
   /// </summary>
   public static CreatMusic _CreatMusic;//对象CreatMusic的唯一实例


   public void Awake()

   {
       _CreatMusic=this;
   }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    /// <summary>
    /// 各种音乐播放===
    /// 
    /// </summary>

    public void backgroundMusic()
    {
        // Unity's overloaded == also treats a destroyed object as null, so a destroyed sound
        // object is recreated here.
        if (backGround  == null)
        {
            backGround = GameInfomation.createObj(MusicList, "Music/backgroundMusic", Vector3.zero, Vector3.zero);
        }
        // The loaded prefab must carry an AudioSource; calling Play on one that is already playing
        // restarts it.
        backGround.GetComponent<AudioSource>().Play();

    }


    public void coinMusic()
    {
        if (coin == null)
        {
            coin = GameInfomation.createObj(MusicList, "Music/coinMusic", Vector3.zero, Vector3.zero);
        }
        coin.GetComponent<AudioSource>().Play();

    }

    public void getMusic()
    {
        if (get == null)
        {
            get = GameInfomation.createObj(MusicList, "Music/getMusic", Vector3.zero, Vector3.zero);
        }
        get.GetComponent<AudioSource>().Play();

    }

    public void moveMusic()
    {
        if (move == null)
        {
            move = GameInfomation.createObj(MusicList, "Music/moveMusic", Vector3.zero, Vector3.zero);
        }
        move.GetComponent<AudioSource>().Play();

    }
    public void UIMusic()
    {
        if (UI == null)
        {
            UI = GameInfomation.createObj(MusicList, "Music/UIMusic", Vector3.zero, Vector3.zero);
        }
        UI.GetComponent<AudioSource>().Play();

    }



    public void UpMusic()
    {
        if (UP == null)
        {
            UP = GameInfomation.createObj(MusicList, "Music/UPMusic", Vector3.zero, Vector3.zero);
        }
        UP.GetComponent<AudioSource>().Play();

    }

    public void moveMusicStop()
    {

        // There is no creation step here, so moveMusic must have run at least once before this is
        // called.
        move.GetComponent<AudioSource>().Stop();
    }

    public void UpMusicStop()
    {
    UP.GetComponent<AudioSource>().Stop();
    }

  
}

using System.Collections.Generic;
using LitJson;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The scenes and prefabs that Unity would load from its scene and prefab files, built in code with every object
/// and field that the scripts ask for.
/// </summary>
public static class Scenes
{
    static readonly string[] sounds = { "backgroundMusic", "coinMusic", "getMusic", "moveMusic", "UIMusic", "UPMusic" };

    public static void Register()
    {
        SceneManager.AddScene("MainScene", MainScene);
        SceneManager.AddScene("Qizhongji", Qizhongji);

        Resources.AddPrefab("Prefab/ZhuazhuwawaTanchuang", () =>
        {
            ZhuazhuwawaTanchuang popup = UI("ZhuazhuwawaTanchuang", null, 0, 0).AddComponent<ZhuazhuwawaTanchuang>();
            popup.ZhuazhuWawaTanchuangIcon = Picture("Icon", popup.transform, 0, 60, true);
            popup.ZhuazhuwawaTanchuangText = Label("Text", popup.transform, 0, -60);
            return popup.gameObject;
        });
        Resources.AddPrefab("Prefab/JinBiImg", () =>
        {
            Image coin = Picture("JinBiImg", null, 0, 0, true);
            coin.gameObject.AddComponent<DestroyJinbiImg>();
            return coin.gameObject;
        });
        Resources.AddPrefab("Prefab/ChangeText", () =>
        {
            Text change = Label("ChangeText", null, 0, 0);
            change.gameObject.AddComponent<DestroyByTime>();
            return change.gameObject;
        });
        foreach (string sound in sounds)
            Resources.AddPrefab("Music/" + sound, () =>
            {
                AudioSource source = new GameObject(sound).AddComponent<AudioSource>();
                source.clip = (AudioClip)Resources.Load("Music/" + sound, typeof(AudioClip));
                return source.gameObject;
            });
        DollData dolls = new DollData();
        dolls.resetInfo(JsonMapper.ToObject(((TextAsset)Resources.Load(LoadingPath.dollInfo, typeof(TextAsset))).text));
        foreach (DollInfo doll in dolls.Doll.Values)
            Resources.AddPrefab("doll/" + doll.Doll_prefab, () =>
            {
                GameObject wawa = Box(doll.Doll_prefab, null, Vector3.zero, new Vector3(1.5f, 1, 1.5f));
                wawa.AddComponent<DollZhuaquPanduan>().id = doll.Doll_ID;
                wawa.AddComponent<DestroyWawa>().id = doll.Doll_ID;
                return wawa;
            });
    }

    static GameObject Obj(string name, Transform parent, Vector3 position, params System.Type[] components)
    {
        GameObject go = new GameObject(name, components);
        if (parent != null) go.transform.parent = parent;
        go.transform.localPosition = position;
        go.transform.localScale = Vector3.one;
        return go;
    }

    static GameObject Box(string name, Transform parent, Vector3 position, Vector3 size)
    {
        GameObject go = Obj(name, parent, position);
        go.AddComponent<BoxCollider>().size = size;
        return go;
    }

    static GameObject UI(string name, Transform parent, float x, float y, bool shown = true)
    {
        GameObject go = Obj(name, parent, new Vector3(x, y, 0), typeof(RectTransform));
        go.SetActive(shown);
        return go;
    }

    static Text Label(string name, Transform parent, float x, float y)
    {
        return UI(name, parent, x, y).AddComponent<Text>();
    }

    static Image Picture(string name, Transform parent, float x, float y, bool shown = false)
    {
        return UI(name, parent, x, y, shown).AddComponent<Image>();
    }

    // A row of buttons with its frame, the frame on the first one.
    static BtnChangeTool Buttons(string name, Transform parent, float y, bool shown, params string[] buttons)
    {
        BtnChangeTool tool = UI(name, parent, 0, y, shown).AddComponent<BtnChangeTool>();
        tool.kuang = Picture("kuang", tool.transform, 0, 0, true).gameObject;
        tool.btns = new Button[buttons.Length];
        for (int i = 0; i < buttons.Length; i++)
        {
            tool.btns[i] = UI(buttons[i], tool.transform, (i - (buttons.Length - 1) / 2f) * 200, 0).AddComponent<Button>();
            tool.btns[i].gameObject.AddComponent<Image>();
        }
        return tool;
    }

    static void MainScene()
    {
        MainScene main = new GameObject("MainScene").AddComponent<MainScene>();

        Transform canvas = UI("Canvas", null, 0, 0).transform;
        main.canvas = canvas;
        main.ZhuazhuWawaTanchuang = UI("ZhuazhuwawaTanchuang", canvas, 0, 0);
        main.daiBiText = Label("daiBiText", canvas, -560, 300);
        main.jinbiText = Label("jinbiText", canvas, 520, 300);
        main.Time = Label("Time", canvas, -560, 250);
        canvas.gameObject.AddComponent<RefreshDaibi>().countDown = main.Time;
        main.daojishiImg = Picture("daojishiImg", canvas, 0, 300);
        main.daojishiText = Label("daojishiText", main.daojishiImg.transform, 0, 0);
        main.Toubi = Picture("Toubi", canvas, -560, 208, true);
        main.UpAnxia = Picture("UpAnxia", canvas, 500, -150);
        main.DownAnxia = Picture("DownAnxia", canvas, 500, -250);
        main.LeftAnxia = Picture("LeftAnxia", canvas, 450, -200);
        main.RightAnxia = Picture("RightAnxia", canvas, 550, -200);
        main.OkAnxia = Picture("OkAnxia", canvas, 500, -200);
        main.kaishiAnxia = Picture("kaishiAnxia", canvas, 0, -200);
        main.EscAnxia = Picture("EscAnxia", canvas, 600, 300);
        main.hongxian = UI("hongxian", canvas, 0, 0, false);
        main.teXiao = UI("teXiao", canvas, 0, 0, false);
        main.dir = UI("dir", canvas, 500, -200, false);
        main.toubiImg = UI("toubiImg", canvas, 0, 0).transform;
        main.mdailytext = Label("mdailytext", canvas, 0, 250);
        Text score = Label("jifenText", canvas, 520, 250);

        main.btnObj = Buttons("btnObj", canvas, -300, true, "btn_getCoins", "btn_start", "btn_refresh");
        main.btnObj.currentNum = 1;
        main.JinBIHuoqu = Buttons("JinBIHuoqu", canvas, 0, false, "btn_1C", "btn_56C", "btn_110C");
        main.JinBiGoumai = Buttons("JinBiGoumai", canvas, 0, false, "btn_buy", "btn_cancel");
        main.ExitObj = Buttons("ExitObj", canvas, 0, false, "btn_exit", "btn_cancel");

        main.MeiriDenglu = UI("MeiriDenglu", canvas, 0, 0, false);
        for (int i = 0; i < 6; i++)
        {
            main.MeiriDengluImg.Add(Picture("day" + (i + 1), main.MeiriDenglu.transform, (i - 3) * 120, 0));
            main.MeiriDengluPlayImgList.Add(Picture("mark" + (i + 1), main.MeiriDenglu.transform, (i - 3) * 120, -80));
        }
        main.MeiriDengluPlayImg = Picture("MeiriDengluPlayImg", main.MeiriDenglu.transform, 0, -80);
        main.MeiriDengluPlayImg7 = Picture("MeiriDengluPlayImg7", main.MeiriDenglu.transform, 360, -80);
        main.JinBILingqu = UI("JinBILingqu", canvas, 0, 0, false);
        main.JinBILingquTime = Label("JinBILingquTime", main.JinBILingqu.transform, 0, 0);

        GameObject music = Obj("MusicList", null, Vector3.zero);
        music.AddComponent<CreatMusic>().MusicList = music.transform;

        // The machine. The claw drops from y 45 to 38; the dolls lie on a bed squeezed to half height, so that
        // any doll's top is met on the way down and an empty spot is not; the chute is under the drop point.
        Transform machine = Obj("Jiqi", null, Vector3.zero).transform;
        main.zhua = Obj("zhua", machine, new Vector3(0, 45, 0));
        main.zhuazi = Box("zhuazi", main.zhua.transform, Vector3.zero, new Vector3(1.5f, 1, 1.5f));
        main.zhuazi.tag = "zhauzi";
        main.zhuazi.AddComponent<Animation>();
        main.zhuazi.AddComponent<ColliderEnter>();
        main.zhuazi.AddComponent<ZhuaiTrigger>().Texiao = main.teXiao;
        main.Hezi = Obj("Hezi", machine, new Vector3(0, 50, 0));
        main.Tiegun = Obj("Tiegun", machine, new Vector3(0, 50, 0));
        main.cube = Box("cube", machine, new Vector3(4, 40, -4), Vector3.one);
        main.cube.tag = "cube";
        main.wall = Obj("wall", machine, new Vector3(0, 40, -5));
        main.WawaList = Obj("WawaList", machine, new Vector3(0, 35, 0)).transform;
        main.WawaList.localScale = new Vector3(1, 0.5f, 1);
        GameObject chute = Box("Dongkou", machine, new Vector3(-4.5f, 40, 4.5f), new Vector3(2, 12, 2));
        chute.tag = "ground";
        chute.AddComponent<DongkouTrigger>();
        chute.AddComponent<jifen>().jifenText = score;

        GameObject camera = Obj("Main Camera", null, new Vector3(0, 42, -15));
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<MouseClickOut3D>();
    }

    static void Qizhongji()
    {
        QizhongjiCS crane = Obj("Qizhongji", null, Vector3.zero).AddComponent<QizhongjiCS>();
        crane.heng = Obj("heng", crane.transform, new Vector3(0, 6, 0));
        crane.hook = Box("hook", crane.transform, new Vector3(0, 4, 0), Vector3.one);
        crane.hzw = crane.hook.AddComponent<HookZhongWu>();
        crane.hzw.qzj = crane;
        // The rope as the crane sets it: centre halfway between bar and hook, y scale half the gap.
        crane.shengzi = Obj("shengzi", crane.transform, new Vector3(0, 5, 0));
        crane.shengzi.transform.localScale = new Vector3(0.1f, -1, 0.1f);
        Box("zhongwu", crane.transform, new Vector3(2, -1.5f, 0), Vector3.one);
    }
}

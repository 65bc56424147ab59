/*
 * Tests components that no scene places. Each test builds them on new GameObjects inside a Play
 * session, fills their public fields by hand, then drives them with key presses, frame runs and
 * direct calls. Results are checked on the text screen, on sprites and sounds, and on
 * GameObject.Find. Disposing the Play ends each session. Add<T> is the shared builder, and the
 * tests read what was printed either from Play.Screen or from the function that Play.Mark returns.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The components that no scene of this code places, through their own public calls and messages.
public class ComponentTests
{
    /// <summary>
    /// Builds a named object whose constructor attaches a RectTransform, then sets its parent
    /// through the setter, which keeps the world position. The ?? returns the existing component
    /// when T is Transform or RectTransform, so Add&lt;RectTransform&gt;("Canvas") gives back that
    /// transform instead of attaching a second one. Any other T is added as a new component.
    /// </summary>
    static T Add<T>(string name, Transform parent = null) where T : Component
    {
        GameObject go = new GameObject(name, typeof(RectTransform));
        go.transform.parent = parent;
        return go.GetComponent<T>() ?? go.AddComponent<T>();
    }

    /// <summary>
    /// The mask's AnimController and Animator must both be present, because gotoNextPage fires a
    /// "close" trigger on that Animator.
    /// </summary>
    [Fact]
    public void WindowsHandsTheKeysOnAndOpensTheNextPageWhenTheMaskHasClosed()
    {
        using (Play play = new Play(null))
        {
            Windows page = Add<Windows>("page");
            page.ttt = Add<Text>("ttt");
            page.music = Add<AudioSource>("ok");
            page.moveMusic = Add<AudioSource>("move");
            page.qxMusic = Add<AudioSource>("esc");
            page.masks = Add<AnimController>("mask");
            page.masks.gameObject.AddComponent<Animator>();

            // The mark sits before the presses, so after() holds only the lines those six keys
            // cause.
            Func<string> after = play.Mark();
            play.Press(KeyCode.UpArrow, KeyCode.Return, KeyCode.Escape, KeyCode.Menu, KeyCode.JoystickButton0, KeyCode.Joystick1Button0);
            // Substring(8) cuts the eight characters of "[sound] ". The sources have no clip, so
            // the stub prints each source's GameObject name, which gives the names passed to Add.
            // Six keys give five sounds.
            Assert.Equal("move ok esc ok ok", string.Join(" ", after().Split('\n').Where(l => l.StartsWith("[sound]")).Select(l => l.Substring(8))));
            // Each key is written into ttt as its KeyCode number followed by "dd": 273 is UpArrow,
            // 13 Return, 27 Escape, 319 Menu, 330 JoystickButton0 and 350 Joystick1Button0.
            Assert.Equal("273dd13dd27dd319dd330dd350dd", page.ttt.text);

            // With isControllable false, a Return press must leave the text as it was.
            page.isControllable = false;
            play.Press(KeyCode.Return);
            Assert.Equal("273dd13dd27dd319dd330dd350dd", page.ttt.text);
            // Control comes back only after initital and the mask's animOver callback have both
            // run.
            page.initital();
            page.masks.animOver();
            Assert.True(page.isControllable);

            page.gotoNextPage("Qizhongji");
            Assert.False(page.isControllable);
            Assert.Contains("[anim] mask: trigger close", play.Screen);
            // One frame before the mask reports its end: the next page must not be loaded yet.
            play.Run(0.1f);
            Assert.Null(GameObject.Find("Qizhongji"));
            page.masks.animOver();
            play.Run(0.1f);
            // After animOver and one more frame the "Qizhongji" scene is loaded. The old page is
            // destroyed, and the stub's == counts a destroyed object as equal to null.
            Assert.NotNull(GameObject.Find("Qizhongji"));
            Assert.True(page == null);
        }
    }

    /// <summary>
    /// Verifies setOverFun by counting calls, then the Animator state as the screen and speed show
    /// it.
    /// </summary>
    [Fact]
    public void AnimControllerCallsTheLastCallbackAndDrivesTheAnimator()
    {
        using (Play play = new Play(null))
        {
            AnimController anim = Add<AnimController>("mask");
            // animOver runs before any callback is set, and the test passes only if that call does
            // not throw.
            anim.animOver();
            int calls = 0;
            // The second setOverFun replaces the first, so one animOver adds 10 and not 11.
            anim.setOverFun(() => calls += 1);
            anim.setOverFun(() => calls += 10);
            anim.animOver();
            Assert.Equal(10, calls);
            anim.animIsOver();
            Assert.True(anim.isOver);

            // The Animator is added only after the callback part, so suspendAnim and continueAnim
            // find it on the same object. Speed goes 1 → 0 → 1.
            Animator animator = anim.gameObject.AddComponent<Animator>();
            anim.suspendAnim();
            Assert.Equal(0f, animator.speed);
            anim.continueAnim();
            Assert.Equal(1f, animator.speed);
            anim.stopPlay();
            anim.beginPlay();
            // stopPlay prints the DirectorPlayer "stop" line and beginPlay plays state hash 0, in
            // that order on consecutive lines.
            Assert.Contains("[anim] mask: stop\n[anim] mask: play 0", play.Screen);
        }
    }

    /// <summary>
    /// Builds a column of four buttons inside "column", with a kuang frame that follows the current
    /// button.
    /// </summary>
    [Fact]
    public void BtnChangeTool1MovesDownTheColumnToTheNearestUsableButtonAndLoadsPictures()
    {
        using (Play play = new Play(null))
        {
            BtnChangeTool1 tool = Add<BtnChangeTool1>("column");
            tool.kuang = Add<Image>("kuang", tool.transform).gameObject;
            tool.btns = Enumerable.Range(0, 4).Select(i => Add<Button>("btn" + i, tool.transform)).ToArray();
            foreach (Button button in tool.btns)
            {
                // IndexOf gives each button's index, so they sit at y = 0, -100, -200 and -300.
                button.transform.localPosition = new Vector3(0, -100 * Array.IndexOf(tool.btns, button), 0);
                button.gameObject.AddComponent<Image>();
            }
            // After one frame the frame sits on btns[0].
            play.Run(0.1f);
            Assert.Equal(tool.btns[0].transform.localPosition, tool.kuang.transform.localPosition);

            // down goes 0 → 1. After huiBtn(2), the next down passes over button 2 and lands on 3,
            // and the frame moves there.
            tool.addEventdirectionBtn("down");
            tool.huiBtn(2);
            tool.addEventdirectionBtn("down");
            Assert.Equal(3, tool.currentNum);
            Assert.Equal(tool.btns[3].transform.localPosition, tool.kuang.transform.localPosition);
            // At the bottom, down does nothing, and left does nothing while type is 0.
            tool.addEventdirectionBtn("down");
            tool.addEventdirectionBtn("left");
            Assert.Equal(3, tool.currentNum);
            // Button 1 is inactive and button 2 was passed over before, so up from 3 reaches 0.
            tool.btns[1].gameObject.SetActive(false);
            tool.addEventdirectionBtn("up");
            Assert.Equal(0, tool.currentNum);

            // With type 1 the column is driven sideways: down is ignored, right goes 0 → 3 over
            // the same two buttons, and left returns to 0.
            tool.type = 1;
            tool.addEventdirectionBtn("down");
            Assert.Equal(0, tool.currentNum);
            tool.addEventdirectionBtn("right");
            Assert.Equal(3, tool.currentNum);
            tool.addEventdirectionBtn("left");
            Assert.Equal(0, tool.currentNum);

            // The last setKuangPic("") neither clears the sprite "1" nor hides the frame. The
            // sprite name is the last path segment.
            tool.setKuangPic("dollIcon/1");
            tool.setBtnPic("dollIcon/2");
            tool.setKuangPic("");
            Assert.Equal("1", tool.kuang.GetComponent<Image>().sprite.name);
            Assert.True(tool.kuang.activeSelf);
            Assert.All(tool.btns, button => Assert.Equal("2", button.GetComponent<Image>().sprite.name));
        }
    }

    /// <summary>
    /// With speed 0.5 the first sprite is not shown by 0.45 s. Each later 0.5 s run shows the next
    /// one, wrapping after c: a, b, c, a.
    /// </summary>
    [Fact]
    public void ImagesPlayShowsEachSpriteInTurnEverySpeedSeconds()
    {
        using (Play play = new Play(null))
        {
            ImagesPlay wind = Add<ImagesPlay>("wind");
            wind.windSprite = wind.gameObject.AddComponent<Image>();
            wind.windSpriteArray = new[] { "a", "b", "c" }.Select(n => Sprite.Create(new Texture2D(1, 1) { name = n }, new Rect(0, 0, 1, 1), new Vector2(0, 0))).ToArray();
            wind.speed = 0.5f;
            ImagesPlay still = Add<ImagesPlay>("still");
            still.windSprite = still.gameObject.AddComponent<Image>();
            // An empty array must leave the image without a sprite and must not fail.
            still.windSpriteArray = new Sprite[0];

            play.Run(0.45f);
            Assert.Null(wind.windSprite.sprite);
            string shown = "";
            for (int i = 0; i < 4; i++)
            {
                play.Run(0.5f);
                shown += wind.windSprite.sprite.name;
            }
            Assert.Equal("abca", shown);
            Assert.Null(still.windSprite.sprite);
        }
    }

    [Fact]
    public void PlayerSoundSetsTheClipLoopsBackgroundMusicAndPlaysOrStopsOnCall()
    {
        using (Play play = new Play(null))
        {
            PlayerSound music = Add<PlayerSound>("bg");
            // The "bgMusic" tag is what makes setSound start the clip at once and loop it. The
            // untagged "effect" below stays silent until playTheSound.
            music.gameObject.tag = "bgMusic";
            music.setSound("Music/backgroundMusic");
            AudioSource source = music.GetComponent<AudioSource>();
            Assert.Equal("backgroundMusic", source.clip.name);
            Assert.True(source.isPlaying && source.loop);
            // Setting the same clip again, or a path with no clip, prints no sound line and keeps
            // backgroundMusic as the clip.
            Func<string> after = play.Mark();
            music.setSound("Music/backgroundMusic");
            music.setSound("Music/none");
            Assert.Equal("", after());
            Assert.Equal("backgroundMusic", source.clip.name);

            PlayerSound effect = Add<PlayerSound>("effect");
            effect.setSound("Music/getMusic");
            AudioSource effectSource = effect.GetComponent<AudioSource>();
            Assert.False(effectSource.isPlaying);
            effect.playTheSound();
            Assert.True(effectSource.isPlaying);
            effect.stopMusic();
            Assert.False(effectSource.isPlaying);
        }
    }

    [Fact]
    public void LoadPicMakesSpritesOfResourceTexturesSizingOnRequestAndHidesForNoUrl()
    {
        using (Play play = new Play(null))
        {
            Image sized = Add<Image>("sized"), plain = Add<Image>("plain");
            // With the third argument 1 the image takes the size 64 × 64. Without it sizeDelta
            // stays at zero.
            LoadPic.loadPic(sized, "dollIcon/3", 1);
            LoadPic.loadPic(plain, "dollIcon/3");
            Assert.Equal("3", sized.sprite.texture.name);
            Assert.Equal(new Vector2(64, 64), sized.rectTransform.sizeDelta);
            Assert.Equal(new Vector2(0, 0), plain.rectTransform.sizeDelta);

            // From a texture the sprite covers the whole texture, here 8 × 4.
            LoadPic.loadPic(plain, new Texture2D(8, 4));
            Assert.Equal(new Rect(0, 0, 8, 4), plain.sprite.rect);
            // An empty url hides the image's object.
            LoadPic.loadPic(plain, "");
            Assert.False(plain.gameObject.activeSelf);
        }
    }

    [Fact]
    public void GameInfoCopiesUisAndModelsFindsDescendantsDepthFirstAndLoadsJson()
    {
        using (Play play = new Play(null))
        {
            Transform canvas = Add<RectTransform>("Canvas");
            // The canvas is moved off the origin, so a zero localPosition shows the copy is placed
            // relative to the canvas.
            canvas.localPosition = new Vector3(100, 50, 0);
            Text title = Add<Text>("Title", Add<RectTransform>("panel"));
            title.text = "hi";
            // The registered UI is "panel", the parent of Title, so the copy brings its own Title.
            AssetsLoadInfo.UIs["panel"] = title.transform.parent.gameObject;
            GameObject ui = GameInfo.createUIObj("panel");
            Assert.Same(canvas, ui.transform.parent);
            Assert.Equal(Vector3.zero, ui.transform.localPosition);
            Assert.Equal("hi", ui.GetComponentInChildren<Text>().text);
            Assert.NotSame(title, ui.GetComponentInChildren<Text>());

            // The canvas's children are now the copied panel and then a direct "Title".
            // GetTransform returns the Title inside the copied panel, so the first child's subtree
            // is searched before the next child.
            Add<RectTransform>("Title", canvas);
            Assert.Same(ui.GetComponentInChildren<Text>().transform, GameInfo.GetTransform(canvas, "Title"));

            Animator model = Add<Animator>("model");
            Renderer body = Add<Renderer>("body", model.transform);
            AssetsLoadInfo.Models["m"] = model.gameObject;
            AssetsLoadInfo.anims["a"] = new RuntimeAnimatorController();
            AssetsLoadInfo.Textures["t"] = new Texture2D(2, 2);
            // The copy gets the registered controller and a texture on its renderer's material.
            // The material getter gives the copy its own material, so the original body's
            // sharedMaterial keeps no texture.
            GameObject copy = GameInfo.createModelObj("m", "a", "t");
            Assert.Same(AssetsLoadInfo.anims["a"], copy.GetComponent<Animator>().runtimeAnimatorController);
            Material material = copy.GetComponentInChildren<Renderer>().material;
            Assert.Same(AssetsLoadInfo.Textures["t"], material.mainTexture);
            Assert.Equal("Standard", material.shader.name);
            Assert.Null(body.sharedMaterial.mainTexture);

            int count = 0;
            // loadingInfo passes the loaded dollInfo data to the callback, which records its 8
            // entries.
            GameInfo.loadingInfo(LoadingPath.dollInfo, data => count = data.Count);
            Assert.Equal(8, count);
        }
    }
}

/*
 * Runs the app's jobs through text commands and checks the scene they act on. Each test feeds
 * commands to Commands.Do through Run, which captures what they print, then reads objects of the
 * scene and the managers' singletons. xUnit creates a new JobTests for every test, so the
 * constructor resets the engine and builds a fresh scene each time. Obj resolves slash paths from
 * that scene's root, and Shown asks whether an object is active in the hierarchy. Caption, Played
 * and Answer read state straight from UIMgr, SoundMgr and QuizMgr. Commands in one test build on
 * each other, so later commands see what earlier ones left behind.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The jobs of the app, each in the example's scene and driven by the example's commands.</summary>
public class JobTests
{
    /// <summary>
    /// Root of the scene built for the current test; every Obj path starts here. The first-start
    /// test builds scenes of its own and looks them up with GameObject.Find instead.
    /// </summary>
    GameObject m_scene;

    public JobTests()
    {
        // Runs before each test, because xUnit makes a new instance per test. Tests must run one
        // at a time: Console.SetOut and the managers' static Instance properties are shared by the
        // whole process.
        Engine.Reset();
        // Set before the scene is built, so the scene starts with this pref already saved.
        // MenuOpensByItselfOnTheFirstStartOnly clears all prefs to check the opposite case.
        PlayerPrefs.SetInt("checkTuto", 100);
        m_scene = Scene.Build();
    }

    /// <summary>Runs the commands and returns what they printed.</summary>
    static string Run(params string[] commands)
    {
        // Swaps the process-wide console writer so that anything the commands print lands in one
        // string.
        TextWriter console = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            // Commands run in the given order.
            Array.ForEach(commands, Commands.Do);
        }
        finally
        {
            // Restored in finally, so a command that throws still leaves the real console in place
            // for later tests.
            Console.SetOut(console);
        }
        return printed.ToString();
    }

    /// <summary>
    /// Takes one hierarchy level per segment from the scene root, so "Menu/menu" means the child
    /// menu of the root's child Menu. If a name is not found, Find gives null and the next step
    /// throws.
    /// </summary>
    GameObject Obj(string path) => path.Split('/').Aggregate(m_scene.transform, (t, name) => t.Find(name)).gameObject;
    /// <summary>
    /// activeInHierarchy is false when any ancestor is inactive, so hiding a parent counts as
    /// hiding the child too.
    /// </summary>
    bool Shown(string path) => Obj(path).activeInHierarchy;
    static string Caption => UIMgr.Instance.m_Text.GetComponent<Text>().text;
    static List<string> Played => SoundMgr.Instance.m_AudioSource.played;
    /// <summary>
    /// Read live through m_iRandom, so it follows whichever target the quiz currently holds.
    /// </summary>
    static string Answer => QuizMgr.Instance.QuizTarget[QuizMgr.Instance.m_iRandom];

    [Fact]
    public void TitleSceneLoadsTheKoreanMain()
    {
        Assert.Contains("load scene 01_main_kor", Run("wait 0.1"));
    }

    [Fact]
    public void SceneButtonsLoadTheirScenes()
    {
        Run("wait 0.1");
        string[] buttons = { "SceneKOR", "SceneKOR_Menu", "Startkor", "MainBtn", "HowtoBtn", "goARBtn", "Tip02Btn", "Replay" };
        string[] scenes = { "03_download", "temp", "theme_kor", "01_main_chn", "Howto", "03_AR", "Tip02", "01p" };
        for (int i = 0; i < buttons.Length; i++)
        {
            // Buttons and scenes pair up by index. Trim drops the trailing newline, and Equal then
            // requires each click to print exactly that one line.
            Assert.Equal("load scene " + scenes[i], Run("click GameManager " + buttons[i]).Trim());
        }
    }

    [Fact]
    public void ShopLinksOpenTheirOwnBoardAddresses()
    {
        Run("wait 0.1");
        string[] shops = { "abc", "ani1", "ani2", "ani3", "bird", "bug", "car", "fish", "fru", "han", "home", "no", "rus" };
        List<string> opened = shops.Select(shop => Run("click GameManager urlBnt_" + shop).Trim()).ToList();
        Assert.All(opened, url => Assert.StartsWith("open http://www.shop.example/shop/board/", url));
        // No two shops may share an address.
        Assert.Equal(shops.Length, opened.Distinct().Count());
    }

    [Fact]
    public void TipCloseCentresTheBackgroundAndHidesTheTip()
    {
        Run("wait 0.1", "click GameManager ClickTipcloseBtn");
        // The expected text depends on how the Vector3 stub formats numbers: it rounds and shows
        // no trailing zeros.
        Assert.Equal("(0, 1, 50)", Obj("BackgroundPlane").transform.localPosition.ToString());
        Assert.False(Shown("TipWindow"));
    }

    [Fact]
    public void MenuHidesCaptionAndDefaultUIAndCloseResetsThePages()
    {
        Run("show Car", "click GameManager MenuBnt");
        Assert.True(Shown("Menu"));
        Assert.False(Shown("UIMgr/Caption"));
        Assert.False(Shown("UIMgr/DefaultUI"));
        Run("click menu page03", "click GameManager MenuCloseBnt");
        Assert.False(Shown("Menu"));
        Assert.True(Shown("UIMgr/Caption"));
        Assert.True(Shown("UIMgr/DefaultUI"));
        // page03 moved the menu before it closed, so these two lines check that closing resets
        // both the page index and the strip's x.
        Assert.Equal(0, TextureMove4ce.NaraPage);
        Assert.Equal(0, Obj("Menu/menu").transform.position.x);
    }

    [Fact]
    public void MenuOpensByItselfOnTheFirstStartOnly()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        Scene.Build();
        Run("wait 0.1");
        // With every pref deleted, the first start opens the menu and leaves out DefaultUI. The
        // second start, after prefs have been saved, opens no menu.
        Assert.NotNull(GameObject.Find("Menu"));
        Assert.Null(GameObject.Find("DefaultUI"));
        Engine.Reset();
        Scene.Build();
        Run("wait 0.1");
        Assert.Null(GameObject.Find("Menu"));
    }

    [Fact]
    public void DragTurnsOnePageWithTheSlideSound()
    {
        // The drag moves 100 pixels to the left and turns exactly one page. Played then holds only
        // Slide, so the MenuBnt click recorded no clip.
        Run("click GameManager MenuBnt", "down 400 300", "move 300 300", "up 300 300", "wait 1");
        Assert.Equal(1, TextureMove4ce.NaraPage);
        Assert.Equal(-10.88, Obj("Menu/menu").transform.position.x, 2);
        Assert.Equal(new[] { "Slide" }, Played);
    }

    [Fact]
    public void LoadingScreenShowsItsFramesInTurnThenHides()
    {
        Transform frames = Obj("DownloadScene/LoadingBar").transform;
        // Names of the active frames among the first eight children of LoadingBar. The checks
        // expect exactly one frame active at each moment.
        Func<string[]> shownFrames = () => Enumerable.Range(0, 8).Select(frames.GetChild).Where(f => f.gameObject.activeSelf).Select(f => f.name).ToArray();
        Assert.Contains("load scene 03_AR (additive)", Run("wait 0.02"));
        Assert.Equal(new[] { "Frame0" }, shownFrames());
        Run("wait 0.5");
        // Times add up: 0.52 s after the start, Frame5 shows and the bar's Animator runs at speed
        // 10. One second later the whole download screen is hidden.
        Assert.Equal(10, Obj("DownloadScene/Bar").GetComponent<Animator>().speed);
        Assert.Equal(new[] { "Frame5" }, shownFrames());
        Run("wait 1");
        Assert.False(Shown("DownloadScene"));
    }

    [Fact]
    public void FoundCardShowsItsModelCaptionAndWord()
    {
        // Car is not the first card in the scene: it answers for itself.
        Run("show Car");
        Assert.True(Obj("Car/Car").GetComponent<SkinnedMeshRenderer>().enabled);
        Assert.Equal("자동차", Caption);
        Assert.Equal("KOR_Car", Played.Last());
        Assert.Equal("Car", ActiveSet.Instance._MakerName);
        // Btn_Translation switches the language, so the next card gets an English caption and an
        // ENG_ clip in place of KOR_.
        Run("hide Car", "click UIMgr Btn_Translation", "show Bird");
        Assert.Equal("Bird", Caption);
        Assert.Equal("ENG_Bird", Played.Last());
    }

    [Fact]
    public void LostCardModelTurnsAndZoomsUntilTheNextFind()
    {
        // Once the card is lost, a drag 60 pixels right and 40 down and a pinch still act on the
        // model: the tilt, the RotObj yaw and the camera distance all end up within the ranges
        // below.
        Run("show Car", "hide Car", "down 400 300", "move 460 340", "up 460 340", "pinch 80", "wait 1");
        Transform model = Obj("ActiveSet/RotObj/Car").transform;
        Assert.True(model.gameObject.activeInHierarchy);
        Assert.InRange(model.localRotation.eulerAngles.x, 1, 60);
        Assert.InRange(Obj("ActiveSet/RotObj").transform.localRotation.eulerAngles.y, 1, 359);
        Assert.InRange(Obj("ActiveSet/Camera").transform.localPosition.z, -2.9, 33);
        Run("show Apple");
        // Finding another card hides the previous model.
        Assert.False(model.gameObject.activeInHierarchy);
    }

    [Fact]
    public void TiltAndZoomStayWithinTheirLimits()
    {
        // A 600-pixel vertical drag and a large scroll push past the limits. The checks expect
        // clamping at a tilt of 60 degrees and a camera z of 200, and at -400 when scrolled the
        // other way. The precision argument compares to one decimal place.
        Run("show Car", "hide Car", "down 400 0", "move 400 600", "up 400 600", "scroll 100", "wait 1");
        Assert.Equal(60, Obj("ActiveSet/RotObj/Car").transform.localRotation.eulerAngles.x, 1);
        Assert.Equal(200, Obj("ActiveSet/Camera").transform.localPosition.z, 1);
        Run("scroll -100", "wait 1");
        Assert.Equal(-400, Obj("ActiveSet/Camera").transform.localPosition.z, 1);
    }

    [Fact]
    public void QuizAsksThenTheRightCardEndsIt()
    {
        Run("wait 0.1", "click QuizMgr QuizBnt");
        Assert.Equal(QuizMgr.Instance.QuizText[QuizMgr.Instance.m_iRandom], Caption);
        Assert.Equal(Answer, Played.Last());
        // Kept in a local so the checks after the quiz ends use the target that was asked.
        string answer = Answer;
        Run("show " + answer);
        Assert.True(Shown("QuizUI/QuizO"));
        Assert.False(QuizMgr.Instance.m_bQuizing);
        Assert.Equal("QuizO", Played.Last());
        Run("wait 3.1");
        Assert.False(Shown("QuizUI/QuizO"));
        // About three seconds after the right answer, the O banner hides and the caption shows the
        // answer card's tag.
        Assert.Equal(Obj(answer).tag, Caption);
    }

    [Fact]
    public void QuizWaitsForNoCardAndShowsXOncePerWrongDetection()
    {
        Run("show Car", "click QuizMgr QuizBnt");
        // A card still in view stops QuizBnt from starting a quiz.
        Assert.False(QuizMgr.Instance.m_bQuizing);
        Run("hide Car", "click QuizMgr QuizBnt");
        // Picks one of two cards that cannot be the target: Apple, or Bird when Apple is the
        // answer.
        string wrong = Answer == "Apple" ? "Bird" : "Apple";
        Run("show " + wrong, "wait 1");
        Assert.True(Shown("QuizUI/QuizX"));
        // Single with a value counts only matching items. A second of the wrong card in view
        // records QuizX once, not once per frame.
        Assert.Single(Played, "QuizX");
        Run("hide " + wrong, "show " + wrong);
        // Hiding and showing the wrong card again counts as a new detection: X plays a second time
        // and the quiz keeps going.
        Assert.Equal(2, Played.Count(clip => clip == "QuizX"));
        Assert.True(QuizMgr.Instance.m_bQuizing);
    }

    [Fact]
    public void LanguageButtonEndsTheQuizAndRecaptions()
    {
        Run("click QuizMgr QuizBnt", "click UIMgr Btn_Translation");
        Assert.False(QuizMgr.Instance.m_bQuizing);
        Assert.True(Shown("UIMgr/English"));
        Assert.False(Shown("UIMgr/Korean"));
        Assert.Equal("EngBntSound", Played.Last());
        Run("show Car", "click UIMgr Btn_Translation");
        // Switching back re-captions the card in view in Korean, without showing it again.
        Assert.Equal("자동차", Caption);
        Assert.True(Shown("UIMgr/Korean"));
        Assert.Equal("KorBntSound", Played.Last());
    }

    [Fact]
    public void ResetAfterALossClearsTheCard()
    {
        // A reset after the card is lost clears the caption, the model and all three card fields.
        Run("show Car", "hide Car", "click UIMgr Btn_Reset");
        Assert.False(Shown("UIMgr/Caption"));
        Assert.False(Shown("ActiveSet/RotObj/Car"));
        Assert.Null(ActiveSet.Instance._MakerName);
        Assert.Null(ActiveSet.Instance._KOR_Temp);
        Assert.Null(ActiveSet.Instance._ENG_Temp);
    }

    [Fact]
    public void ResetKeepsAFoundCardAndEndsAQuiz()
    {
        Run("show Car", "click UIMgr Btn_Reset");
        Assert.True(Shown("UIMgr/Caption"));
        Assert.Equal("Car", ActiveSet.Instance._MakerName);
        // With no card found, a reset in the middle of a quiz ends it and leaves the caption
        // hidden.
        Run("hide Car", "click UIMgr Btn_Reset", "click QuizMgr QuizBnt", "click UIMgr Btn_Reset");
        Assert.False(QuizMgr.Instance.m_bQuizing);
        Assert.False(Shown("UIMgr/Caption"));
    }

    [Fact]
    public void SoundOffSilencesUntilOn()
    {
        Run("click UIMgr SoundOnOffBnt", "show Car");
        Assert.True(Shown("UIMgr/SoundOff"));
        Assert.False(Shown("UIMgr/SoundOn"));
        Assert.False(Shown("SoundMgr"));
        Assert.False(Shown("tk2dUIAudioManager"));
        // While sound is off, nothing at all is recorded, not even the found card's word.
        Assert.Empty(Played);
        Run("click UIMgr SoundOnOffBnt", "hide Car", "show Car");
        Assert.True(Shown("UIMgr/SoundOn"));
        Assert.True(Shown("tk2dUIAudioManager"));
        // Exactly one clip is recorded: turning sound back on adds no recorded clip, and the
        // card's word plays again only after it is found anew.
        Assert.Equal(new[] { "KOR_Car" }, Played);
    }

    [Fact]
    public void ScreenshotHidesTheUIAndShowsTheBannerFor3Seconds()
    {
        // The command prints a line that begins with "screenshot ".
        Assert.StartsWith("screenshot ", Run("click UIMgr Btn_Screenshot"));
        Assert.True(Shown("UIMgr/ScreenshotUI"));
        Assert.False(Shown("UIMgr/DefaultUI"));
        Run("wait 3.1");
        Assert.False(Shown("UIMgr/ScreenshotUI"));
        Assert.True(Shown("UIMgr/DefaultUI"));
    }

    [Fact]
    public void IconButtonSwapsItsPairOnEachClick()
    {
        foreach (string icon in new[] { "OriginDownIcon", "NextIcon", "NextDownIcon", "OriginIcon" })
        {
            // Down and up alternate at the same point. Each press shows the pressed icon of the
            // current pair, and each release switches to the other pair.
            Run(icon.Contains("Down") ? "down 700 100" : "up 700 100");
            Assert.Equal(icon, Enumerable.Range(0, 4).Select(Obj("IconButton").transform.GetChild).Single(i => i.gameObject.activeSelf).name);
        }
    }

    [Fact]
    public void LightsPulseInOppositePhase()
    {
        Run("wait 1");
        float light1 = Obj("Lights/Light1").GetComponent<Renderer>().material.color.a;
        float light2 = Obj("Lights/Light2").GetComponent<Renderer>().material.color.a;
        Assert.InRange(light1, 1.5, 2);
        // The two alphas always add up to 2 to three decimals, so one rises exactly as the other
        // falls.
        Assert.Equal(2, light1 + light2, 3);
    }

    [Fact]
    public void EffectShowsOnceTheModelIsDrawn()
    {
        Run("wait 0.1");
        // Before any card is found, the effect under the Car model stays hidden.
        Assert.False(Shown("Car/Car/Effect/Sparkle"));
        Run("show Car");
        Assert.True(Shown("Car/Car/Effect/Sparkle"));
    }
}

// The example's stand-in for the engine's scene (engine scenes are not written): it creates the
// objects and sets the fields that the scene would hold, inactive, then activates it as a load does.
using System;
using EasyAR;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
    static readonly string[] Cards = { "Apple", "Car", "Bird" };
    static readonly string[] Words = { "사과", "자동차", "새" };

    static GameObject Make(string name, GameObject parent, bool active = true)
    {
        GameObject made = new GameObject(name);
        // With worldPositionStays false the local position and rotation stay as set, not the world
        // ones.
        made.transform.SetParent(parent?.transform, false);
        made.SetActive(active);
        return made;
    }

    /// <summary>A card's model: a skinned renderer, and an effect that OnOff reveals.</summary>
    static GameObject Model(string name, GameObject parent, bool drawn)
    {
        GameObject model = Make(name, parent);
        model.AddComponent<SkinnedMeshRenderer>().enabled = drawn;
        GameObject effect = Make("Effect", model);
        effect.AddComponent<OnOff>();
        Make("Sparkle", effect, false);
        return model;
    }

    public static GameObject Build()
    {
        // The root stays inactive until the end of Build, so no component is activated before its
        // fields are set.
        GameObject root = Make("Scene", null, false);
        // The MainCamera tag marks this as the main camera, through which the icon button below is
        // hit.
        Make("Main Camera", root).AddComponent<Camera>().gameObject.tag = "MainCamera";
        Make("tempScene", root).AddComponent<tempScene>();
        Make("Tracker", root).AddComponent<ImageTrackerBaseBehaviour>();

        // The model viewer stands away from the cards, its model 33.2 ahead (RTSCam_RotateObject).
        GameObject activeSet = Make("ActiveSet", root);
        activeSet.transform.localPosition = new Vector3(-10000, 2, 0);
        activeSet.AddComponent<ActiveSet>();
        GameObject rotObj = Make("RotObj", activeSet);
        for (int i = 0; i < Cards.Length; i++)
        {
            GameObject card = Make(Cards[i], root);
            // Each card's tag is its word from Words, paired by index, so the two arrays must keep
            // the same length and order.
            card.tag = Words[i];
            card.AddComponent<ImageTargetBehaviour>().patrol_car = Model(Cards[i], card, false);
            // Viewer copies start inactive, and RotObj gets them in Cards order, so GetChild(0)
            // below is Apple's.
            Model(Cards[i], rotObj, true).SetActive(false);
        }
        RTSCam_RotateObject viewer = Make("Camera", activeSet).AddComponent<RTSCam_RotateObject>();
        viewer.enabled = false;
        viewer.RotObj = rotObj;
        viewer.targetP = rotObj.transform;
        viewer.targetT = rotObj.transform.GetChild(0);
        Make("Gestures", root).AddComponent<IT_Gesture>();

        UIMgr ui = Make("UIMgr", root).AddComponent<UIMgr>();
        ui.m_Text = Make("Caption", ui.gameObject, false);
        ui.m_Text.AddComponent<Text>();
        ui.ScreenshotUI = Make("ScreenshotUI", ui.gameObject, false);
        ui.DefaultUI = Make("DefaultUI", ui.gameObject);
        // Korean and SoundOn start shown, and their English and SoundOff partners start hidden.
        ui.Korean = Make("Korean", ui.gameObject);
        ui.English = Make("English", ui.gameObject, false);
        ui.SoundOn = Make("SoundOn", ui.gameObject);
        ui.SoundOff = Make("SoundOff", ui.gameObject, false);
        GameObject sound = Make("SoundMgr", root);
        sound.AddComponent<AudioSource>();
        SoundMgr soundMgr = sound.AddComponent<SoundMgr>();
        soundMgr.Clip_QuizO = new AudioClip("QuizO");
        soundMgr.Clip_QuizX = new AudioClip("QuizX");
        Make("tk2dUIAudioManager", root).AddComponent<tk2dUIAudioManager>();

        GameObject quizUI = Make("QuizUI", root);
        Make("QuizO", quizUI, false);
        Make("QuizX", quizUI, false);
        QuizMgr quiz = Make("QuizMgr", root).AddComponent<QuizMgr>();
        // Questions pair with QuizTarget by index, so this list must follow the order of Cards.
        quiz.QuizText = new[] { "사과는 어디 있나요?", "자동차는 어디 있나요?", "새는 어디 있나요?" };
        quiz.QuizTarget = Cards;

        GameObject managerObject = Make("GameManager", root);
        GameManager manager = managerObject.AddComponent<GameManager>();
        managerObject.AddComponent<Title_Time>();
        manager.TipWindow = Make("TipWindow", root);
        // Starts off-centre at x 2.5; closing the tip window brings it to x 0.
        Make("BackgroundPlane", root).transform.localPosition = new Vector3(2.5f, 1, 50);
        manager.Menu = Make("Menu", root, false);
        TextureMove4ce pages = Make("menu", manager.Menu).AddComponent<TextureMove4ce>();
        pages.max = 4;
        pages.maxPos = -3 * pages.pageRay * 2 / 100;
        pages.SlideSound = new AudioClip("Slide");

        GameObject download = Make("DownloadScene", root);
        LoadingBar loading = Make("LoadingBar", download).AddComponent<LoadingBar>();
        // Eight frames, Frame0 to Frame7, shown one at a time by index.
        for (int i = 0; i < 8; i++)
        {
            Make("Frame" + i, loading.gameObject);
        }
        GameObject bar = Make("Bar", download);
        // The bar starts 8 units left of 0; at Animator speed 10 it reaches 0 in 0.8 s.
        bar.transform.localPosition = new Vector3(-8, 0, 0);
        loading.loadingBar = bar.transform;
        loading.LoadingBarAnimator = bar.AddComponent<Animator>();
        bar.AddComponent<BarClip>();
        loading.LoadSceneName = "03_AR";

        GameObject lights = Make("Lights", root);
        lights.AddComponent<LightAlpha>();
        Make("Light1", lights).AddComponent<Renderer>();
        Make("Light2", lights).AddComponent<Renderer>();

        // Screen pixels 650..750 x 50..150 through the main camera.
        GameObject icon = Make("IconButton", root);
        icon.transform.localPosition = new Vector3(3, -2, 5);
        icon.AddComponent<BoxCollider>();
        IconChange change = icon.AddComponent<IconChange>();
        change.OriginIcon = Make("OriginIcon", icon);
        change.OriginDownIcon = Make("OriginDownIcon", icon);
        change.NextIcon = Make("NextIcon", icon);
        change.NextDownIcon = Make("NextDownIcon", icon);

        root.SetActive(true);
        return root;
    }
}

/// <summary>The loading bar's animation clip, the engine's part: moves the bar right to x 0 at a
/// unit a second times the Animator's speed.</summary>
public class BarClip : MonoBehaviour
{
    void Update()
    {
        Vector3 at = transform.localPosition;
        // Capped at x 0, so the bar stops there; a negative speed moves it left with no limit.
        transform.localPosition = new Vector3(Math.Min(0, at.x + GetComponent<Animator>().speed * Time.deltaTime), at.y, at.z);
    }
}

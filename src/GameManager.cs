/*
 * Handles the app's buttons: most methods load a scene by name, open a fixed web page, or show or
 * hide the menu. Awake publishes the component through Instance, which Title_Time uses to open the
 * menu. MenuBnt hides UIMgr's caption and default UI and records whether the caption was visible,
 * and MenuCloseBnt restores exactly that state while also resetting TextureMove4ce's static page
 * state.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using EasyAR;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it is null until a GameManager has awakened, and if several exist the last
    /// one to awaken wins.
    /// </summary>
    private static GameManager m_instance;

    public static GameManager Instance { get { return m_instance; } }

    public GameObject[] Video;

    public GameObject TipWindow;

    public GameObject ARBackground;

    public GameObject Menu;
    public GameObject MenuText;
    /// <summary>
    /// True only while the menu is open and MenuBnt had to hide a visible caption, so MenuCloseBnt
    /// knows whether to show it again.
    /// </summary>
    [SerializeField]
    bool UITextOnOff;

    private void Awake()
    {
        m_instance = this;
    }

    void Start()
    {
        // The inspector value is kept when no object named BackgroundPlane exists in the scene.
        if (GameObject.Find("BackgroundPlane") != null)
        {
            ARBackground = GameObject.Find("BackgroundPlane");
        }
    }

    void SceneKOR()
    {
        SceneManager.LoadScene("03_download");
    }

    void SceneCHN()
    {

    }
    void SceneKOR_Menu()
    {
        SceneManager.LoadScene("temp");
    }
    void Startkor()
    {
        SceneManager.LoadScene("theme_kor");

    }

    void MainBtn()
    {
        SceneManager.LoadScene("01_main_chn");
    }
    void HowtoBtn()
    {
        SceneManager.LoadScene("Howto");   
    }

    void goARBtn()
    {
        SceneManager.LoadScene("03_AR");
    }

    void Tip02Btn()
    {
        SceneManager.LoadScene("Tip02");
    }

    void ClickTipcloseBtn()
    {
        // Moves the background back to x = 0 while keeping its y and z, before hiding the tip
        // window.
        if (GameObject.Find("BackgroundPlane") != null)
        {
            ARBackground.transform.localPosition = new Vector3(0f, ARBackground.transform.localPosition.y, ARBackground.transform.localPosition.z);
        }
        TipWindow.SetActive(false);
    }

    void RePlayVideo()
    {
        Debug.Log("클ㅣ");

    }

    public void MenuBnt()
    {
        Menu.SetActive(true);

        // The null test comes first so activeSelf is only read on an existing caption object.
        if (UIMgr.Instance.m_Text != null && UIMgr.Instance.m_Text.activeSelf == true)
        {
            UIMgr.Instance.m_Text.SetActive(false);
            UITextOnOff = true;
        }
        UIMgr.Instance.DefaultUI.SetActive(false);
    }

    void MenuCloseBnt()
    {
        if (GameObject.Find("BackgroundPlane") != null)
        {
            ARBackground.transform.localPosition = new Vector3(0f, ARBackground.transform.localPosition.y, ARBackground.transform.localPosition.z);
        }
        // Puts the slider back at page 0: the child named menu goes to the world origin, and since
        // TextureMove4ce moves toward -savePos.x / 100, zeroing savePos.x keeps it at x 0.
        Menu.transform.Find("menu").position = Vector3.zero;
        TextureMove4ce.NaraPage = 0;
        TextureMove4ce.savePos.x = 0;
        Menu.SetActive(false);

        // Clearing the flag after restoring means a second close without a new open leaves the
        // caption alone.
        if (UITextOnOff == true)
        {
            UIMgr.Instance.m_Text.SetActive(true);
            UITextOnOff = false;
        }

        UIMgr.Instance.DefaultUI.SetActive(true);

    }

    void Replay()
    {
        SceneManager.LoadScene("01p");
    }


    /// <summary>
    /// Each urlBnt_ method opens one fixed page in the system browser; urlBnt_rus opens a list page
    /// instead of a single entry.
    /// </summary>
    void urlBnt_abc()
    {
        Application.OpenURL("http://www.shop.example/shop/board/view.php?id=diaryimage&no=20");
    }
    void urlBnt_ani1()
    {
        Application.OpenURL("http://www.shop.example/shop/board/view.php?id=diaryimage&no=19");
    }
    void urlBnt_ani2()
    {
        Application.OpenURL("http://www.shop.example/shop/board/view.php?id=diaryimage&no=14");
    }
    void urlBnt_ani3()
    {
        Application.OpenURL("http://www.shop.example/shop/board/view.php?id=diaryimage&no=15");
    }
    void urlBnt_bird()
    {
        Application.OpenURL("http://www.shop.example/shop/board/view.php?id=diaryimage&no=17");
    }
    void urlBnt_bug()
    {
        Application.OpenURL("http://www.shop.example/shop/board/view.php?id=diaryimage&no=12");
    }
    void urlBnt_car()
    {
        Application.OpenURL("http://www.shop.example/shop/board/view.php?id=diaryimage&no=21");
    }
    void urlBnt_fish()
    {
        Application.OpenURL("http://www.shop.example/shop/board/view.php?id=diaryimage&no=16");
    }
    void urlBnt_fru()
    {
        Application.OpenURL("http://www.shop.example/shop/board/view.php?id=diaryimage&no=13");
    }
    void urlBnt_han()
    {
        Application.OpenURL("http://www.shop.example/shop/board/view.php?id=diaryimage&no=22");
    }
    void urlBnt_home()
    {
        Application.OpenURL("http://www.shop.example/shop/board/view.php?id=diaryimage&no=23");
    }
    void urlBnt_no()
    {
        Application.OpenURL("http://www.shop.example/shop/board/view.php?id=diaryimage&no=18");
    }
    void urlBnt_rus()
    {
        Application.OpenURL("http://www.shop.example/shop/board/list.php?&id=diaryimage");
    }

}

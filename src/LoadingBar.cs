/*
 * Loads a scene additively while stepping through child objects as progress frames. Start hides
 * every child except the first and starts StartLoad with LoadSceneName; each Update picks the
 * frame from the loadingBar x position, hides DownloadScene near the end, and speeds the animator
 * up once loading is done. Update indexes children 0 to 7, so at least eight children are needed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LoadingBar : MonoBehaviour
{

    public string LoadSceneName;
    public Animator LoadingBarAnimator;
    [SerializeField]
    private AsyncOperation async;

    /// <summary>
    /// Guards StartLoad so the scene is requested at most once per component.
    /// </summary>
    bool IsLoadGame;

    public GameObject DownloadScene;

    GameObject[] Loading;

    public Transform loadingBar;

    public IEnumerator StartLoad(string strSceneName)
    {
        if (IsLoadGame == false)
        {
            IsLoadGame = true;

            async = Application.LoadLevelAdditiveAsync(strSceneName);

            while (!async.isDone)
            {
                yield return true;
            }
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        DownloadScene = GameObject.Find("DownloadScene");

        Loading = new GameObject[this.transform.childCount];

        for (int i = 0; i < Loading.Length; i++)
        {
            Loading[i] = this.transform.GetChild(i).gameObject;
            Loading[i].SetActive(false);
        }

        Loading[0].SetActive(true);

        // The coroutine runs up to its first yield inside this call, so async is set before Update
        // first reads it.
        StartCoroutine("StartLoad", LoadSceneName);
    }

    // Update is called once per frame
    void Update()
    {
        // Every threshold is tested each frame in ascending order, so the last one passed decides
        // the shown frame; at x = -5 the checks for -7.5, -7 and -6.3 pass and Loading[3] stays
        // visible.
        if (loadingBar.position.x > -7.5f)
        {
            Loading[0].SetActive(false);
            Loading[1].SetActive(true);
        }
        if (loadingBar.position.x > -7f)
        {
            Loading[1].SetActive(false);
            Loading[2].SetActive(true);
        }
        if (loadingBar.position.x > -6.3)
        {
            Loading[2].SetActive(false);
            Loading[3].SetActive(true);
        }
        if (loadingBar.position.x > -4.8)
        {
            Loading[3].SetActive(false);
            Loading[4].SetActive(true);
        }
        if (loadingBar.position.x > -3.2)
        {
            Loading[4].SetActive(false);
            Loading[5].SetActive(true);
        }
        if (loadingBar.position.x > -2)
        {
            Loading[5].SetActive(false);
            Loading[6].SetActive(true);
        }
        if (loadingBar.position.x > -0.04)
        {
            Loading[6].SetActive(false);
            Loading[7].SetActive(true);
        }
        if (loadingBar.position.x > -0.031)
        {
            DownloadScene.SetActive(false);
        }

        if (async.isDone == true)
        {
            LoadingBarAnimator.speed = 10f;
        }
    }
}

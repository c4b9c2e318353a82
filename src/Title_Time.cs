/*
 * Opens the menu once on first launch: if the stored checkTuto value is not 100, it calls
 * GameManager.MenuBnt and saves 100.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Title_Time : MonoBehaviour
{
    // Start is called before the first frame update
    IEnumerator Start()
    {
        //시간설정
        yield return new WaitForSeconds(0.001f);

        // PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install opens the menu.
        if (GetCheckTuto() != 100)
        {
            GameManager.Instance.MenuBnt();
            SaveCheckTuto(100);
        }
    }

    void start()
    {
    }

    void SaveCheckTuto(int check)
    {
        PlayerPrefs.SetInt("checkTuto", check);
    }

    int GetCheckTuto()
    {
        return PlayerPrefs.GetInt("checkTuto");
    }
}

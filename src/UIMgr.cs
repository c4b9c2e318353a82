/*
 * Holds the shared caption text and UI groups and runs the UI buttons. Btn_Translation switches
 * the caption between ActiveSet's Korean and English strings with a matching sound, Btn_Screenshot
 * saves the screen and starts a three second banner that Update times, Btn_Reset clears the found
 * object and any quiz, and SoundOnOffBnt toggles the audio objects. m_bTranslation and
 * m_bSoundOnOff record the current state and are flipped at the end of each toggle.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIMgr : MonoBehaviour
{
    public GameObject m_Text;

    // 싱글톤
    static UIMgr m_instance;
    public static UIMgr Instance { get { return m_instance; } }

    // UI 
    public GameObject ScreenshotUI;
    public GameObject DefaultUI;

    /// <summary>
    /// Counts banner time only while m_bOnScreenshot is set, and returns to 0 when the banner
    /// closes.
    /// </summary>
    float m_fUI_Time;

    public bool m_bOnScreenshot;
    /// <summary>
    /// True while English is shown; QuizUIOff reads it to choose which caption to restore.
    /// </summary>
    public bool m_bTranslation;

    public GameObject Korean;
    public GameObject English;

    /// <summary>
    /// True while sound is off, since the off branch sets it and the on branch clears it.
    /// </summary>
    public bool m_bSoundOnOff;

    public GameObject SoundOn;
    public GameObject SoundOff;

    private void Awake()
    {
        m_instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        Screenshot_UI();
    }

    void Screenshot_UI()
    {
        if (m_bOnScreenshot == true)
        {
            ScreenshotUI.SetActive(true);

            m_fUI_Time += Time.deltaTime;

            if (m_fUI_Time > 3f)
            {
                ScreenshotUI.SetActive(false);
                DefaultUI.SetActive(true);

                m_fUI_Time = 0;

                m_bOnScreenshot = false;
            }
        }
    }

    public void Btn_Translation()
    {
        // 해석됨 소리, 시각적으로 모두 변경되야 한다. 한번 씩 바뀌게
        if (QuizMgr.Instance.m_bQuizing == true)
        {
            // Clearing the quiz flag first means the branch below always runs, so switching
            // language also ends a quiz.
            QuizMgr.Instance.m_bQuizing = false;
        }

        if (QuizMgr.Instance.m_bQuizing == false)
        {
            // 한글인지 아닌지
            if (m_bTranslation == true)
            {
                // 시각
                Korean.SetActive(true);
                English.SetActive(false);

                // 청각
                AudioClip Kor_BntSound = Resources.Load("Sound/KorBntSound") as AudioClip;
                SoundMgr.Instance.m_AudioSource.Stop();
                SoundMgr.Instance.m_AudioSource.PlayOneShot(Kor_BntSound, 1f);

                // The caption changes only when ActiveSet has a stored string; otherwise only the
                // icons and sound change.
                if (ActiveSet.Instance._KOR_Temp != null)
                {
                    Instance.m_Text.GetComponent<Text>().text = ActiveSet.Instance._KOR_Temp;
                }

                // bool값변경해주고 끝
                m_bTranslation = false;
            }

            else if (m_bTranslation == false)
            {
                //시각
                Korean.SetActive(false);
                English.SetActive(true);

                // 청각
                AudioClip Eng_BntSound = Resources.Load("Sound/EngBntSound") as AudioClip;
                SoundMgr.Instance.m_AudioSource.Stop();
                SoundMgr.Instance.m_AudioSource.PlayOneShot(Eng_BntSound, 1f);

                if (ActiveSet.Instance._ENG_Temp != null)
                {
                    Instance.m_Text.GetComponent<Text>().text = ActiveSet.Instance._ENG_Temp;
                }

                // bool값변경해주고 끝
                m_bTranslation = true;
            }
        }
    }

    /// <summary>
    /// Saves a screenshot without the default UI. Screenshot_UI then shows the banner and brings
    /// the default UI back.
    /// </summary>
    public void Btn_Screenshot()
    {
        DefaultUI.SetActive(false);

        // The yyyyMMdd_HHmmss local time stamp gives captures taken in different seconds different
        // file names.
        ScreenCapture.CaptureScreenshot("Screenshot_" + System.DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".png");

        m_bOnScreenshot = true;
    }

    public void Btn_Reset()
    {
        // Only a lost target triggers the clear: the caption and both ActiveSet objects are hidden
        // and the stored marker name and captions are set to null.
        if (ActiveSet.Instance.m_bLost == true)
        {
            ActiveSet.Instance.m_bLost = false;

            // Metarial
            m_Text.SetActive(false);

            // Sound
            if (ActiveSet.Instance._obj != null)
            {
                ActiveSet.Instance._obj.SetActive(false);
            }

            if (ActiveSet.Instance._obj_temp != null)
            {
                ActiveSet.Instance._obj_temp.SetActive(false);
            }

            // Enum
            if (ActiveSet.Instance._MakerName != null)
            {
                ActiveSet.Instance._MakerName = null;
            }

            if (ActiveSet.Instance._ENG_Temp != null)
            {
                ActiveSet.Instance._ENG_Temp = null;
            }

            if (ActiveSet.Instance._KOR_Temp != null)
            {
                ActiveSet.Instance._KOR_Temp = null;
            }
        }


        // Ending a quiz hides the caption even when no target was lost.
        if (QuizMgr.Instance.m_bQuizing == true)
        {
            QuizMgr.Instance.m_bQuizing = false;

            m_Text.SetActive(false);
        }
    }

    public void SoundOnOffBnt()
    {
        if (m_bSoundOnOff == true)
        {
            // 이미지
            SoundOn.SetActive(true);
            SoundOff.SetActive(false);

            // 둘다 켜주고
            SoundMgr.Instance.gameObject.SetActive(true);

            // Both audio objects are switched together with the icons.
            tk2dUIAudioManager.Instance.gameObject.SetActive(true);

            // 변수 변경해주고 끝
            m_bSoundOnOff = false;
        }

        else if (m_bSoundOnOff == false)
        {
            SoundOn.SetActive(false);
            SoundOff.SetActive(true);

            // 둘다 꺼주고
            SoundMgr.Instance.gameObject.SetActive(false);

            tk2dUIAudioManager.Instance.gameObject.SetActive(false);

            // 변수 변경해주고 끝
            m_bSoundOnOff = true;
        }
    }
}

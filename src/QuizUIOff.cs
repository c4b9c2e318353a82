/*
 * Hides its object OffTime seconds after each activation, and when no quiz is running puts
 * ActiveSet's English or Korean caption back, following UIMgr.m_bTranslation.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuizUIOff : MonoBehaviour
{
    public float OffTime = 3f;

    float m_fTime;

    private void Start()
    {
        m_fTime = 0f;
    }

    // Update is called once per frame
    void Update()
    {
        m_fTime += Time.deltaTime;

        if (m_fTime > OffTime)
        {
            gameObject.SetActive(false);

            if (QuizMgr.Instance.m_bQuizing == false)
            {
                if (UIMgr.Instance.m_bTranslation)
                {
                    UIMgr.Instance.m_Text.GetComponent<Text>().text = ActiveSet.Instance._ENG_Temp;
                }

                else if (UIMgr.Instance.m_bTranslation == false)
                {
                    UIMgr.Instance.m_Text.GetComponent<Text>().text = ActiveSet.Instance._KOR_Temp;
                }
            }
        }
    }

    private void OnEnable()
    {
        // Restarting the timer here gives every reactivation the full OffTime, not only the first.
        m_fTime = 0f;   
    }

}

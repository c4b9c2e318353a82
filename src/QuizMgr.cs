/*
 * Asks a random quiz question: QuizBnt hides the current AR object, shows the chosen QuizText
 * entry in UIMgr's caption, and plays the clip loaded for the matching QuizTarget name. Awake
 * attaches QuizUIOff to the QuizO and QuizX children of QuizUI so those marks hide themselves.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuizMgr : MonoBehaviour
{
    public string[] QuizText;
    public string[] QuizTarget;
    public AudioClip[] QuizSound;

    // 싱글톤
    static QuizMgr m_instance;
    public static QuizMgr Instance { get { return m_instance; } }

    // AR 객체들에 대한 정보
    public GameObject QuizUI;
    public GameObject QuizUI_O;
    public GameObject QuizUI_X;

    public int m_iRandom;
    public bool m_bQuizing;

    private void Awake()
    {
        m_instance = this;

        QuizUI = GameObject.Find("QuizUI");

        QuizUI.transform.Find("QuizO").gameObject.AddComponent<QuizUIOff>();
        QuizUI.transform.Find("QuizX").gameObject.AddComponent<QuizUIOff>();

        QuizUI_O = QuizUI.transform.Find("QuizO").gameObject;
        QuizUI_X = QuizUI.transform.Find("QuizX").gameObject;

        // Sized from QuizText here, overriding any inspector value, so QuizTarget needs at least
        // as many entries as QuizText.
        QuizSound = new AudioClip[QuizText.Length];
    }

    // Start is called before the first frame update
    void Start()
    {
        for (int i = 0; i < QuizText.Length; ++ i)
        {
            QuizSound[i] = Resources.Load("Sound/QUIZ/" + QuizTarget[i]) as AudioClip;
        }
    }

    public void QuizBnt()
    {
        // 찾은 객체들 중 찾은 하나만 비활성화
        if (!ActiveSet.Instance.m_bFound)
        {
            if (ActiveSet.Instance._obj != null)
            {
                ActiveSet.Instance._obj.SetActive(false);
            }

            // QuizUIOff and UIMgr read this flag to know a quiz caption is up.
            m_bQuizing = true;

            // 일단 이건 퀴즈 출력
            UIMgr.Instance.m_Text.SetActive(true);

            // The integer overload excludes the upper bound, so the index runs from 0 to
            // QuizText.Length - 1.
            m_iRandom = Random.Range(0, QuizText.Length);
            UIMgr.Instance.m_Text.GetComponent<Text>().text = QuizText[m_iRandom];

            // 여기서 정답 소리를 출력
            SoundMgr.Instance.m_AudioSource.Stop();
            SoundMgr.Instance.m_AudioSource.PlayOneShot(QuizSound[m_iRandom]);
        }
    }
}

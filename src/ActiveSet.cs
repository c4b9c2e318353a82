/*
 * Shows and hides marker objects under the "RotObj" child each frame, driven by flags that other
 * code sets. When m_bLost is set, it looks up the child named _MakerName, activates it and raises
 * m_bLost2. When m_bFound is set, it re-enables RTSCam_RotateObject on "Camera", caches the
 * _MakerName_temp child in _obj_temp and hides _obj. Awake exposes the most recently awakened
 * instance as Instance.
 */
using UnityEngine;

public class ActiveSet : MonoBehaviour
{
    public string _MakerName;

    public string _MakerName_temp;
    public string _KOR_Temp;
    public string _ENG_Temp;

    static ActiveSet m_instance;
    public static ActiveSet Instance
    {
        get
        {
            return m_instance;
        }
    }

    public GameObject _obj;
    public GameObject _obj_temp;

    public bool m_bFound = false;
    public bool m_bLost = false;
    public bool m_bLost2 = false;

    void Awake()
    {
        m_instance = this;
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (m_bLost == true)
        {
            // Transform.Find with a plain name searches only direct children, so _MakerName must
            // name an immediate child of RotObj.
            Transform maker = transform.Find("RotObj").Find(_MakerName);
            _obj = maker != null ? maker.gameObject : null;

            if (_obj != null)
            {
                _obj.SetActive(true);
                m_bLost2 = true;
            }
        }
        // This block runs after the lost block, so if both flags are set in one frame, _obj is
        // activated and then hidden again.
        if (m_bFound == true)
        {
            if (transform.Find("Camera").GetComponent<RTSCam_RotateObject>().enabled == false)
            {
                transform.Find("Camera").GetComponent<RTSCam_RotateObject>().enabled = true;
            }

            if (transform.Find("RotObj").Find(_MakerName_temp) != null)
            {
                _obj_temp = transform.Find("RotObj").Find(_MakerName_temp).gameObject;
            }

            if (_obj != null)
            {
                _obj.SetActive(false);
            }

        }

    }

    


    //조건에 맞는 경우 가장 밑 리턴
    void AllChildFind_Set()
    {
        // 참조한 게임오브젝트의 모든 자식들을 순회하는 foreach
        foreach (GameObject child in GetComponentsInChildren<GameObject>())
        {
            //타겟모델 파인드    
            if (child.transform.name == _MakerName)
            {
                // If several children share the name, the last one visited wins.
                _obj = child;
            }
        }
    }

    void AllChildFind_Set_temp()
    {
        // 참조한 게임오브젝트의 모든 자식들을 순회하는 foreach
        foreach (GameObject child in GetComponentsInChildren<GameObject>())
        {
            if (child.GetComponentsInChildren<GameObject>() != null)
            {
                //타겟모델 파인드    
                if (child.transform.name == _MakerName_temp)
                {
                    _obj_temp = child;
                }


            }
        }
    }
}

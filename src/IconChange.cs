using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Button drawn by four icon objects, with exactly one active at a time. Every completed click
/// swaps the Origin and Next pairs, so the icon alternates between two looks.
/// </summary>
public class IconChange : MonoBehaviour
{
    public GameObject OriginIcon;
    public GameObject OriginDownIcon;
    public GameObject NextIcon;
    public GameObject NextDownIcon;

    private GameObject _tempObj;

    // Start is called before the first frame update
    void Start()
    {
        // 시작할때 OriginIcon만 활성화, 나머지 3개는 비활성화
        OriginIcon.SetActive(true);
        OriginDownIcon.SetActive(false);

        NextIcon.SetActive(false);
        NextDownIcon.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        Bnt();
    }

    void Bnt()
    {
        // The mouse ray only hits 3D colliders within 1000 units. A hit counts by name alone, so
        // any object sharing this object's name also presses the button.
        RaycastHit hit;
        Ray ray = Camera.main.ScreenPointToRay(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));

        // 마우스를 눌렀을 때
        if (Input.GetMouseButton(0) && Physics.Raycast(ray, out hit, 1000))
        {
            // OriginDownIcon 활성화
            if (hit.transform.name == gameObject.transform.name)
            {
                OriginIcon.SetActive(false);
                OriginDownIcon.SetActive(true);

                NextIcon.SetActive(false);
                NextDownIcon.SetActive(false);
            }

            else if (hit.transform.name != gameObject.transform.name)
            {
                OriginIcon.SetActive(true);
                OriginDownIcon.SetActive(false);

                NextIcon.SetActive(false);
                NextDownIcon.SetActive(false);
            }
        }

        // A release over the button shows NextIcon and then swaps the pairs, and a release anywhere
        // else shows OriginIcon again. The branches therefore always act on the icon now showing.
        if (Input.GetMouseButtonUp(0))
        {
            RaycastHit hit2;

            Ray ray2 = Camera.main.ScreenPointToRay(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));

            if (Physics.Raycast(ray2, out hit2, 1000) && hit2.transform.name == gameObject.transform.name)
            {
                // NextIcon 활성화
                OriginIcon.SetActive(false);
                OriginDownIcon.SetActive(false);

                NextIcon.SetActive(true);
                NextDownIcon.SetActive(false);

                // 여기서 원본과 다음 아이콘의 오브젝트의 자리를 바꿔주면 된다.
                // 이후 다시 아이콘 교체가 될 때 자리를 원래대로 바꿔줌으로써 순환할 수 있다.

                // 오브젝트 교체 작업
                _tempObj = OriginIcon;
                OriginIcon = NextIcon;
                NextIcon = _tempObj;

                _tempObj = OriginDownIcon;
                OriginDownIcon = NextDownIcon;
                NextDownIcon = _tempObj;
            }
            else
            {
                OriginIcon.SetActive(true);
                OriginDownIcon.SetActive(false);
            }
        }

    }
}

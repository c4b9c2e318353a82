/*
 * Orbits and zooms a view around targetT. Drag gestures set pitch and yaw speeds, while pinches
 * and the mouse wheel change a zoom speed; Update applies these each frame and then decays them,
 * so motion eases out after input stops. When ActiveSet sets m_bLost2, AR_found makes its current
 * object the pitch target.
 */
using UnityEngine;
using UnityEngine.UI;

public class RTSCam_RotateObject : MonoBehaviour
{
    public float rotXSpeedModifier = 0.08f;
    public float rotYSpeedModifier = 0.08f;
    public float zoomSpeedModifier = 5f;
    public float minRotX = -60f;
    public float maxRotX = 60f;

    public GameObject[] target;

    public Transform targetT;
    public Transform targetP;

    public float dist;

    public float orbitSpeedX = 0f;
    public float orbitSpeedY = 0f;
    private float zoomSpeed = 0f;

    public GameObject RotObj;

    // Use this for initialization
    void Start()
    {
        dist = this.transform.localPosition.z;
    }

    void AR_found()
    {
        // Clearing m_bLost2 makes this a one-time switch per flag set.
        if (ActiveSet.Instance.m_bLost2 == true)
        {
            targetT = ActiveSet.Instance._obj.transform;
            RotObj.transform.position = new Vector3(-10000, 2, 33.2f);

            targetP = RotObj.transform;

            ActiveSet.Instance.m_bLost2 = false;

            targetT.localPosition = Vector3.zero;

        }
    }

    void OnEnable()
    {
        Quaternion qEuler = Quaternion.Euler(0, 0, 0);

        // OnEnable reads targetT before any AR_found call, so it must already be assigned and have
        // a parent.
        targetT.parent.rotation = qEuler;
        targetT.rotation = qEuler;

        dist = -3;
        this.transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, dist);

        targetT.position = new Vector3(-10000, 2, 33.2f);

        // IT_Gesture 스크립트의 onDraggingE 델리게이트에 OnDragging메서드 추가
        IT_Gesture.onDraggingE += OnDragging;
        IT_Gesture.onPinchE += OnPinch;
    }

    void OnDisable()
    {
        // Unsubscribing here balances the subscription in OnEnable, so re-enabling does not add
        // the handlers twice.
        IT_Gesture.onDraggingE -= OnDragging;
        IT_Gesture.onPinchE -= OnPinch;
    }

    void Update()
    {
        AR_found();

        // X축 회전
        float fEulerAngleX = targetT.localRotation.eulerAngles.x;

        // eulerAngles returns 0 to 360, so 350 becomes -10 and the clamp to minRotX..maxRotX works
        // on signed pitch.
        if (fEulerAngleX > 180)
        {
            fEulerAngleX -= 360;
        }

        Quaternion qEulerX = Quaternion.Euler(Mathf.Clamp(fEulerAngleX + orbitSpeedX, minRotX, maxRotX), 0, 0);
        targetT.localRotation = qEulerX;

        // Y축 회전
        float fEulerAngleY = targetP.localRotation.eulerAngles.y;

        Quaternion qEulerY = Quaternion.Euler(0, fEulerAngleY, 0) * Quaternion.Euler(0, orbitSpeedY, 0);
        targetP.rotation = qEulerY;

        // 좀 느림ㅋㅋ
        dist += Time.deltaTime * zoomSpeed * 0.2f;

        // 돌릴 때 멀어지는 걸 차단
        dist = Mathf.Clamp(dist, -400, 200);

        // 멀어지고 가까워지는 것 차단
        this.transform.localPosition = new Vector3(0, 0, dist);

        // Zooming in and out
        orbitSpeedX *= 1 - Time.deltaTime * 12f;
        // At 60 frames per second these multiply the speeds by 0.8, 0.95 and about 0.93 each
        // frame.
        orbitSpeedY *= 1 - Time.deltaTime * 3f;
        zoomSpeed *= 1 - Time.deltaTime * 4f;

        zoomSpeed += Input.GetAxis("Mouse ScrollWheel") * 1500f * zoomSpeedModifier;
    }

    void OnDragging(DragInfo dragInfo)
    {
        // Dividing by the DPI factor makes the same physical drag give the same speed on different
        // screens.
        dragInfo.delta /= IT_Gesture.GetDPIFactor();

        //change rotation speed
        orbitSpeedX = dragInfo.delta.y * rotXSpeedModifier;
        orbitSpeedY = -dragInfo.delta.x * rotYSpeedModifier;
    }

    void OnPinch(PinchInfo pinfo)
    {
        //add magnitude to zoom
        zoomSpeed -= (pinfo.magnitude * zoomSpeedModifier) / IT_Gesture.GetDPIFactor();
    }
}

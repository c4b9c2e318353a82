/*
 * Slides a strip of pages horizontally by mouse or touch swipes. While pressed, the strip follows
 * the drag within maxPos to 0; on release, a drag past a tenth of pageRay moves savePos one page,
 * and each frame the strip steps by speed toward x = -savePos.x / 100 and snaps when close.
 * NaraPage and savePos are static, so GameManager resets them when the menu closes, and the pageNN
 * methods jump straight to a page.
 */
using UnityEngine;

public class TextureMove4ce : MonoBehaviour
{
    public float pageRay = 544;
    public int max;
    public float maxPos;
    public float speed = -0.4f;
    bool swipe = true;
    public AudioClip SlideSound;
    
    public static Vector2 startPos;
    public static Vector2 nowPos;
    public static Vector2 savePos;
    public static Vector2 deltaPos;
    public static float publicSavePos;

    public static int NaraPage;
    public static bool pageUpdate;

    // Start is called before the first frame update
    void Start()
    {
        savePos.x = 0;
        NaraPage = 0;
    }

    // Update is called once per frame
    void Update()
    {
        //버튼을 누르고 있을 때 누르고 있는 곳의 위치를 저장한다.
        if (Input.GetMouseButtonDown(0))
        {

            if (pageUpdate == true)
            {
                savePos.x = publicSavePos;
                pageUpdate = false;
            }

            startPos = Input.touchCount == 0 ? (Vector2)Input.mousePosition : Input.GetTouch(0).position;
        }
        //스와이프
        if (Input.GetMouseButton(0))
        {
            nowPos = Input.touchCount == 0 ? (Vector2)Input.mousePosition : Input.GetTouch(0).position;
            // deltaPos is the page offset plus the drag in pixels; dragging left makes it larger.
            deltaPos = savePos + (startPos - nowPos);

            if((-deltaPos.x / 100f <= 0) && (-deltaPos.x / 100f >= maxPos))
            {
                this.transform.position = new Vector2(-deltaPos.x / 100f, 0);
            }
        }
        if (Input.GetMouseButtonUp(0) && NaraPage < max)
        {
            //드래그거리가 기준점보다 작을 때 드래그거리가 0일 때
            if (deltaPos.x > savePos.x + (pageRay / 10) && NaraPage < max - 1)
            {
                savePos.x += pageRay * 2f;
                NaraPage++;
                SoundMgr.Instance.m_AudioSource.PlayOneShot(SlideSound);
            }

            //드래그거리가 기준점보다 클 때
            else if (deltaPos.x < savePos.x - (pageRay / 10) && NaraPage > 0)
            {
                savePos.x -= pageRay * 2f;
                NaraPage--;
                SoundMgr.Instance.m_AudioSource.PlayOneShot(SlideSound);
            }

        }

        // savePos 값(페이지) 변화에 따른 이미지의 슬라이드
        //오른쪽으로 가라
        if (this.transform.position.x > -savePos.x / 100)
        {
            // With the default speed of -0.4 this step moves the strip left by 0.4 per frame.
            this.transform.position += new Vector3(speed, 0);
        }
        //왼쪽으로 가라
        if (this.transform.position.x < -savePos.x / 100)
        {
            this.transform.position -= new Vector3(speed, 0);
        }
        //이미지의 첫 위치를 정해주고 그 이하로는 못가게한다.
        if (this.transform.position.x > 0)
        {
            this.transform.position = new Vector3(0, 0, 0);
        }
        // The 0.4 window matches one step of the default speed, so the strip snaps onto the target
        // instead of stepping past it.
        if (this.transform.position.x < -savePos.x / 100 + 0.4f && this.transform.position.x > -(savePos.x / 100) - 0.4f)
        {
            this.transform.position = new Vector3(-savePos.x / 100, 0, 0);
        }
    }

    void page01()
    {
        // Jumping from page 2 or 3 first places the strip nearer page 0, so the slide back is
        // shorter.
        if (NaraPage == 3 || NaraPage == 2)
        {
            this.transform.position = new Vector3(-5f, 0, 0);
        }
        savePos.x = 0;
        NaraPage = 0;
        
        Debug.Log(NaraPage);
    }

    void page02()
    {
        if (NaraPage == 3 || NaraPage == 2)
        {
            this.transform.position = new Vector3(-18f, 0, 0);
        }
        savePos.x = pageRay * 2f;
        NaraPage = 1;
        Debug.Log(NaraPage);
    }

    void page03()
    {
        if (NaraPage == 0)
        {
            this.transform.position = new Vector3(-15f, 0, 0);
        }
        savePos.x = pageRay * 4f;
        NaraPage = 2;
        Debug.Log(NaraPage);
    }

    void page04()
    {
        if (NaraPage == 0 || NaraPage == 1)
        {
            this.transform.position = new Vector3(-28f, 0, 0);
        }
        savePos.x = pageRay * 6f;
        NaraPage = 3;
    }
}

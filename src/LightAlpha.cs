using UnityEngine;

public class LightAlpha : MonoBehaviour
{
    public Material Light1;
    public Material Light2;

    float m_AlphaTime;

    // Start is called before the first frame update
    void Start()
    {
        // Renderer.material gives this renderer its own material instance, so the colour changes
        // below do not touch other objects.
        Light1 = GameObject.Find("Light1").GetComponent<Renderer>().material;
        Light2 = GameObject.Find("Light2").GetComponent<Renderer>().material;
    }

    // Update is called once per frame
    void Update()
    {
        m_AlphaTime += Time.deltaTime;

        // Alpha runs from 0 to 2. Light2 uses the negated angle, so one fades in while the other
        // fades out over a 2π (about 6.3 s) cycle.
        Light1.color = new Color(1, 1, 1, (Mathf.Sin(m_AlphaTime) + 1) * 1f);
        Light2.color = new Color(1, 1, 1, (Mathf.Sin(-m_AlphaTime) + 1) * 1f);
    }
}

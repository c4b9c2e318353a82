// A small working replacement for the InputTouches plug-in: a behaviour in the scene reads Input
// each frame and raises the drag and pinch gestures.
using System;
using UnityEngine;

public class DragInfo
{
    /// <summary>The pointer's movement this frame, in pixels.</summary>
    public Vector2 delta;
}

public class PinchInfo
{
    /// <summary>How many pixels nearer the two touches came this frame (negative as they spread),
    /// so RTSCam_RotateObject's `zoomSpeed -= magnitude` zooms in on a spread as its wheel does on a
    /// roll forward.</summary>
    public float magnitude;
}

public class IT_Gesture : MonoBehaviour
{
    public static event Action<DragInfo> onDraggingE;
    public static event Action<PinchInfo> onPinchE;

    Vector2 m_lastPos;
    bool m_held;
    float m_lastSpread;

    /// <summary>The screen's density against a 96 dpi screen, so that a drag of the same length on
    /// the glass turns a model as far on any screen.</summary>
    public static float GetDPIFactor() => Screen.dpi / 96f;

    void Update()
    {
        if (Input.touchCount == 2)
        {
            float spread = (Input.GetTouch(0).position - Input.GetTouch(1).position).magnitude;
            if (m_lastSpread > 0 && spread != m_lastSpread)
            {
                onPinchE?.Invoke(new PinchInfo { magnitude = m_lastSpread - spread });
            }
            m_lastSpread = spread;
            m_held = false;
            return;
        }
        m_lastSpread = 0;
        Vector2 pos = Input.touchCount == 1 ? Input.GetTouch(0).position : (Vector2)Input.mousePosition;
        bool held = Input.touchCount == 1 || Input.GetMouseButton(0);
        if (held && m_held && (pos - m_lastPos).magnitude > 0)
        {
            onDraggingE?.Invoke(new DragInfo { delta = pos - m_lastPos });
        }
        m_held = held;
        m_lastPos = pos;
    }
}

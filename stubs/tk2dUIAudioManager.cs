// Stand-in for 2D Toolkit's UI audio manager, which plays the buttons' click sounds: only its
// Instance, whose object UIMgr switches off and on.
using UnityEngine;

public class tk2dUIAudioManager : MonoBehaviour
{
    static tk2dUIAudioManager s_instance;

    public static tk2dUIAudioManager Instance => s_instance;

    void Awake()
    {
        s_instance = this;
    }
}

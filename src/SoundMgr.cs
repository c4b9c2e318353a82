/*
 * Exposes two assignable quiz clips and this object's AudioSource through a static Instance, which
 * Awake sets to the most recently awakened component.
 */
using UnityEngine;

public class SoundMgr : MonoBehaviour
{
    static SoundMgr m_instance;

    public AudioSource m_AudioSource;

    public static SoundMgr Instance
    {
        get
        {
            return m_instance;
        }
    }
     
    public AudioClip Clip_QuizO;
    public AudioClip Clip_QuizX;

    void Awake()
    {
        m_instance = this;

        m_AudioSource = GetComponent<AudioSource>();
    }
}

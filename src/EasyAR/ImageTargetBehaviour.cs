/*
 * Links an EasyAR image target to the app's shared managers. When the target is found, it records
 * the marker name in ActiveSet, and on the next frame it shows the word, plays its Korean or
 * English clip and judges a running quiz. The Found and Lost events set this instance's STATE and
 * the static foundTarget, and Update handles Found once by moving to Play. patrol_car must be
 * assigned, since both handlers and Update read its name.
 */
using UnityEngine;
using UnityEngine.UI;
using EasyAR;

namespace EasyAR
{ 
    public class ImageTargetBehaviour : ImageTargetBaseBehaviour
    {
        TargetAbstractBehaviour mTrackableBehaviour;

        private enum STATE {None, Found, Lost, Change, Play}
        /// <summary>
        /// Each image target keeps its own state, so a find is handled by the target that was
        /// found.
        /// </summary>
        private STATE State;

        public static int sound;
        public static int dis;

        // 타겟찾았을때!!
        public static bool foundTarget;

        /// <summary>
        /// Set on each find and cleared after the first wrong-answer feedback, so a wrong marker
        /// gives one X per find.
        /// </summary>
        bool isplay;

        public GameObject patrol_car;

        bool QuizAni;

        /// <summary>
        /// Subscribes the tracker event handlers after base setup. State starts at None, so Update
        /// does nothing until the first find.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();

            State = STATE.None;

            TargetFound += OnTargetFound;
            TargetLost += OnTargetLost;
            TargetLoad += OnTargetLoad;
            TargetUnload += OnTargetUnload;
        }

        void OnTargetFound(TargetAbstractBehaviour behaviour)
        {
            // foundTarget is static and shared by every target, so a Lost on any one target clears
            // it even while another is still tracked.
            foundTarget = true;
            State = STATE.Found;
            isplay = true;
            ActiveSet.Instance.m_bFound = true;
            ActiveSet.Instance.m_bLost = false;
            ActiveSet.Instance._MakerName_temp = patrol_car.name;
        }

        void OnTargetLost(TargetAbstractBehaviour behaviour)
        {
            State = STATE.Lost;
            foundTarget = false;
            ActiveSet.Instance.m_bLost = true;
            ActiveSet.Instance.m_bFound = false;
            ActiveSet.Instance._MakerName = patrol_car.name;
        }

        void OnTargetLoad(ImageTargetBaseBehaviour behaviour, ImageTrackerBaseBehaviour tracker, bool status)
        {
        }

        void OnTargetUnload(ImageTargetBaseBehaviour behaviour, ImageTrackerBaseBehaviour tracker, bool status)
        {
        }

        void Update()
        {
            if (QuizMgr.Instance.m_bQuizing && foundTarget)
            {
                Debug.Log("Test");
            }

            // Moving to Play at once makes this block run for a single frame per find; the next
            // Found event arms it again.
            if (State == STATE.Found || State == STATE.Change)
            {
                Debug.Log("Load");
                State = STATE.Play;
                ActiveSet.Instance._ENG_Temp = gameObject.name;
                ActiveSet.Instance._KOR_Temp = gameObject.tag;
                ActiveSet.Instance._MakerName = patrol_car.name;
                ActiveSet.Instance.m_bFound = true;
                ActiveSet.Instance.m_bLost = false;

                if (UIMgr.Instance.m_Text.activeSelf == false)
                {
                    UIMgr.Instance.m_Text.SetActive(true);
                }

                // With translation off, the label shows the object's tag and the KOR clip plays.
                // With translation on, it shows the name and plays the ENG clip. For an object
                // named Car, the path is "Sound/ENG/ENG_Car". Stop cuts off any clip still playing
                // before the new one starts.
                if (UIMgr.Instance.m_bTranslation == false)
                {
                    // During a quiz the label keeps its current text.
                    if (QuizMgr.Instance.m_bQuizing == false)
                        UIMgr.Instance.m_Text.GetComponent<Text>().text = gameObject.tag;

                    AudioClip KOR_Sound = Resources.Load("Sound/KOR/KOR_" + gameObject.name) as AudioClip;
                    SoundMgr.Instance.m_AudioSource.Stop();
                    SoundMgr.Instance.m_AudioSource.PlayOneShot(KOR_Sound, 1f);
                }

                if (UIMgr.Instance.m_bTranslation == true)
                {
                    if (QuizMgr.Instance.m_bQuizing == false)
                        UIMgr.Instance.m_Text.GetComponent<Text>().text = gameObject.name;

                    AudioClip ENG_Sound = Resources.Load("Sound/ENG/ENG_" + gameObject.name) as AudioClip;
                    SoundMgr.Instance.m_AudioSource.Stop();
                    SoundMgr.Instance.m_AudioSource.PlayOneShot(ENG_Sound, 1f);
                    Debug.Log("Sound/ENG/ENG_" + patrol_car.name);
                }

                if (QuizMgr.Instance.m_bQuizing)
                {
                    // A match on the current quiz target ends the quiz and plays the O feedback.
                    if (QuizMgr.Instance.QuizTarget[QuizMgr.Instance.m_iRandom] == patrol_car.name)
                    {
                        QuizMgr.Instance.m_bQuizing = false;
                        QuizMgr.Instance.QuizUI_O.SetActive(true);
                        SoundMgr.Instance.m_AudioSource.PlayOneShot(SoundMgr.Instance.Clip_QuizO);
                        return;
                    }
                    else
                    {
                        // A wrong marker plays the X feedback only once per find, because isplay
                        // is cleared here.
                        if(isplay)
                        {
                            Debug.Log("QUIZX");

                            isplay = false;
                            QuizMgr.Instance.QuizUI_X.SetActive(true);
                            SoundMgr.Instance.m_AudioSource.PlayOneShot(SoundMgr.Instance.Clip_QuizX);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies the same quiz check as Update, but it gates on the shared foundTarget flag
        /// rather than this instance's state, and it does not clear isplay after an X.
        /// </summary>
        void AddQuizMaker()
        {
            if(foundTarget && QuizMgr.Instance.QuizTarget[QuizMgr.Instance.m_iRandom] == patrol_car.name)
            {
                Debug.Log("Quize An: " + QuizMgr.Instance.QuizTarget[QuizMgr.Instance.m_iRandom]);
                Debug.Log("AR: " + patrol_car.name);
                QuizMgr.Instance.m_bQuizing = false;
                QuizMgr.Instance.QuizUI_O.SetActive(true);
                SoundMgr.Instance.m_AudioSource.PlayOneShot(SoundMgr.Instance.Clip_QuizO);
            }
            else
            {
                if(isplay)
                {
                    QuizMgr.Instance.QuizUI_X.SetActive(true);
                    SoundMgr.Instance.m_AudioSource.PlayOneShot(SoundMgr.Instance.Clip_QuizX);
                }      
            }
        }
    }
}

// Stand-in for the EasyAR plug-in, a device (the camera and its image tracker): the target
// behaviours with their events, and a tracker that is told which card it sees or has lost.
using System;
using System.Linq;
using UnityEngine;

namespace EasyAR
{
    public class TargetAbstractBehaviour : MonoBehaviour
    {
        public event Action<TargetAbstractBehaviour> TargetFound;
        public event Action<TargetAbstractBehaviour> TargetLost;

        protected virtual void Awake()
        {
        }

        /// <summary>Shows or hides every renderer under the card, then raises TargetFound or
        /// TargetLost.</summary>
        internal void Track(bool found)
        {
            foreach (Renderer renderer in GetComponentsInChildren<Renderer>(true))
            {
                renderer.enabled = found;
            }
            (found ? TargetFound : TargetLost)?.Invoke(this);
        }
    }

    public class ImageTargetBaseBehaviour : TargetAbstractBehaviour
    {
        public event Action<ImageTargetBaseBehaviour, ImageTrackerBaseBehaviour, bool> TargetLoad;
        public event Action<ImageTargetBaseBehaviour, ImageTrackerBaseBehaviour, bool> TargetUnload;

        internal void Load(ImageTrackerBaseBehaviour tracker) => TargetLoad?.Invoke(this, tracker, true);
    }

    /// <summary>The camera and tracker: loads every card at start; See and Lose stand for the
    /// camera finding or losing the card of that name (false where there is no such card).</summary>
    public class ImageTrackerBaseBehaviour : MonoBehaviour
    {
        static ImageTargetBaseBehaviour[] Cards() => Engine.Behaviours().OfType<ImageTargetBaseBehaviour>().ToArray();

        void Start()
        {
            foreach (ImageTargetBaseBehaviour card in Cards())
            {
                card.Load(this);
            }
        }

        public bool See(string cardName) => Track(cardName, true);
        public bool Lose(string cardName) => Track(cardName, false);

        bool Track(string cardName, bool found)
        {
            ImageTargetBaseBehaviour card = Cards().FirstOrDefault(c => c.name == cardName);
            card?.Track(found);
            return card != null;
        }
    }
}

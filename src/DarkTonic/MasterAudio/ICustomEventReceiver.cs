using DarkTonic.MasterAudio;
using System.Collections.Generic;
using UnityEngine; 

namespace DarkTonic.MasterAudio
{
    /// <summary>
    /// Lets a script register as an entity that can receive Master Audio custom events.
    /// </summary>
    public interface ICustomEventReceiver
    {
        // Checks the receiver for custom events that are not defined in the audio manager.
        void CheckForIllegalCustomEvents();
        // Called when a custom event is fired.
        void ReceiveEvent(string customEventName, Vector3 originPoint);
        // Tells whether the receiver is interested in the given custom event.
        bool SubscribesToEvent(string customEventName);
        // Registers the receiver with the audio manager.
        void RegisterReceiver();
        // Unregisters the receiver from the audio manager.
        void UnregisterReceiver();
        // Returns all custom events the receiver knows about.
        IList<AudioEventGroup> GetAllEvents();
    }
}

/*
 * Plays sound effects by type through one static instance, the first Sound to wake; SoundClip
 * pairs a type with a clip set in the inspector.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Pelravel.Sounds
{
    public class Sound : MonoBehaviour
    {
        [SerializeField] private AudioSource audioSource;
        [SerializeField] private List<SoundClip> clips = new List<SoundClip>();
        private static Sound self;

        private void Awake()
        {
            if (self == null)
            {
                self = this;
            }
        }

        /// <summary>
        /// The callback runs when the clip ends; at once when there is no clip to play.
        /// </summary>
        public static void Play(SoundType soundType, Action callback = null)
        {
            // The bool test on self treats a destroyed instance as missing; Find takes the first
            // entry of the type, so any later entry with the same type is never played.
            var entry = self ? self.clips.Find(c => c.type == soundType) : null;
            if (entry == null || entry.clip == null)
            {
                callback?.Invoke();
                return;
            }

            self.audioSource.PlayOneShot(entry.clip);
            if (callback != null)
            {
                self.StartCoroutine(Utility.Utility.WaitAction(callback, entry.clip.length));
            }
        }
    }

    [Serializable]
    public class SoundClip
    {
        public SoundType type;
        public AudioClip clip;
    }
}

/*
 * Plays named sounds, building the audio source for a name on its first play and reusing it on
 * later calls. The clip path, looping flag and volume come from the BaseAudioAttribute that the
 * manager base finds for that name.
 */
using System.Collections.Generic;
using BDFramework.Mgr;
using BDFramework.ResourceMgr;
using UnityEngine;

namespace DistortionMission
{
    /// <summary>
    /// Plays the clips registered by [BaseAudio], one audio source a name.
    /// </summary>
    public class AudioManager : ManagerBase<AudioManager, BaseAudioAttribute>
    {
        /// <summary>
        /// Sources keyed by audio name. playAudio fills this lazily, so a name that has never been
        /// played has no entry here.
        /// </summary>
        private Dictionary<string, AudioSource> audioSourceMap;

        public override void Init()
        {
            audioSourceMap = new Dictionary<string, AudioSource>();
        }

        public void playAudio(string audioName)
        {
            if (!audioSourceMap.ContainsKey(audioName))
            {
                // An unknown name logs an error and plays nothing. No entry is added, so the same
                // lookup runs again on the next call.
                var classData = GetClassData(audioName);
                if (classData == null)
                {
                    BDebug.LogError("no audio " + audioName);
                    return;
                }
                var attribute = (BaseAudioAttribute)classData.Attribute;
                var audioSource = new GameObject(audioName).AddComponent<AudioSource>();
                audioSource.clip = BResources.Load<AudioClip>(attribute.path, LoadPathType.Bridle);
                audioSource.loop = attribute.loop;
                audioSource.volume = attribute.volume;
                audioSourceMap.Add(audioName, audioSource);
            }
            audioSourceMap[audioName].Play();
        }

        public void stopAudio(string audioName)
        {
            // Stopping a name that was never played does nothing, because no source exists for it
            // yet.
            if (audioSourceMap.ContainsKey(audioName))
            {
                audioSourceMap[audioName].Stop();
            }
        }
    }
}

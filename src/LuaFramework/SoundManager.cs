/*
 * Plays clips on two AudioSources added lazily to the manager's object. One is for background
 * music and the other is shared by sound effects, unless a caller passes its own source. Clips are
 * looked up as Sound/group/name through ResourceManager.LoadAsset. A paused flag stops new effects
 * from starting without touching the music.
 */
using UnityEngine;

namespace LuaFramework
{
    /// <summary>
    /// Plays the background music and the sound effects; clips are the assets under
    /// Assets/Sound/&lt;group&gt;/ (see ResourceManager.LoadAsset).
    /// </summary>
    public class SoundManager : Manager
    {
        AudioSource backSound;
        AudioSource uiSound;
        bool soundEffectPaused;

        AudioSource BackSound
        {
            get
            {
                // Added on first use, so a manager that never plays music gets no background
                // source.
                if (backSound == null)
                {
                    backSound = gameObject.AddComponent<AudioSource>();
                }
                return backSound;
            }
        }

        AudioSource UISound
        {
            get
            {
                if (uiSound == null)
                {
                    uiSound = gameObject.AddComponent<AudioSource>();
                }
                return uiSound;
            }
        }

        static AudioClip LoadClip(string name, string group)
        {
            // Name "cat1" in group "SoundEffect" resolves to Assets/Sound/SoundEffect/cat1.
            return ResourceManager.LoadAsset("Sound/" + group + "/" + name) as AudioClip;
        }

        // Starts the clip on source; a looping clip already playing there goes on as it is.
        static void Play(AudioSource source, string name, string group, bool loop)
        {
            AudioClip clip = LoadClip(name, group);
            // Asking again for the looping clip already playing keeps its position instead of
            // restarting it. A one-shot clip, or a different clip, always starts over.
            if (loop && source.isPlaying && source.clip == clip)
            {
                return;
            }
            source.clip = clip;
            source.loop = loop;
            source.Play();
        }

        public void PlayBackSound(string name, string group, bool loop)
        {
            Play(BackSound, name, group, loop);
        }

        public void PauseBackSound(bool pause, bool immediately)
        {
            if (pause)
            {
                // The clip keeps its place, so UnPause resumes it where it stopped.
                BackSound.Pause();
            }
            else
            {
                BackSound.UnPause();
            }
        }

        public void PlaySoundEffect(string name, string group = "SoundEffect", bool loop = false, bool unused = false)
        {
            // A null source means the shared UISound.
            PlaySoundEffectByOtherAudioSource(name, group, null, loop);
        }

        public void PlaySoundEffectByOtherAudioSource(string name, string group = "SoundEffect", AudioSource audioSource = null, bool loop = false)
        {
            // While paused, the request is dropped, not queued.
            if (!soundEffectPaused)
            {
                Play(audioSource != null ? audioSource : UISound, name, group, loop);
            }
        }

        public void PauseUISoundEffect()
        {
            // Unlike PauseSoundEffect, this leaves the flag alone, so the next effect still plays
            // and restarts UISound.
            UISound.Pause();
        }

        public void PauseSoundEffect(bool pause)
        {
            soundEffectPaused = pause;
            // Passing false only clears the flag. UISound stays paused until the next effect
            // starts on it.
            if (pause)
            {
                UISound.Pause();
            }
        }
    }
}

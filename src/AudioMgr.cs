/*
 * Plays music, sound effects and voice lines from clips loaded on first use from Resources, and
 * caches each clip on its own AudioSource held in a child GameObject of this manager. Three
 * dictionaries keep the sources apart by kind, and the mute flags in GameData.Setting are read at
 * play time. Only one music track plays at a time; playingMusic records it so that Pause, Replay
 * and Mute can act on it. Mute also saves each flag to PlayerPrefs as 1 or 0 and applies it to
 * sources that are already loaded.
 */
using UnityEngine;
using System.Collections.Generic;

public class AudioMgr : Singleton<AudioMgr>
{
    private const string Path_Music = "Audio/Music/";
    private const string Path_Sound = "Audio/Sound/";
    private const string Path_Voice = "Audio/Voice/";
    /// <summary>
    /// A name is stored here only after PlayMusic loads it, so until then PauseMusic and
    /// ReplayMusic find no key and do nothing.
    /// </summary>
    private string playingMusic = string.Empty;
    private Dictionary<string, AudioSource> DMusic = new Dictionary<string, AudioSource>();
    /// <summary>
    /// Keyed by name alone: PlaySound("Hit", "A/") followed by PlaySound("Hit", "B/") replays the
    /// clip from "A/", because the second load finds the key already present.
    /// </summary>
    private Dictionary<string, AudioSource> DSound = new Dictionary<string, AudioSource>();
    /// <summary>
    /// Keyed by path plus name, so equal names in different folders stay apart.
    /// </summary>
    private Dictionary<string, AudioSource> DVoice = new Dictionary<string, AudioSource>();

    public void PauseMusic()
    {
        // Stop is used rather than Pause, so ReplayMusic starts the track again from its
        // beginning.
        if (DMusic.ContainsKey(playingMusic))
        {
            DMusic[playingMusic].Stop();
        }
    }

    public void ReplayMusic()
    {
        if (!GameData.Setting.MuteMusic)
        {
            if (DMusic.ContainsKey(playingMusic))
            {
                DMusic[playingMusic].Play();
            }
        }
    }

    public void PlayMusic(string name)
    {
        // Asking for the track already recorded does nothing, even after PauseMusic, so
        // ReplayMusic is the way to resume. If loading fails, the current track keeps playing.
        if (playingMusic != name && loadMusic(name))
        {
            playingMusic = name;
            foreach (KeyValuePair<string, AudioSource> kvp in DMusic)
            {
                kvp.Value.Stop();
            }

            // When muted, the name is still recorded, so Mute(Music, false) can start this track
            // later.
            if (!GameData.Setting.MuteMusic)
            {
                DMusic[name].Play();
            }
        }
    }

    bool loadMusic(string name)
    {
        if (!DMusic.ContainsKey(name))
        {            
            AudioClip musicClip = Resources.Load(Path_Music + name) as AudioClip;
            if (musicClip)
            {
                GameObject infoNode = new GameObject();
                AudioSource source = infoNode.AddComponent<AudioSource>();
                source.clip = musicClip;
                source.loop = true;
                // Music plays at a fixed volume of 0.3, while sounds and voices use 1 or 0.
                source.volume = 0.3f;
                infoNode.transform.parent = this.gameObject.transform;
                infoNode.name = name;
                DMusic.Add(name, source);
                return true;
            }
            else
            {
                Debug.LogError("Can not found music : " + name);
                return false;
            }
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// Returns the clip length in seconds, or 0 if the clip can't be loaded. When muted, the sound
    /// still plays at volume 0, so callers that wait on the length keep working.
    /// </summary>
    public float PlaySound(string name, string path = "")
    {
        if (!loadSound(path, name))
        {
            return 0;
        }
        float volume = 1.0f;
        if (GameData.Setting.MuteSound)
        {
            volume = 0f;
        }
        DSound[name].volume = volume;
        // Loop is reset on every call because PlaySoundLoop may have set it on the same cached
        // source.
        DSound[name].loop = false;
        // There is one source per name, so a second call restarts the sound instead of layering a
        // copy over it.
        DSound[name].Play();
        return DSound[name].clip.length;
    }

    public void PlaySoundLoop(string name, string path = "")
    {
        if (!loadSound(path, name))
        {
            return;
        }
        float volume = 1.0f;
        if (GameData.Setting.MuteSound)
        {
            volume = 0f;
        }
        // A loop that is already playing is left alone and its volume is not updated.
        if (DSound[name].isPlaying)
        {
            return;
        }
        DSound[name].volume = volume;
        DSound[name].loop = true;    
        DSound[name].Play();
    }

    public void StopSound(string name)
    {
        if (!DSound.ContainsKey(name))
        {
            return;
        }
        DSound[name].Stop();
    }

    public void StopSound()
    {
        foreach (KeyValuePair<string, AudioSource> sound in DSound)
        {
            sound.Value.Stop();
        }
    }

    bool loadSound(string path, string name)
    {
        if (!DSound.ContainsKey(name))
        {
            // The path is placed between the folder and the name, e.g. "Audio/Sound/" + "UI/" +
            // "Click".
            AudioClip soundClip = Resources.Load(Path_Sound + path + name) as AudioClip;
            if (soundClip)
            {
                GameObject infoNode = new GameObject();
                AudioSource source = infoNode.AddComponent<AudioSource>();
                source.clip = soundClip;
                infoNode.transform.parent = this.gameObject.transform;
                infoNode.name = name;
                DSound.Add(name, source);
                return true;
            }
            else
            {
                Debug.LogError("Can not found sound : " + name);
                return false;
            }
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// MuteVoice is read only here; Mute(Voice) does not change voices that are already playing.
    /// </summary>
    public float PlayVoice(string name, string path = "")
    {
        if (!loadVoice(path, name))
        {
            return 0;
        }
        float volume = 1.0f;
        if (GameData.Setting.MuteVoice)
        {
            volume = 0f;
        }
        DVoice[path + name].volume = volume;
        DVoice[path + name].Play();
        return DVoice[path + name].clip.length;
    }

    bool loadVoice(string path, string name)
    {
        if (!DVoice.ContainsKey(path + name))
        {
            // The language folder is fixed when the clip loads: English uses "EN/", any other
            // setting uses "CH/". The cached source keeps that language until ClearVoice runs.
            string language = "EN/";
            if (GameData.Setting.Language != ELanguage.English)
            {
                language = "CH/";
            }
            string fileName = Path_Voice + language + path + name;
            AudioClip voiceClip = Resources.Load(fileName) as AudioClip;
            if (voiceClip)
            {
                GameObject infoNode = new GameObject();
                AudioSource source = infoNode.AddComponent<AudioSource>();
                source.clip = voiceClip;
                infoNode.transform.parent = this.gameObject.transform;
                // The node is named after name alone, while the dictionary key also holds the
                // path.
                infoNode.name = name;
                DVoice.Add(path + name, source);
                return true;
            }
            else
            {
                Debug.LogError("Can not found voice : " + fileName);
                return false;
            }
        }
        else
        {
            return true;
        }
    }

    public void StopVoice()
    {
        foreach (KeyValuePair<string, AudioSource> voice in DVoice)
        {
            voice.Value.Stop();
        }
    }

    /// <summary>
    /// Destroying the cached sources lets UnloadUnusedAssets free their clips, and the next PlayVoice
    /// reloads in the current language.
    /// </summary>
    public void ClearVoice()
    {
        foreach (KeyValuePair<string, AudioSource> voice in DVoice)
        {
            Destroy(voice.Value.gameObject);
        }
        DVoice.Clear();
        Resources.UnloadUnusedAssets();
    }

    public void Mute(EAudioType kind, bool value)
    {
        switch (kind)
        {
            case EAudioType.Music:
                {
                    GameData.Setting.MuteMusic = value;
                    PlayerPrefs.SetInt(ESave.MuteMusic.ToString(), value ? 1 : 0);
                    // Unmuting stops every track and starts the recorded one from its beginning.
                    foreach (KeyValuePair<string, AudioSource> kvp in DMusic)
                    {
                        kvp.Value.Stop();
                    }
                    if ((false == value) && DMusic.ContainsKey(playingMusic))
                    {
                        DMusic[playingMusic].Play();
                    }
                }
                break;
            case EAudioType.Sound:
                // The NGUI sound volume is switched too, so NGUI sounds follow the same flag.
                NGUITools.soundVolume = value ? 0 : 1;
                GameData.Setting.MuteSound = value;
                PlayerPrefs.SetInt(ESave.MuteSound.ToString(), value ? 1 : 0);
                foreach (KeyValuePair<string, AudioSource> sound in DSound)
                {
                    // Sounds that are already playing go silent or become audible at once.
                    sound.Value.volume = value ? 0 : 1;
                }
                break;
            case EAudioType.Voice:
                GameData.Setting.MuteVoice = value;
                PlayerPrefs.SetInt(ESave.MuteVoice.ToString(), value ? 1 : 0);
                break;
        }
    }
}

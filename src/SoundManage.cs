/*
 * Loads every clip under Resources Audio/Sound and Audio/BGM into dictionaries keyed by clip name.
 * Playback goes through two AudioSources, one for music and one for effects. Mute choices persist
 * as 0/1 values through DataHelper. Init must run once before any other method, because the
 * sources and dictionaries stay empty until then.
 */
using UnityEngine;
using System.Collections.Generic;
/************** 音效管理器 ***************/
public class SoundManage : MonoBehaviour {
    private static Dictionary<string, AudioClip> bgmClip = new Dictionary<string, AudioClip>();
    private static Dictionary<string, AudioClip> soundClip = new Dictionary<string, AudioClip>();
    private static AudioSource audioBGM;
    private static AudioSource audioSound;

    public static void Init()
    {
        // The scene needs an object tagged Audio with children BGM and Sound that carry
        // AudioSources; otherwise the lookups fail with an exception.
        Transform audioGrid = GameObject.FindWithTag("Audio").transform;
        audioBGM = audioGrid.Find("BGM").GetComponent<AudioSource>();
        audioSound = audioGrid.Find("Sound").GetComponent<AudioSource>();
        AudioClip[] ac = Resources.LoadAll<AudioClip>("Audio/Sound");
        for (int i = 0; i < ac.Length; i++)
        {
            // Dictionary.Add throws on a duplicate name, so clip names must be unique within each
            // folder and Init must not run twice.
            soundClip.Add(ac[i].name, ac[i]);
        }
        ac = Resources.LoadAll<AudioClip>("Audio/BGM");
        for (int i = 0; i < ac.Length; i++)
        {
            bgmClip.Add(ac[i].name, ac[i]);
        }
        // Restores the saved mute state; a missing key reads as 0, which means unmuted.
        audioBGM.mute = DataHelper.LoadInt("BGMMute", 0) == 0 ? false : true;
        audioSound.mute = DataHelper.LoadInt("SoundMute", 0) == 0 ? false : true;
        // The platform result overrides the saved settings: 0 mutes both sources, 1 unmutes both,
        // and both calls also save the new state. Any other value keeps the saved choices.
        int state = AndroidInterface.Instance.isMusicOn();
        if (state == 0)
        {
            SetSoundMute(true);
            SetBGMMute(true);
        }
        else if (state == 1)
        {
            SetSoundMute(false);
            SetBGMMute(false);
        }
    }

    public static void PlayMain()
    {
        if (!bgmClip.ContainsKey("bgm_0"))
        {
            return;
        }
        audioBGM.clip = bgmClip["bgm_0"];
        // The main theme starts after a 1.5 second delay.
        audioBGM.PlayDelayed(1.5f);
    }

    public static void PlayGame()
    {
        // Unlike PlayMain, there is no presence check, so bgm_1 must have been loaded or the
        // indexer throws KeyNotFoundException.
        audioBGM.clip = bgmClip["bgm_1"];
        audioBGM.Play();
    }

    public static void PlaySound(string name)
    {
        if (soundClip.ContainsKey(name))
        {
            // PlayOneShot layers the clip over anything already playing on the effects source.
            audioSound.PlayOneShot(soundClip[name]);
        }
        else
        {
            Debug.Log("no sound clip");
        }
    }

    public static void PlayUISound(string name)
    {
        if (soundClip.ContainsKey(name))
        {
            audioSound.PlayOneShot(soundClip[name]);
        }
        else
        {
            Debug.Log("no sound clip");
        }
    }

    public static void PlaySlogan(string name)
    {
        if (soundClip.ContainsKey(name))
        {
            // Stop cuts off the effects still sounding on this source, so the slogan is heard
            // alone.
            audioSound.Stop();
            audioSound.PlayOneShot(soundClip[name]);
        }
        else
        {
            Debug.Log("no sound clip");
        }
    }

    public static void SetBGMMute(bool isMute)
    {
        audioBGM.mute = isMute;
        DataHelper.Save("BGMMute", isMute ? 1 : 0);
    }

    public static void SetPauseBGMMute(bool isMute)
    {
        // Used for temporary muting. Muting is not saved, and unmuting respects the saved BGMMute.
        // Example: with BGMMute saved as 1, SetPauseBGMMute(false) returns and the music stays
        // muted.
        if (isMute)
        {
            audioBGM.mute = isMute;
        }
        else
        {
            bool isB = DataHelper.LoadInt("BGMMute", 0) == 0 ? false : true;
            if (isB)
            {
                return;
            }
            audioBGM.mute = isMute;
        }
    }

    public static void SetSoundMute(bool isMute)
    {
        audioSound.mute = isMute;
        DataHelper.Save("SoundMute", isMute ? 1 : 0);
    }

    public static void SetVibrate(bool isEnable)
    {
        // Only the setting is stored; no audio changes.
        DataHelper.Save("Vibrate", isEnable ? 1 : 0);
    }

    public static bool isBGMEnable()
    {
        return DataHelper.LoadInt("BGMMute", 0) == 0 ?  true : false;
    }
    public static bool isSoundEnable()
    {
        return DataHelper.LoadInt("SoundMute", 0) == 0 ? true : false;
    }
    public static bool isVibrateEnable()
    {
        // Vibration defaults to off when the key is missing, while music and sound default to
        // enabled.
        return DataHelper.LoadInt("Vibrate", 0) == 1 ?  true : false;
    }
}

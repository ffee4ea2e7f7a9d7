/*
 * Static front for sound that forwards to SoundManager, adding a null check for effects, a
 * lowered-music mode and handling of Spine animation events. handlerSpineEvent splits an event
 * name on dots into category, action and sound id, then routes it to the matching play, stop,
 * reduce or recover call. Music is lowered to a fraction of the volume setting and later restored
 * to that setting. The ad hooks only pause and resume music.
 */
using UnityEngine;
using System.Collections.Generic;


public sealed class GameSoundManager
{
    public static void startConfigAll()
    {
        SingletonData<SoundManager>.Instance.configAll();
    }
    
    /// <summary>
    /// 加载按钮点击的AudioClip. 可用于将通用的音效加载在CacheManager里.
    /// </summary>
    /// <returns>The sfx.</returns>
    public static AudioClip loadButtonSFX()
    {
        string audioId = "ButtonClick";
        // SoundManager maps the id to a file name before FileUtils loads the clip.
        string fileName = SingletonData<SoundManager>.Instance.getFileName(audioId);
        return SingletonData<FileUtils>.Instance.LoadFromFile<AudioClip>(fileName);
    }

    /// <summary>
    /// 处理spine的事件
    /// 需要约定统一的事件命名：
    /// 音效命名：sound.play.sound_id 或 sound.stop.sound_id
    /// 音乐：music.reduce、music.recover
    /// </summary>
    /// <param name="eventName">spine事件名</param>
    public static void handlerSpineEvent(string eventName)
    {
        string[] namedArr = eventName.Split('.');
        List<string> namedList = new List<string>();
        foreach (string named in namedArr)
        {
            namedList.Add(named);
        }

        if (namedList.Count > 0)
        {
            // For example, "sound.play.coin" gives category "sound", action "play" and soundId
            // "coin", which leads to playSFX("coin").
            string category = ListConvert.stringValue(namedList, 0);
            if (category != null)
            {
                string eventAction = ListConvert.stringValue(namedList, 1);
                string soundId = ListConvert.stringValue(namedList, 2);
                if (category.Equals("sound")) 
                {
                    if (eventAction != null)
                    {
                        if (eventAction.Equals("play"))
                        {
                            GameSoundManager.playSFX(soundId);
                        }
                        else if (eventAction.Equals("stop"))
                        {
                            GameSoundManager.stopSFX(soundId);
                        }
                    }
                } 
                else if (category.Equals("music")) 
                {
                    // Matching is case-sensitive; unknown categories or actions do nothing.
                    if (eventAction == "reduce")
                    {
                        GameSoundManager.reduceMusicVolume();
                    }
                    else if (eventAction == "recover")
                    {
                        GameSoundManager.recoverMusicVolume();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Plays the music.
    /// </summary>
    /// <param name="audioId">Audio identifier.</param>
    public static void playMusic(string audioId, float volume = 1f, float delay = 0f)
    {
        SoundManager.playMusic(audioId, volume, delay);
    }
    
    /// <summary>
    /// Plays the sfx.
    /// </summary>
    /// <param name="sfxName">Sfx name.</param>
    public static void playSFX(string sfxName, float volume = 1f)
    {
        Debug.Log("播放了音效 " + sfxName);
        // The name is logged before the null check, and a null name is then dropped.
        if (sfxName == null)
        {
            return;
        }
        SoundManager.playSFX(sfxName, volume);
    }

    /// <summary>
    /// Stops the sfx.
    /// </summary>
    /// <param name="sfxName">Sfx name.</param>
    public static void stopSFX(string sfxName)
    {
        SoundManager.stopSFX(sfxName);
    }
    
    /// <summary>
    /// Reduces the music's volume.
    /// </summary>
    public static void reduceMusicVolume()
    {
        // Uses 70% of the value getMusicVolumeSetting returns; e.g. a setting of 0.5 gives 0.35.
        GameSoundManager.setMusicVolume (SoundManager.getMusicVolumeSetting () * 0.7f);
    }
    
    /// <summary>
    /// Recovers the music's volume.
    /// </summary>
    public static void recoverMusicVolume()
    {
        // Passes the setting back unchanged, which undoes reduceMusicVolume.
        GameSoundManager.setMusicVolume (SoundManager.getMusicVolumeSetting ());
    }
    
    /// <summary>
    /// Sets the music volume.
    /// </summary>
    /// <param name="volume">Volume.</param>
    public static void setMusicVolume(float volume)
    {
        SoundManager.setMusicVolume (volume);
    }
    
    /// <summary>
    /// Stops the music.
    /// </summary>
    public static void stopMusic()
    {
        SoundManager.stopMusic();
    }
    
    /// <summary>
    /// Pauses the music.
    /// </summary>
    public static void pauseMusic()
    {
        SoundManager.pauseMusic();
    }
    
    /// <summary>
    /// Resumes the music.
    /// </summary>
    public static void resumeMusic()
    {
        SoundManager.resumeMusic();
    }
    
    /// <summary>
    /// Ads only pause music; effects are left alone here.
    /// </summary>
    public static void playAds()
    {
        SoundManager.pauseMusic();
    }
    
    public static void stopAds()
    {
        SoundManager.resumeMusic();
    }
}

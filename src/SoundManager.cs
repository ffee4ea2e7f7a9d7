/*
 * Wraps the ClockStone AudioController for the game. OnInit instantiates the controller prefab
 * once, keeps it across scene loads and gives it the AudioListener. The config methods read the
 * stored switches and volumes and apply them to the Music and SFX categories, while the play,
 * pause and stop helpers forward to AudioController. Setting changes are written to storage only
 * and have no audible effect until configMusic, configSFX or configAll applies them.
 */
using ClockStone;
using FairyGUI;
using Object = UnityEngine.Object;

/// <summary>
/// 负责音乐和音效播放，外部模块切勿直接调用AudioController
/// </summary>
internal sealed class SoundManager : SingletonData<SoundManager>
{

#region 对游戏暴露的API

    /// <summary>
    /// getFileName appends this to build audio file names.
    /// </summary>
    public const string kAudioFileSuffix = "ogg";
    // 音乐开关用Switch键存
    public const string kGameMusicSwitch = "GameMusicSwitch";
    // 音乐音量用Value键存
    public const string kGameMusicVolume = "GameMusicVolume";
    // 音效开关用Switch键存
    public const string kGameSFXSwitch = "GameSFXSwitch";
    // 音效音量用Value键存
    public const string kGameSFXVolume = "GameSFXVolume";

    /// <summary>
    /// Defaults that UserDefaults.getCustomValue returns when no volume has been stored.
    /// </summary>
    public const float kDefaultMusicVolume = 1.0f;
    public const float kDefaultSFXVolume = 1.0f;

    /// <summary>
    /// AudioController category keys used by the volume, pause and stop calls.
    /// </summary>
    public const string CategoryMusic = "Music";
    public const string CategorySFX = "SFX";

    #region internal OnInit OnFinalize

    protected override void OnInit()
    {
        LogUtils.PropertyTestLog("Profile SoundManager OnInit ");
        // Creates the AudioController that the static helpers below call into, loading the prefab
        // as a Transform and instantiating its GameObject.
        var controller = SingletonData<FileUtils>.Instance.LoadFromFile<UnityEngine.Transform>("AudioController.prefab");
        LogUtils.PropertyTestLog("Profile SoundManager LoadFromFile ");
        var go = Object.Instantiate(controller).gameObject;
        LogUtils.PropertyTestLog("Profile SoundManager Instantiate ");
        go.hideFlags = UnityEngine.HideFlags.HideInHierarchy;
        go.SetActive(true);
        LogUtils.PropertyTestLog("Profile SoundManager SetActive ");

        // Keeping the controller object across scene loads lets music and the listener it carries
        // outlive scene changes.
        Object.DontDestroyOnLoad(go);

        go.AddComponent<UnityEngine.AudioListener>();
        LogUtils.PropertyTestLog("Profile SoundManager AddComponent GetCategory ");
    }

    #endregion

    #region 配置

    /// <summary>
    /// Applies both stored settings; call it after the controller exists and again whenever
    /// settings change.
    /// </summary>
    public void configAll()
    {
        configMusic();
        configSFX();
    }

    public static void configMusic()
    {
        // The stored switch means "on", so it is negated into a mute flag: switch true gives muted
        // false.
        setMusicMuted(!getMusicSwitchSetting());
        setMusicVolume(getMusicVolumeSetting());
    }

    public static void configSFX()
    {
        setSFXMuted(!getSFXSwitchSetting());
        setSFXVolume(getSFXVolumeSetting());
    }

    /// <summary>
    /// Applies only the stored on/off switches, not volumes, to an additional AudioController on
    /// go. Null objects, objects without the component and non-additional controllers are skipped.
    /// </summary>
    public static void configWithComponent(UnityEngine.GameObject go)
    {
        if (go == null)
        {
            return;
        }
        
        // 动态配置的控制器（如战斗）单独处理
        AudioController controller = go.GetComponent<AudioController>();
        if (controller == null) 
        {
            return;
        }
        if (!controller.isAdditionalAudioController)
        {
            return;
        }

        bool musicSwitchSetting = getMusicSwitchSetting();
        // musicEnabled takes the switch as is, while soundMuted takes its negation, so both follow
        // the rule that "on" means audible.
        controller.musicEnabled = musicSwitchSetting;
        bool soundSwitchSetting = getSFXSwitchSetting();
        controller.soundMuted = !soundSwitchSetting;
    }

    /// <summary>
    /// Example: "click" becomes "click.ogg".
    /// </summary>
    public string getFileName(string fileName)
    {
        return string.Format("{0}.{1}", fileName, kAudioFileSuffix);
    }
    #endregion



    #region 音乐方法

    public static void replayMusicAfterSetting(string audioId)
    {
        // Starts audioId only when nothing is currently playing as music, so music already running
        // is not restarted.
        if (!ObjectConvert.isNull(AudioController.GetCurrentMusic()))
        {
            return;
        }
        playMusic(audioId);
    }

    /// <summary>
    /// Length of the clip at the given subitem index; an out-of-range index throws instead of
    /// returning 0.
    /// </summary>
    public static float getAudioLength(string audioId, int index = 0)
    {
        return AudioController.GetAudioItem(audioId).subItems[index].Clip.length;
    }
    
    public static void setMusicMuted(bool muted)
    {
        AudioController.EnableMusic(!muted);
    }

    public static void setMusicVolume(float volume)
    {
        AudioController.SetCategoryVolume(CategoryMusic, volume);
    }

    // 开始音乐时应该先停了之前的BGM
    public static AudioObject playMusic(string audioId, float volume = 1.0f, float delay = 0)
    {
        AudioObject obj = AudioController.PlayMusic(audioId, volume, delay);
        // A null result from AudioController is returned as is, so callers must check it.
        if (obj == null)
        {
            return null;
        }
        // Logs every subitem clip each time music starts successfully.
        foreach (var item in obj.audioItem.subItems)
        {
            UnityEngine.Debug.Log("item.Clip: " + item.Clip);
        }
        return obj;
    }

    public static void pauseMusic()
    {
        AudioController.PauseMusic();
    }

    public static void resumeMusic()
    {
        AudioController.UnpauseMusic();
    }

    public static void stopMusic()
    {
        // Returns quietly when no AudioController instance exists, instead of touching the
        // singleton.
        if (!SingletonMonoBehaviour<AudioController>.DoesInstanceExist())
        {
            return;
        }
        AudioController.StopMusic();
    }

#endregion

#region 音效方法

    public static void setSFXMuted(bool muted)
    {
        AudioController.MuteSound(muted);
        // Also silences FairyGUI's UI sounds through Stage. This is set to plain 0 or 1, so the
        // SFX volume setting does not reach them.
        Stage.inst.soundVolume = muted ? 0f : 1f;
    }

    public static void setSFXVolume(float volume)
    {
        AudioController.SetCategoryVolume(CategorySFX, volume);
    }

    public static AudioObject playSFX(string audioId, float volume = 1.0f)
    {
        return AudioController.Play(audioId, volume);
    }

	public static void stopSFX(string audioId)
    {
        if (!SingletonMonoBehaviour<AudioController>.DoesInstanceExist())
        {
            return;
        }
        // Stops only this audio id, unlike the parameterless stopSFX, which stops the whole SFX
        // category.
        AudioController.Stop(audioId);
    }

    public static void pauseSFX()
    {
        AudioController.PauseCategory(CategorySFX);
    }

    public static void resumeSFX()
    {
        AudioController.UnpauseCategory(CategorySFX);
    }

    public static void stopSFX()
    {
        if (!SingletonMonoBehaviour<AudioController>.DoesInstanceExist())
        {
            return;
        }
        AudioController.StopCategory(CategorySFX);
    }

#endregion

#region 设置的存取

    public static bool getMusicSwitchSetting()
    {
        return SwitchUtils.getCustomSwitch(kGameMusicSwitch);
    }

    public static float getMusicVolumeSetting()
    {
        // ObjectConvert.toFloat turns the stored object into a float; with no stored value, the
        // 1.0 default is used.
        return ObjectConvert.toFloat(UserDefaults.getCustomValue(kGameMusicVolume, kDefaultMusicVolume));
    }

    public static bool getSFXSwitchSetting()
    {
        return SwitchUtils.getCustomSwitch(kGameSFXSwitch);
    }

    public static float getSFXVolumeSetting()
    {
        return ObjectConvert.toFloat(UserDefaults.getCustomValue(kGameSFXVolume, kDefaultSFXVolume));
    }

    /// <summary>
    /// The setters only persist values; call configMusic or configSFX afterwards to apply them.
    /// </summary>
    public static void setMusicSwitchSetting(bool value)
    {
        SwitchUtils.setCustomSwitch(value, kGameMusicSwitch);
    }

    public static void setMusicVolumeSetting(float volume)
    {
        UserDefaults.setCustomValue(volume, kGameMusicVolume);
    }

    public static void setSFXSwitchSetting(bool value)
    {
        SwitchUtils.setCustomSwitch(value, kGameSFXSwitch);
    }

    public static void setSFXVolumeSetting(float volume)
    {
        UserDefaults.setCustomValue(volume, kGameSFXVolume);
    }

#endregion

#endregion
}

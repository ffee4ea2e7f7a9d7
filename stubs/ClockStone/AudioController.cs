// Stand-in for ClockStone Audio Toolkit (audio device): AudioController, AudioObject, AudioItem, AudioSubItem and
// SingletonMonoBehaviour. Nothing sounds; the controller keeps what is playing, the music, the mute flags and the
// category volumes. The game's own ClockStone enums/interfaces stay in src/ClockStone.
using System.Collections.Generic;
using UnityEngine;

public abstract class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
    static T instance;

    /// <summary>The live instance; a hidden one that survives scene loads is made when there is none.</summary>
    public static T Instance
    {
        get
        {
            if (!DoesInstanceExist())
            {
                GameObject go = new GameObject(typeof(T).Name);
                DontDestroyOnLoad(go);
                instance = go.AddComponent<T>();
            }
            return instance;
        }
    }

    public static bool DoesInstanceExist()
    {
        if (instance == null) instance = FindObjectOfType<T>();
        return instance != null;
    }

    protected virtual void Awake()
    {
        if (instance == null) instance = this as T;
    }
}

public class AudioSubItem
{
    public AudioClip Clip;
}

public class AudioItem
{
    public string Name;
    public List<AudioSubItem> subItems = new List<AudioSubItem>();
}

public class AudioObject
{
    public string audioID;
    public string category;
    public float volume;
    public AudioItem audioItem;
    internal float startTime;
    internal bool playing = true, paused;

    public void Stop() { playing = false; AudioController.Instance.Forget(this); }
    public void Pause() { paused = true; }
    public void Unpause() { paused = false; }
}

public class AudioController : SingletonMonoBehaviour<AudioController>
{
    public bool isAdditionalAudioController;
    public bool musicEnabled = true;
    public bool soundMuted;
    /// <summary>Categories the music and sound effects are played in (as set up in the game's prefab).</summary>
    public string musicCategory = "Music", soundCategory = "SFX";
    readonly Dictionary<string, AudioItem> items = new Dictionary<string, AudioItem>();
    readonly Dictionary<string, float> categoryVolumes = new Dictionary<string, float>();
    readonly List<AudioObject> playing = new List<AudioObject>();
    AudioObject currentMusic;

    /// <summary>A sound effect ends once its clip's length has passed; the music plays until stopped.</summary>
    void Update()
    {
        foreach (AudioObject o in playing.ToArray())
        {
            AudioClip clip = o.audioItem.subItems[0].Clip;
            // A sound is dropped once its clip length has passed on the unscaled clock. Paused
            // time counts toward that length, and a null clip ends the sound on the next frame.
            if (o != currentMusic && !o.paused && Time.unscaledTime - o.startTime >= (clip != null ? clip.length : 0f)) o.Stop();
        }
    }

    internal void Forget(AudioObject obj)
    {
        playing.Remove(obj);
        if (currentMusic == obj) currentMusic = null;
    }

    public static AudioItem GetAudioItem(string audioID)
    {
        AudioController c = Instance;
        AudioItem item;
        if (!c.items.TryGetValue(audioID, out item))
        {
            item = new AudioItem { Name = audioID };
            // Unlike the library, which looks the id up in the controller's configured categories,
            // this stub makes an item on demand from a Resources clip at that path. The clip may
            // be null.
            item.subItems.Add(new AudioSubItem { Clip = Resources.Load<AudioClip>(audioID) });
            c.items[audioID] = item;
        }
        return item;
    }

    static AudioObject Start(string audioID, string category, float volume)
    {
        AudioObject obj = new AudioObject { audioID = audioID, category = category, volume = volume, audioItem = GetAudioItem(audioID), startTime = Time.unscaledTime };
        Instance.playing.Add(obj);
        return obj;
    }

    public static AudioObject PlayMusic(string audioID, float volume = 1f, float delay = 0f)
    {
        StopMusic();
        // The delay argument and musicEnabled are ignored here.
        AudioObject obj = Start(audioID, Instance.musicCategory, volume);
        Instance.currentMusic = obj;
        return obj;
    }

    public static AudioObject Play(string audioID, float volume = 1f)
    {
        if (Instance.soundMuted) return null;
        return Start(audioID, Instance.soundCategory, volume);
    }

    public static AudioObject GetCurrentMusic() { return Instance.currentMusic; }

    public static void StopMusic()
    {
        if (Instance.currentMusic != null) Instance.currentMusic.Stop();
    }

    public static void PauseMusic()
    {
        if (Instance.currentMusic != null) Instance.currentMusic.Pause();
    }

    public static void UnpauseMusic()
    {
        if (Instance.currentMusic != null) Instance.currentMusic.Unpause();
    }

    public static void EnableMusic(bool enabled) { Instance.musicEnabled = enabled; }

    public static void MuteSound(bool muted) { Instance.soundMuted = muted; }

    public static bool Stop(string audioID)
    {
        List<AudioObject> found = Instance.playing.FindAll(o => o.audioID == audioID);
        foreach (AudioObject o in found) o.Stop();
        return found.Count > 0;
    }

    /// <summary>
    /// Category volumes are only stored here; nothing reads them.
    /// </summary>
    public static void SetCategoryVolume(string name, float volume) { Instance.categoryVolumes[name] = volume; }

    public static void PauseCategory(string name) { Instance.playing.FindAll(o => o.category == name).ForEach(o => o.Pause()); }

    public static void UnpauseCategory(string name) { Instance.playing.FindAll(o => o.category == name).ForEach(o => o.Unpause()); }

    public static void StopCategory(string name) { Instance.playing.FindAll(o => o.category == name).ForEach(o => o.Stop()); }
}

/*
 * Plays music and sound effects by clip name. Awake reads the two on/off toggles and the master
 * volume from PlayerPrefs, writing defaults of 1, 1 and 0.5 on first run. Start builds the
 * name-to-clip dictionary from Resources/Audio and adds the pooled AudioSource components, so play
 * calls only work after Start has run. Each play call sets the source volume to toggle × volume ×
 * a per-call scale, so a toggle of 0 silences the sound without skipping it. A clip group queued
 * by PlayAudioGroup is stepped through by Update on the first background source.
 */
using System.Collections.Generic;
using UnityEngine;
using DefendStar;
public class AudioManager : MonoBehaviour
{
    public static AudioManager Instance;    //静态引用
    /// <summary>
    /// Holds the clips for the current group. PlayAudioGroup replaces it with the caller's list
    /// itself, so later changes the caller makes to that list affect playback.
    /// </summary>
    private List<AudioClip> audioGroup = new List<AudioClip>();
    /// <summary>
    /// These three counts give the number of sources Start creates for each pool: 5 background, 10
    /// effect and 1 loop. asnum also sets where EffectIndex wraps.
    /// </summary>
    int asnum = 10;
    int bgnum = 5;
    int loopAuNum = 1;
    /// <summary>
    /// This is the position in audioGroup that Update plays next.
    /// </summary>
    int playingIndex;   //播放的序列
    /// <summary>
    /// This stays true from PlayAudioGroup until StopAudioGroup, so the group repeats indefinitely.
    /// </summary>
    bool canPlayGroupAudio;  //可以播放组合音乐
    /// <summary>
    /// This is raised whenever the next group clip should be assigned and started on the next
    /// Update.
    /// </summary>
    bool canPlayAudio;     //可以播放音乐
    /// <summary>
    /// Toggles are 1 or 0 and are multiplied straight into source volumes.
    /// </summary>
    public int bgToggle;
    public int soundEffectToggle;
    /// <summary>
    /// Index of the effect source used most recently by PlayAudioEffect.
    /// </summary>
    public int EffectIndex;
    /// <summary>
    /// ChangeVolume caps this at 1 but sets no lower bound.
    /// </summary>
    public float volume;
    private Dictionary<string, AudioClip> _soundDictionary;      //存储字典路径
    public List<AudioSource> bgAudioSource;//组合声音
    public List<AudioSource> audioSourceEffects;
    /// <summary>
    /// This pool starts with no sources created here. PlaySpecalAudioEffect adds a new source each
    /// time every existing one is busy, and the pool never shrinks.
    /// </summary>
    public List<AudioSource> spAudioSourceEffects;
    public List<AudioSource> loopAudioEffects;
    void Awake()
    {
        //背景音乐开关初始化
        if (PlayerPrefs.HasKey("bgToggle"))
        {
            bgToggle = PlayerPrefs.GetInt("bgToggle");
        }
        else
        {
            PlayerPrefs.SetInt("bgToggle", 1);
            bgToggle = 1;
        }
        if (PlayerPrefs.HasKey("soundEffectToggle"))
        {
            soundEffectToggle = PlayerPrefs.GetInt("soundEffectToggle");
        }
        else
        {
            PlayerPrefs.SetInt("soundEffectToggle", 1);
            soundEffectToggle = 1;
        }
        if (PlayerPrefs.HasKey("volume"))
        {
            volume = PlayerPrefs.GetFloat("volume");
        }
        else
        {
            PlayerPrefs.SetFloat("volume", 0.5f);
            volume = 0.5f;
        }
        Instance = this;
        bgAudioSource = new List<AudioSource>();
        audioSourceEffects = new List<AudioSource>();
        loopAudioEffects = new List<AudioSource>();
    }
    void Start()
    {
        LoadAudio();

        AudioSource[] sources = GetComponents<AudioSource>();
        for (int i = 0; i < bgnum; i++)
        {
            AudioSource source = gameObject.AddComponent<AudioSource>();
            source.volume = this.volume;
            source.playOnAwake = false;
            source.loop = false;
            bgAudioSource.Add(source);
        }
        // The loop bounds are offset, but each loop only counts iterations. With bgnum 5, asnum 10
        // and loopAuNum 1 they create 5, 10 and 1 sources.
        for (int i = bgnum; i < asnum + bgnum; i++)
        {
            AudioSource source = gameObject.AddComponent<AudioSource>();
            source.volume = this.volume;
            source.playOnAwake = false;
            source.loop = false;
            audioSourceEffects.Add(source);
        }
        for (int i = asnum + bgnum; i < asnum + bgnum + loopAuNum; i++)
        {
            AudioSource source = gameObject.AddComponent<AudioSource>();
            source.volume = this.volume;
            source.playOnAwake = false;
            // Loop sources start with looping off. PlayTouchLoopAudioEffect switches it on when it
            // plays.
            source.loop = false;
            loopAudioEffects.Add(source);
        }
    }
    void Update()
    {
        #region 播放组合音乐
        // After the current clip stops, the index advances and wraps to 0 after 3, or sooner at
        // audioGroup.Count. At most four clips cycle: 6 clips give 0,1,2,3,0 and 2 clips give
        // 0,1,0.
        if (canPlayGroupAudio)
        {
            if (canPlayAudio)
            {
                bgAudioSource[0].clip = audioGroup[playingIndex];
                bgAudioSource[0].Play();
                canPlayAudio = false;
            }
            if (!bgAudioSource[0].isPlaying)
            {
                if (playingIndex >= 3)
                    playingIndex = 0;
                else
                    playingIndex++;
                if (playingIndex >= audioGroup.Count)
                    playingIndex = 0;
                canPlayAudio = true;
            }
        }
        #endregion
    }
    void LoadAudio()
    {
        _soundDictionary = new Dictionary<string, AudioClip>();
        // Dictionary.Add throws if two clips loaded here share a name.
        AudioClip[] acTemp = Resources.LoadAll<AudioClip>("Audio");
        foreach (AudioClip ac in acTemp)
        {
            _soundDictionary.Add(ac.name, ac);
        }
    }
    /// <summary>
    /// 背景音乐开关
    /// </summary>
    public void BGToggle(bool toggle)
    {
        // The setting is saved and applied to background sources at once. Turning it on restores
        // the plain master volume and drops any per-call scale.
        if (toggle)
        {
            PlayerPrefs.SetInt("bgToggle", 1);
            bgToggle = 1;
            foreach (var c in bgAudioSource)
                c.volume = this.volume;
        }
        else
        {
            PlayerPrefs.SetInt("bgToggle", 0);
            bgToggle = 0;
            foreach (var c in bgAudioSource)
                c.volume = 0;
        }
    }
    /// <summary>
    /// 音效开关
    /// </summary>
    public void SoundEffectToggle(bool toggle)
    {
        if (toggle)
        {
            PlayerPrefs.SetInt("soundEffectToggle", 1);
            soundEffectToggle = 1;
            foreach (var c in audioSourceEffects)
                c.volume = this.volume;
        }
        else
        {
            PlayerPrefs.SetInt("soundEffectToggle", 0);
            soundEffectToggle = 0;
            foreach (var c in audioSourceEffects)
                c.volume = 0;
        }
    }
    /// <summary>
    /// 改变音量大小
    /// </summary>
    public void ChangeVolume(float num)
    {
        if (num > 1)
        {
            num = 1;
        }
        // This is saved but not pushed to any source. Sources keep their old volume until
        // ChangeAudioValue or the next play call sets it.
        PlayerPrefs.SetFloat("volume", num);
        volume = num;

    }
    public AudioClip CheckClip(string name)
    {
        if (!_soundDictionary.ContainsKey(name))
            return null;
        return _soundDictionary[name];
    }
    /// <summary>
    /// 播放背景
    /// </summary>
    public void PlayBGAudio(string audioName, float c声音大小 = 1, float c声音播放速度 = 1)
    {
        // With background music switched off, nothing is started at all, unlike effects, which
        // play at volume 0.
        if (bgToggle == 1)
        {
            if (!_soundDictionary.ContainsKey(audioName))
            {
                return;
            }
            // Every background source is stopped first, so the loop below always picks source 0.
            // The track replaces any other background clip.
            foreach (var c in bgAudioSource)
                c.Stop();
            for (int i = 0; i < bgAudioSource.Count; i++)
            {
                if (!bgAudioSource[i].isPlaying)
                {
                    // bgToggle is 1 here, so this equals volume × scale. For example, volume 0.5
                    // with the scale of 2 used by GameController gives 1.0.
                    bgAudioSource[i].volume = bgToggle * volume * c声音大小;
                    bgAudioSource[i].pitch = c声音播放速度;
                    bgAudioSource[i].clip = _soundDictionary[audioName];
                    bgAudioSource[i].Play();

                    bgAudioSource[i].loop = true;
                    break;

                }
            }
        }
    }
    /// <summary>
    /// 停止播放背景
    /// </summary>
    public void StopBGAudio(string audioName)
    {
        if (bgToggle == 1)
        {
            if (!_soundDictionary.ContainsKey(audioName))
            {
                return;
            }
            for (int i = 0; i < bgAudioSource.Count; i++)
            {
                // Only sources whose current clip has this name are stopped.
                if (bgAudioSource[i] != null && bgAudioSource[i].clip != null && bgAudioSource[i].clip.name == audioName)
                    bgAudioSource[i].Stop();
            }
        }
    }
    /// <summary>
    /// 播放音效
    /// </summary>
    public void PlayAudioEffect(string audioEffectName, float c声音大小 = 1, float c声音播放速度 = 1, string cKey = "")
    {
        // Repeated calls with the same key are throttled. The first call seeds a timestamp 0.3 s
        // in the past so it passes the 0.2 s check. After that, calls within 0.2 s of the last
        // accepted one are dropped without updating the stamp. The dictionary belongs to
        // GameManager and is also used by PlaySpecalAudioEffect, so one key throttles both.
        if (cKey != "")
        {
            var cDic = GameManager.Instance.音效时间字典;
            if (!cDic.ContainsKey(cKey))
            {
                cDic.Add(cKey, Time.time - 0.3f);
            }
            if (Time.time - cDic[cKey] <= 0.2f)                  //时间相隔短于0.2秒就返回
            {
                return;
            }
            cDic[cKey] = Time.time;
        }

        if (!_soundDictionary.ContainsKey(audioEffectName))
        {
            return;
        }
        // The last idle source is found first, and the index then moves one past it, wrapping at
        // asnum. Last idle 4 gives source 5, and last idle 9 gives 0. If none are idle, the
        // previous index simply advances. The chosen source may be busy, and PlayOneShot layers
        // over whatever it is playing.
        for (int i = 0; i < audioSourceEffects.Count; i++)
        {
            if (!audioSourceEffects[i].isPlaying)
            {
                EffectIndex = i;
            }
        }
        if (EffectIndex < asnum - 1)
        {
            EffectIndex++;
        }
        else
        {
            EffectIndex = 0;
        }

        audioSourceEffects[EffectIndex].volume = soundEffectToggle * volume * c声音大小;
        audioSourceEffects[EffectIndex].pitch = c声音播放速度;
        audioSourceEffects[EffectIndex].PlayOneShot(_soundDictionary[audioEffectName]);

    }
    /// <summary>
    /// 播放音效
    /// </summary>
    public void PlaySpecalAudioEffect(string audioEffectName, float c声音大小 = 1, float c声音播放速度 = 1,string cKey = "")
    {
        if (cKey != "")
        {
            var cDic = GameManager.Instance.音效时间字典;
            if (!cDic.ContainsKey(cKey))
            {
                cDic.Add(cKey, Time.time - 0.3f);   
            }
            if (Time.time - cDic[cKey] <= 0.2f)                  //时间相隔短于0.2秒就返回
            {
                return;
            }
            cDic[cKey] = Time.time;
        }
        if (!_soundDictionary.ContainsKey(audioEffectName))
        {
            return;
        }
        // The first idle special source is reused. Otherwise a new AudioSource is added to the
        // GameObject and kept for later calls.
        if (spAudioSourceEffects.Count > 0)
        {
            for (int i = 0; i < spAudioSourceEffects.Count; i++)
            {
                if (!spAudioSourceEffects[i].isPlaying)
                {
                    spAudioSourceEffects[i].volume = soundEffectToggle * volume * c声音大小;
                    spAudioSourceEffects[i].pitch = c声音播放速度;
                    spAudioSourceEffects[i].PlayOneShot(_soundDictionary[audioEffectName]);
                    return;
                }
            }
        }
        AudioSource source = gameObject.AddComponent<AudioSource>();
        source.volume = soundEffectToggle * volume * c声音大小;
        source.loop = false;
        source.pitch = c声音播放速度;
        source.PlayOneShot(_soundDictionary[audioEffectName]);
        spAudioSourceEffects.Add(source);
    }
    /// <summary>
    /// 播放音效
    /// </summary>
    public void PlayAudioDieEffect(int cType)
    {
            // Plays 受击 at a tenth of the volume. Because the key is 受击, hits within 0.2 s of the
            // last accepted one make one sound.
            PlayAudioEffect("受击", 0.1f,1,"受击");
    }

    /// <summary>
    /// 组合音效 组合音效后先清除前一个组合
    /// </summary>
    public void PlayAudioGroup(List<AudioClip> clips, float c声音大小 = 1, float c声音播放速度 = 1)
    {
        // An empty list returns without stopping whatever is already playing.
        if (clips.Count <= 0)
        {
            return;
        }
        for (int i = 0; i < bgAudioSource.Count; i++)
        {
            bgAudioSource[i].Stop();
        }
        bgAudioSource[0].volume = bgToggle * volume * c声音大小;
        bgAudioSource[0].pitch = c声音播放速度;

        bgAudioSource[0].loop = false;
        audioGroup = clips;
        // From here Update assigns clip 0 to source 0 and plays it on the next frame.
        canPlayGroupAudio = true;
        canPlayAudio = true;
        playingIndex = 0;
    }
    public void StopAudioGroup()
    {
        canPlayGroupAudio = false;
        canPlayAudio = false;
        // This also stops a track started by PlayBGAudio, since both share these sources.
        for (int i = 0; i < bgAudioSource.Count; i++)
        {
            bgAudioSource[i].Stop();
        }
    }
    public void PlayTouchLoopAudioEffect(float c声音大小 = 1, float c声音播放速度 = 1)
    {
        if (!_soundDictionary.ContainsKey("点击_加点升级等"))
        {
            return;
        }
        loopAudioEffects[0].volume = soundEffectToggle * volume * c声音大小;
        loopAudioEffects[0].pitch = c声音播放速度;

        loopAudioEffects[0].clip = _soundDictionary["点击_加点升级等"];
        // Each call restarts the clip from the beginning.
        loopAudioEffects[0].Play();
        loopAudioEffects[0].loop = true;
    }
    public void StopTouchLoopAudioEffect()
    {
        // Only looping is switched off, so the current pass finishes before the sound stops.
        loopAudioEffects[0].loop = false;
    }
    /// <summary>
    /// Applies volume to every source, scaled by the toggles, so muted channels stay silent.
    /// </summary>
    public void ChangeAudioValue()
    {
        // Per-call scale factors are lost, and spAudioSourceEffects is left unchanged.
        foreach (var c in bgAudioSource)
        {
            c.volume = bgToggle * volume;
        }
        foreach(var c in audioSourceEffects)
        {
            c.volume = soundEffectToggle * volume;
        }
        foreach (var c in loopAudioEffects)
        {
            c.volume = soundEffectToggle * volume;
        }
    }

}

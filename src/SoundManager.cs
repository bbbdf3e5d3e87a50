/*
 * Central audio player built on three AudioSources: a looping music source, a looping environment
 * source, and a shared effects source for one-shots. Awake keeps the object across scene loads,
 * builds one enum-to-clip dictionary per sound group from the Inspector-assigned clips, and then
 * starts music. Every enum-based Play method looks its clip up in those dictionaries, so none of
 * them works before Awake has run. Music and environment requests replace the source's clip and
 * loop it, while effect requests overlap through PlayOneShot. Some clips skip the dictionaries and
 * are played straight from their fields by state-based or int-based entry points.
 */
using System.Collections.Generic;
using UnityEngine;

public class SoundManager : SingletonForScripts<SoundManager>
{
    /// <summary>
    /// NONE maps to a null clip, so passing it to PlayBGMSound stops the music rather than playing
    /// something.
    /// </summary>
    public enum BGM
    {
        NONE,
        MAIN_MENU,
        GAME_PLAY
    }

    public enum PlayerSound
    {
        NONE,
        PLAYER_RUN,
        PLAYER_JUMP,
        PLAYER_ATTACK,
        PLAYER_DEATH,
        PLAYER_HIT,
        PLAYER_EAT
    }

    public enum NPCSound
    {
        NONE
    }

    /// <summary>
    /// Like BGM, these loop on their own source, and NONE clears the clip and stops the loop.
    /// </summary>
    public enum EnvironmentSound
    {
        NONE,
        NIGHT_MODE,
        RAIN_MODE
    }

    public enum FollySound
    {
        NONE
    }

    /// <summary>
    /// These play as one-shots on the effects source, so several can overlap and none of them cuts
    /// off the music or the environment loop.
    /// </summary>
    public enum GameSound
    {
        NONE,
        LEVEL_SUCCESS,
        LEVEL_FAIL,
        BUTTON_CLICK,
        COLLECTIBLE,
        UPGRADE
    }

    /// <summary>
    /// AssignSoundReferences fills each dictionary with one key per member of its enum. A Get call
    /// with a key that has no entry, such as an int cast outside the enum, throws
    /// KeyNotFoundException.
    /// </summary>
    private Dictionary<BGM, AudioClip> bgmSounds;
    private Dictionary<PlayerSound, AudioClip> playerSounds;
    private Dictionary<NPCSound, AudioClip> npcSounds;
    private Dictionary<EnvironmentSound, AudioClip> envSounds;
    private Dictionary<FollySound, AudioClip> follySounds;
    private Dictionary<GameSound, AudioClip> gameSounds;

    /// <summary>
    /// The effects source is shared by every one-shot. MuteSFX silences it together with the
    /// environment source.
    /// </summary>
    [SerializeField] private AudioSource sfxAudioSource;
    [SerializeField] private AudioSource bgmAudioSource;
    [SerializeField] private AudioSource envAudioSource;

    [SerializeField] private AudioClip mainMenuMusic;
    [SerializeField] private AudioClip gameplayMusic;

    [SerializeField] private AudioClip NightMode;
    [SerializeField] private AudioClip RainMode;

    [SerializeField] private AudioClip playerRun;
    [SerializeField] private AudioClip playerJump;
    [SerializeField] private AudioClip playerAttack;
    [SerializeField] private AudioClip playerDeath;
    [SerializeField] private AudioClip playerHit;
    [SerializeField] private AudioClip playerEat;

    [SerializeField] private AudioClip levelSuccess;
    [SerializeField] private AudioClip levelFail;
    [SerializeField] private AudioClip buttonClick;
    [SerializeField] private AudioClip collectible;
    [SerializeField] private AudioClip upgrade;

    /// <summary>
    /// These clips are in no dictionary. PlaySound, TransformationSound, playPlayerSound and
    /// playOtherSound play them directly from these fields.
    /// </summary>
    [SerializeField] private AudioClip waterSplash;
    [SerializeField] private AudioClip thud;
    [SerializeField] private AudioClip transformation;
    [SerializeField] private AudioClip fireBallAttack;
    [SerializeField] private AudioClip fireBreathAttack;
    [SerializeField] private AudioClip bombExplosion;

    /// <summary>
    /// The police cars' siren source. The result screens mute it and clear its clip.
    /// </summary>
    public AudioSource policeCarAudioSource;

    /// <summary>
    /// Chooses the first music Awake starts: true gives main-menu music, false gives gameplay
    /// music.
    /// </summary>
    public bool isDualAudio = false;

    void Awake()
    {
        // Keeps the audio sources alive across scene loads, so a new scene does not restart the
        // music.
        DontDestroyOnLoad(gameObject);
        // Must run before the PlayBGMSound call below, because the dictionaries that call reads
        // stay null until they are built here.
        AssignSoundReferences();

        if (isDualAudio)
        {
            PlayBGMSound(BGM.MAIN_MENU);
        }
        else
        {
            PlayBGMSound(BGM.GAME_PLAY);
        }
    }

    /// <summary>
    /// Copies the current clip references into fresh dictionaries. A clip assigned to one of the
    /// fields afterwards is not seen until this runs again.
    /// </summary>
    private void AssignSoundReferences()
    {
        // BGM
        bgmSounds = new Dictionary<BGM, AudioClip>();
        // Dictionary.Add throws on a duplicate key, so each enum member is added exactly once.
        // NONE is stored with a null clip.
        bgmSounds.Add(BGM.NONE, null);
        bgmSounds.Add(BGM.MAIN_MENU, mainMenuMusic);
        bgmSounds.Add(BGM.GAME_PLAY, gameplayMusic);

        // Player
        playerSounds = new Dictionary<PlayerSound, AudioClip>();
        playerSounds.Add(PlayerSound.NONE, null);
        playerSounds.Add(PlayerSound.PLAYER_RUN, playerRun);
        playerSounds.Add(PlayerSound.PLAYER_JUMP, playerJump);
        playerSounds.Add(PlayerSound.PLAYER_ATTACK, playerAttack);
        playerSounds.Add(PlayerSound.PLAYER_DEATH, playerDeath);
        playerSounds.Add(PlayerSound.PLAYER_HIT, playerHit);
        playerSounds.Add(PlayerSound.PLAYER_EAT, playerEat);

        // NPC
        npcSounds = new Dictionary<NPCSound, AudioClip>();
        npcSounds.Add(NPCSound.NONE, null);

        // Environment
        envSounds = new Dictionary<EnvironmentSound, AudioClip>();
        envSounds.Add(EnvironmentSound.NONE, null);
        envSounds.Add(EnvironmentSound.NIGHT_MODE, NightMode);
        envSounds.Add(EnvironmentSound.RAIN_MODE, RainMode);

        // Folly
        follySounds = new Dictionary<FollySound, AudioClip>();
        follySounds.Add(FollySound.NONE, null);

        // Game
        gameSounds = new Dictionary<GameSound, AudioClip>();
        gameSounds.Add(GameSound.NONE, null);
        gameSounds.Add(GameSound.LEVEL_SUCCESS, levelSuccess);
        gameSounds.Add(GameSound.LEVEL_FAIL, levelFail);
        gameSounds.Add(GameSound.BUTTON_CLICK, buttonClick);
        gameSounds.Add(GameSound.COLLECTIBLE, collectible);
        gameSounds.Add(GameSound.UPGRADE, upgrade);
    }

    /// <summary>
    /// Only MENUSOUND and GAMEPLAYSOUND change the music. Any other state leaves the current track
    /// playing.
    /// </summary>
    public void SetStateBasedBGM(GameManager.SoundState soundState)
    {
        if (soundState.Equals(GameManager.SoundState.MENUSOUND))
        {
            PlayBGMSound(BGM.MAIN_MENU);
        }
        else if (soundState.Equals(GameManager.SoundState.GAMEPLAYSOUND))
        {
            PlayBGMSound(BGM.GAME_PLAY);
        }
    }

    public void PlayBGMSound(BGM sound)
    {
        AudioClip clip = GetBGMSound(sound);
        bgmAudioSource.clip = clip;
        // Looping is set on every call, so a clip on this source repeats until the next BGM
        // request stops or replaces it.
        bgmAudioSource.loop = true;
        // UnityEngine.Object converts to false for a null or destroyed clip. BGM.NONE or an
        // unassigned Inspector field therefore stops the music instead of starting a silent
        // source.
        if (bgmAudioSource.clip)
        {
            bgmAudioSource.Play();
        }
        else
        {
            bgmAudioSource.Stop();
        }
    }

    public void PlayPlayerSound(PlayerSound sound)
    {
        AudioClip clip = GetPlayerSound(sound);
        sfxAudioSource.PlayOneShot(clip);
    }

    public void PlayNPCSound(NPCSound sound)
    {
        AudioClip clip = GetNPCSound(sound);
        sfxAudioSource.PlayOneShot(clip);
    }

    public void PlayEnvironmentSound(EnvironmentSound sound)
    {
        AudioClip clip = GetEnvironmentSound(sound);
        // Assigning a new clip replaces whatever loop was running, and EnvironmentSound.NONE stops
        // the source through the else branch.
        envAudioSource.clip = clip;
        envAudioSource.loop = true;
        if (envAudioSource.clip)
        {
            envAudioSource.Play();
        }
        else
        {
            envAudioSource.Stop();
        }
    }

    public void PlayGameSound(GameSound sound)
    {
        AudioClip clip = GetGameSound(sound);
        sfxAudioSource.PlayOneShot(clip);
    }

    private AudioClip GetBGMSound(BGM requiredBGMSound)
    {
        return bgmSounds[requiredBGMSound];
    }

    private AudioClip GetPlayerSound(PlayerSound requiredPlayerSound)
    {
        return playerSounds[requiredPlayerSound];
    }

    private AudioClip GetNPCSound(NPCSound requiredNPCSound)
    {
        return npcSounds[requiredNPCSound];
    }

    private AudioClip GetEnvironmentSound(EnvironmentSound requiredEnvironmentSound)
    {
        return envSounds[requiredEnvironmentSound];
    }

    private AudioClip GetFollySound(FollySound requiredFollySound)
    {
        return follySounds[requiredFollySound];
    }

    private AudioClip GetGameSound(GameSound requiredGameSound)
    {
        return gameSounds[requiredGameSound];
    }

    /// <summary>
    /// Covers all three sources, because MuteSFX also mutes the environment loop.
    /// </summary>
    public void MuteAudio()
    {
        MuteSFX();
        MuteBGM();
    }

    public void UnMuteAudio()
    {
        UnMuteSFX();
        UnMuteBGM();
    }

    public void MuteSFX()
    {
        sfxAudioSource.mute = true;
        envAudioSource.mute = true;
    }

    public void MuteBGM()
    {
        bgmAudioSource.mute = true;
    }

    public void UnMuteSFX()
    {
        sfxAudioSource.mute = false;
        envAudioSource.mute = false;
    }

    public void UnMuteBGM()
    {
        bgmAudioSource.mute = false;
    }

    /// <summary>
    /// MuteMusic, UnMuteMusic, MuteSound and UnMuteSound only forward to the BGM and SFX mute
    /// methods.
    /// </summary>
    public void MuteMusic()
    {
        MuteBGM();
    }

    public void UnMuteMusic()
    {
        UnMuteBGM();
    }

    public void MuteSound()
    {
        MuteSFX();
    }

    public void UnMuteSound()
    {
        UnMuteSFX();
    }

    /// <summary>
    /// Mutes the music and the environment loop but leaves the effects source, so a result
    /// screen's one-shot is still heard.
    /// </summary>
    public void muteMusicExceptEffectSource()
    {
        bgmAudioSource.mute = true;
        envAudioSource.mute = true;
    }

    public void setGameLevelSounds(GameManager.SoundState soundState)
    {
        SetStateBasedBGM(soundState);
    }

    /// <summary>
    /// Plays the one-shot of GameManager's current SoundState. NONE, like any state without a
    /// clip, plays nothing.
    /// </summary>
    public void PlaySound()
    {
        // States not listed here, such as MENUSOUND or GAMEPLAYSOUND, play nothing. Music for
        // those states is changed through SetStateBasedBGM instead.
        switch (SingeltonBase<GameManager>.Instance.GetSoundState())
        {
            case GameManager.SoundState.BUTTONCLICKSOUND:
                PlayGameSound(GameSound.BUTTON_CLICK);
                break;
            case GameManager.SoundState.LEVELCOMPLETIONSOUND:
                PlayGameSound(GameSound.LEVEL_SUCCESS);
                break;
            case GameManager.SoundState.LEVELFAIL:
                PlayGameSound(GameSound.LEVEL_FAIL);
                break;
            case GameManager.SoundState.PLAYEREATSOUND:
                PlayPlayerSound(PlayerSound.PLAYER_EAT);
                break;
            // Water splash and thud go straight to the effects source from their fields and have
            // no GameSound entry.
            case GameManager.SoundState.WATERSPLASHSOUND:
                sfxAudioSource.PlayOneShot(waterSplash);
                break;
            case GameManager.SoundState.THUDSOUND:
                sfxAudioSource.PlayOneShot(thud);
                break;
        }
    }

    public void TransformationSound()
    {
        sfxAudioSource.PlayOneShot(transformation);
    }

    /// <summary>
    /// sound is a SoundManagerPlayer value.
    /// </summary>
    public void playPlayerSound(int sound)
    {
        // The int is compared with the enum's implicit values: FireBallAttackSound is 0 and
        // FireBreathAttackSound is 1. So playPlayerSound(1) plays fireBreathAttack, and any other
        // number plays nothing.
        if (sound == (int)SoundManagerPlayer.FireBallAttackSound)
        {
            sfxAudioSource.PlayOneShot(fireBallAttack);
        }
        else if (sound == (int)SoundManagerPlayer.FireBreathAttackSound)
        {
            sfxAudioSource.PlayOneShot(fireBreathAttack);
        }
    }

    /// <summary>
    /// sound is a SoundManagerOthers value.
    /// </summary>
    public void playOtherSound(int sound)
    {
        // Only 0, the value of BomExplosionSound, plays a sound. Every other number is ignored.
        if (sound == (int)SoundManagerOthers.BomExplosionSound)
        {
            sfxAudioSource.PlayOneShot(bombExplosion);
        }
    }
}

/// <summary>
/// Members take implicit values from 0 in declaration order. Callers of playPlayerSound pass these
/// as ints, so reordering or inserting members changes which clip a given number plays.
/// </summary>
public enum SoundManagerPlayer
{
    FireBallAttackSound,
    FireBreathAttackSound
}

/// <summary>
/// Its single member has the value 0, the only value playOtherSound acts on.
/// </summary>
public enum SoundManagerOthers
{
    BomExplosionSound
}

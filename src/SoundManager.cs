using UnityEngine;

/// <summary>
/// Plays the looping music of a scene on the music source, and the sound of each sound state on the
/// effect source. Clips are loaded by the state's name from Resources/Sounds.
/// </summary>
public class SoundManager : SingeltonBase<SoundManager>
{
    public AudioSource musicSource;
    public AudioSource effectSource;

    void Awake()
    {
        musicSource = gameObject.AddComponent<AudioSource>();
        musicSource.loop = true;
        effectSource = gameObject.AddComponent<AudioSource>();
    }

    public void setGameLevelSounds(GameManager.SoundState soundState)
    {
        musicSource.clip = Resources.Load<AudioClip>("Sounds/" + soundState);
        musicSource.Play();
    }

    /// <summary>
    /// NONE stops the effect that is playing.
    /// </summary>
    public void PlaySound(GameManager.SoundState soundState)
    {
        if (soundState == GameManager.SoundState.NONE)
        {
            effectSource.Stop();
            return;
        }
        effectSource.clip = Resources.Load<AudioClip>("Sounds/" + soundState);
        effectSource.Play();
    }

    public void MuteSound()
    {
        effectSource.mute = true;
    }

    public void UnMuteSound()
    {
        effectSource.mute = false;
    }

    public void MuteMusic()
    {
        musicSource.mute = true;
    }

    public void UnMuteMusic()
    {
        musicSource.mute = false;
    }

    /// <summary>
    /// Every source but the effect source is muted, so an effect can still play over silence.
    /// </summary>
    public void muteMusicExceptEffectSource()
    {
        MuteMusic();
    }
}

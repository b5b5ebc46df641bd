using UnityEngine;

public class SoundManager : ManagerBase {

    // for searching the pitchs https://en.wikipedia.org/wiki/Piano_key_frequencies
    public AudioClip crackSound;
    public AudioClip scaleSound;

    public AudioSource audioSource;

    public AudioClip gameMusic;

    public AudioSource musicSource;

    float semitoneRatio;

	public void Start () {
	// This ratio is one equal-tempered semitone, so n semitones give 2^(n/12); e.g. 12 double the
	// frequency.
	semitoneRatio = Mathf.Pow(2f, 1f / 12f);
    // start the game music
	PlayGameMusic();
	}

    public void PlayGameMusic()
    {
        // Loops the music at a low volume of 0.175.
        PlayMusic(gameMusic, true, 0.175f);
    }

    private void PlayMusic(AudioClip musicClip, bool isLooping, float volume)
    {
        // Stops any clip already playing before the new one is set.
        if (musicSource != null && musicSource.clip != null)
        {
            musicSource.Stop();
        }

        musicSource.clip = musicClip;
        musicSource.loop = isLooping;
        musicSource.volume = volume;
        musicSource.Play();
    }

    public void playCrackSound()
    {
        playSound(crackSound, 0.1f, 1);
    }

    // @Find here the pitch formula, interval * 12, https://en.wikipedia.org/wiki/Semitone
    public void playScaleSound(float semitones)
    {
       float pitch = Mathf.Pow(semitoneRatio, semitones);
       playSound(scaleSound, 0.1f, pitch);
    }

    public void playSound(AudioClip audioClip, float volume, float pitch)
    {
        // Stops whatever is playing first, so sounds from quick drops do not stack.
        if (audioSource != null)
        {
            audioSource.Stop();
        }

        // Pitch is set on the source, so it applies to the one-shot clip that is playing.
        audioSource.pitch = pitch;
        audioSource.volume = volume;
        audioSource.PlayOneShot(audioClip);
    }
}

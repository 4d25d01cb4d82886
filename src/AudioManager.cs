/*
 * Gives one long-lived AudioManager an AudioSource for each configured Sound, plays those sounds
 * by name, and sets each source's volume every frame from three static scales: general, music and
 * sfx. Awake reads the scales from PlayerPrefs, keeps the first instance across scene loads and
 * destroys any later copy before it adds sources. Update multiplies each Sound's own volume by the
 * scale for its category, and Start begins "MainMusic". A scale whose key was never saved reads as
 * 0, which mutes that category.
 */
using System;
using UnityEngine;


[System.Serializable]
public class Sound {

    public string name;

    public AudioClip clip;

    [Range (0f, 1f)]
    public float volume;
    [Range(.1f, 3f)]
    public float pitch;


    public bool loop;

    public bool music;

    public bool sfx;




    /// <summary>
    /// Filled in by AudioManager.Awake; it stays null until that runs.
    /// </summary>
    [HideInInspector]
    public AudioSource source;

	
}
public class AudioManager : MonoBehaviour {
    public static AudioManager instance;
    public static float soundsScale;
    public static float musicScale;
    public static float sfxScale;
    public Sound[] sounds;

    private void Awake()
    {
        soundsScale = PlayerPrefs.GetFloat("soundsScale");
        musicScale = PlayerPrefs.GetFloat("musicScale");
        sfxScale = PlayerPrefs.GetFloat("sfxScale");


        DontDestroyOnLoad(gameObject);
        // The copy-and-return path runs before the loop, so a duplicate manager never adds
        // AudioSources of its own.
        if (instance == null) instance = this;
        else
        {
            Destroy(gameObject);
            return;
        }

        foreach (Sound s in sounds)
        {
            s.source = gameObject.AddComponent<AudioSource>();
            s.source.clip = s.clip;
            s.source.pitch = s.pitch;
      

            s.source.loop = s.loop;

            
            
        }
        
    }
    private void Update()
    {
        foreach (Sound s in sounds)
        {
            // sfx is tested before music, so a Sound with both flags uses sfxScale, and a Sound
            // with neither uses soundsScale.
            if (s.sfx == true)
            {
                // Example: volume 0.8 with sfxScale 0.5 gives a source volume of 0.4.
                s.source.volume = s.volume * sfxScale;
            }
            else if(s.music == true)
            {
                s.source.volume = s.volume * musicScale;
            }
            else
            {
                 s.source.volume = s.volume * soundsScale;
            }
        }
    }
    private void Start()
    {
       
        Play("MainMusic");

        ChangeMusicScale(PlayerPrefs.GetFloat("musicScale"));
        ChangeSoundsScale(PlayerPrefs.GetFloat("soundsScale"));
        ChangeSfxScale(PlayerPrefs.GetFloat("sfxScale"));

        
       
     

}

    public void Play(string name)
    {
        // Matching is by exact, case-sensitive name, and the first match wins if two Sounds share
        // a name.
        Sound s = Array.Find(sounds, sound => sound.name == name);
        if (s == null)
        {
            Debug.LogWarning("Sound: " + name + " sa nenašiel!!!");
            return;
        }
        s.source.Play();   
    }
    public void PlayOnShot(string name,float scaleVolume = 1f)
    {
        Sound s = Array.Find(sounds, sound => sound.name == name);
        if (s == null)
        {
            Debug.LogWarning("Sound: " + name + " sa nenašiel!!!");
            return;
        }
        // PlayOneShot can overlap with a copy of the clip that is already playing, so rapid hits
        // stack instead of restarting the sound.
        s.source.PlayOneShot(s.source.clip,scaleVolume);
    }
        

    public static void ChangeMusicScale(float newValue)
    {
        musicScale = newValue;
    }
    public static void ChangeSoundsScale(float newValue)
    {
        soundsScale = newValue;
    }
    public static void ChangeSfxScale(float newValue)
    {
        sfxScale = newValue;
    }
}

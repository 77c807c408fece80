/*
 * Keeps one audio object alive across scene loads and plays named sounds from the sounds array.
 * Awake gives each Sound its own AudioSource with its clip and loop setting, routed to mixerGroup.
 * Play looks a Sound up by name, varies its volume and pitch at random, then starts it.
 */
using UnityEngine;
using UnityEngine.Audio;
using System;

public class AudioManager : MonoBehaviour
{
    public static AudioManager instance; //statyczny object nigdy nie bêdzie ujemny w obrêbie jednej sceny

    public AudioMixerGroup mixerGroup;

    public Sound[] sounds;

    private void Awake()
    {
        if (instance != null)
        {
            Destroy(gameObject);
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }

        foreach (Sound s in sounds)
        {
            s.source = gameObject.AddComponent<AudioSource>();
            s.source.clip = s.clip;
            s.source.loop = s.loop;
            s.source.outputAudioMixerGroup = mixerGroup;
        }
    }

    public void Play(string sound) //metoda przetwarzaj¹ca dŸwiêki
    {
        Sound s = Array.Find(sounds, item => item.name == sound);
        if(s == null)
        {
            Debug.LogWarning("Sound: " + sound + " not found!");
            return;
        }

        // The factor is 1 plus or minus half the variance, so volume 1 with variance 0.2 plays
        // somewhere between 0.9 and 1.1.
        s.source.volume = s.volume * (1f + UnityEngine.Random.Range(-s.volumeVariance / 2f, s.volumeVariance / 2f));//losowanie odchylenia wysokoœci i amplitundy d¿wiêkó
        s.source.pitch = s.pitch * (1f + UnityEngine.Random.Range(-s.pitchVariance / 2f, s.pitchVariance / 2f));

        s.source.Play();
    }

}

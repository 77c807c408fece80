using UnityEngine;

[System.Serializable]
public class Sound
{
    public string name;
    public AudioClip clip;
    public float volume = 1f;
    public float volumeVariance = 0.1f;//odchylenie glosnosci
    public float pitch = 1f;
    public float pitchVariance = 0.1f;//odchylenie wysokosci
    public bool loop;
    public AudioSource source;//tworzone przez AudioManager
}

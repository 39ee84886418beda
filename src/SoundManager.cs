using UnityEngine;

/// <summary>
/// Sits on the object tagged "Sound" beside its AudioSource and plays its clips by index.
/// </summary>
public class SoundManager : MonoBehaviour {
    public AudioClip[] clips;

    public void PlaySound(int index)
    {
        // Plays nothing while sound is off in the settings.
        if (Constant.GetSoundStatus())
        {
            AudioSource source = GetComponent<AudioSource>();
            source.clip = clips[index];
            source.Play();
        }
    }
}

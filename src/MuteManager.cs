/*
 * Toggles music by stopping or playing its source and sound by disabling or enabling its source,
 * showing the matching mute icon while off.
 */
using UnityEngine;
using UnityEngine.UI;

public class MuteManager : MonoBehaviour
{
    [SerializeField] GameObject musicMute;
    [SerializeField] GameObject soundMute;
    public void activeMusic(AudioSource audioSource)
    {
        if (audioSource.isPlaying)
        {
            musicMute.SetActive(true);
            audioSource.Stop();

        }
        else
        {
            musicMute.SetActive(false);
            audioSource.Play();
        }
    }


    public void activeSound(AudioSource audioSource)
    {

        if (audioSource.enabled)
        {
            soundMute.SetActive(true);
            // Disabling the component, not Stop, keeps it silent for any later Play call until it
            // is enabled again.
            audioSource.enabled = !audioSource.enabled;

        }
        else
        {
            soundMute.SetActive(false);
            audioSource.enabled = !audioSource.enabled;
        }
    }



}

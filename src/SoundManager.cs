/*
 * Applies saved music and effect volumes at start and stores them in PlayerPrefs whenever a slider
 * moves. Both AudioSources are found by the tags SE and BM, so objects with those tags must exist
 * when Start runs. The slider callbacks write to the same keys that Start reads.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundManager : MonoBehaviour
{
   
    private AudioSource soundEffect;
    private AudioSource backgroundMusic;
    [SerializeField] private Slider sliderBackgroundMusic;
    [SerializeField] private Slider sliderSoundEffect;
    [SerializeField] private AudioClip[] backgroundMusics;
    _PlayerData palyerData;

    void Start()
    {
        palyerData = _PlayerData.instance;
         soundEffect = GameObject.FindGameObjectWithTag("SE").GetComponent<AudioSource>();
        backgroundMusic = GameObject.FindGameObjectWithTag("BM").GetComponent<AudioSource>();

        // Volumes that were never saved default to 0.75; these key strings must match the setters
        // below exactly, including case.
        backgroundMusic.volume = PlayerPrefs.GetFloat("BackgroundMusicVolume", 0.75f);
        soundEffect.volume= PlayerPrefs.GetFloat("soundEffectVolume", 0.75f);

        sliderBackgroundMusic.value=PlayerPrefs.GetFloat("BackgroundMusicVolume", 0.75f);
        sliderSoundEffect.value = PlayerPrefs.GetFloat("soundEffectVolume", 0.75f);
    }

    void Update()
    {
       
    }

    public void cheangeBackgroundMusicValue(Slider backgroundMusicSlider)
    {
        backgroundMusic.volume = backgroundMusicSlider.value;
        PlayerPrefs.SetFloat("BackgroundMusicVolume", backgroundMusicSlider.value);
    }
    public void cheangeSoundEffectValue(Slider soundEffectSlider)
    {
        soundEffect.volume = soundEffectSlider.value;
        PlayerPrefs.SetFloat("soundEffectVolume", soundEffectSlider.value);
    }
}

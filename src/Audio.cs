/*
 * Keeps two shared volume levels, one for music and one for effects, in static fields. Each frame
 * it copies the matching level onto this object's AudioSource, chosen by type. The step methods
 * move a level by 0.05 within 0 to 1 and push the result to its slider. The Update methods copy a
 * slider's value back, so buttons and sliders stay in step.
 */
using UnityEngine;
using UnityEngine.UI;

public class Audio : MonoBehaviour
{
    public Type type;
    /// <summary>
    /// Static, so every Audio component reads the same levels and they survive scene loads; the
    /// values here are only the starting levels.
    /// </summary>
    public static float bgmVolume = 0.05f;
    public static float sfxVolume = 0.5f;
    private float volumeStep = 0.05f;
    public Slider bgmSlider;
    public Slider sfxSlider;

    public enum Type
    {
        bgm, sfx
    }

    void Start()
    {
        bgmSlider.value = bgmVolume;
        sfxSlider.value = sfxVolume;
    }

    // Update is called once per frame
    void Update()
    {
        // Applied every frame, so a level changed through any Audio instance reaches every source
        // of that type within a frame.
        if (type == Type.bgm)
        {
            GetComponent<AudioSource>().volume = bgmVolume;
        }

        else if(type == Type.sfx)
        {
            GetComponent<AudioSource>().volume = sfxVolume;
        }
    }

    public void IncreaseBGM()
    {
        Debug.Log("ORIGINAL VOLUME: " + bgmVolume);
        // Clamped at the top: from 0.98, 0.98 + 0.05 = 1.03 exceeds 1, so the level becomes
        // exactly 1.0.
        float temp = bgmVolume + volumeStep;
        if (temp > 1.0f)
        {
            bgmVolume = 1.0f;
        }

        else
        {
            bgmVolume = temp;
        }
        bgmSlider.value = bgmVolume;
        Debug.Log("NEW VOLUME: " + bgmVolume);
    }

    public void DecreaseBGM()
    {
        Debug.Log("ORIGINAL VOLUME: " + bgmVolume);
        // Clamped at the bottom the same way: from 0.03 the result would be -0.02, so the level
        // becomes 0.
        float temp = bgmVolume - volumeStep;
        if (temp < 0f)
        {
            Audio.bgmVolume = 0f;
        }

        else
        {
            Audio.bgmVolume = temp;
        }

        bgmSlider.value = bgmVolume;
        Debug.Log("NEW VOLUME: " + bgmVolume);
    }

    public void UpdateBGM()
    {
        // Setting bgmSlider.value in the step methods can raise the slider's change event; if this
        // method is wired to that event, it writes back the same value.
        bgmVolume = bgmSlider.value;
    }

    public void IncreaseSFX()
    {
        Debug.Log("ORIGINAL VOLUME: " + sfxVolume);
        float temp = sfxVolume + volumeStep;
        if (temp > 1.0f)
        {
            sfxVolume = 1.0f;
        }

        else
        {
            sfxVolume = temp;
        }
        sfxSlider.value = sfxVolume;
        Debug.Log("NEW VOLUME: " + sfxVolume);
    }

    public void DecreaseSFX()
    {
        Debug.Log("ORIGINAL VOLUME: " + sfxVolume);
        float temp = sfxVolume - volumeStep;
        if (temp < 0f)
        {
            Audio.sfxVolume = 0.0f;
        }

        else
        {
            Audio.sfxVolume = temp;
        }
        sfxSlider.value = sfxVolume;
        Debug.Log("NEW VOLUME: " + sfxVolume);
    }

    public void UpdateSFX()
    {
        sfxVolume = sfxSlider.value;
    }
}

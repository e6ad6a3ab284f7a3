/*
 * Toggles the display's lightsOff flag with a switch sound and reloads the current wall's sprite.
 * For wall 2, it loads Sprites/LightsOff/LoWall2 with the lights off and Sprites/Wall2 with them
 * on.
 */
using UnityEngine;

public class LightSwitch : MonoBehaviour, IInteractable
{
    private AudioSource soundEffect;

    void Start()
    {
        soundEffect = GameObject.Find("SoundEffect").GetComponent<AudioSource>();
    }

    public void Interact(DisplayImage currentDisplay)
    {
        soundEffect.clip = Resources.Load<AudioClip>("Audio/LightSwitch");
        soundEffect.Play();
        currentDisplay.lightsOff = !currentDisplay.lightsOff;
        string path = "Sprites/";
        if (currentDisplay.lightsOff) path += "LightsOff/Lo";
        path += "Wall" + currentDisplay.CurrentWall.ToString();
        currentDisplay.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(path);
    }
}

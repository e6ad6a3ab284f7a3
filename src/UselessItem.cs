/*
 * Each interaction toggles the hidden sprite's visibility, plays a light-switch sound and reports
 * that nothing happened. The message and sound source are assigned in the inspector rather than
 * looked up.
 */
using UnityEngine;

public class UselessItem : MonoBehaviour, IInteractable
{
    public DisplayMessage displayMessage;
    public AudioSource soundEffect;
    private SpriteRenderer sprite;
    // Start is called before the first frame update
    void Start()
    {
        sprite = GetComponent<SpriteRenderer>();
        sprite.enabled = false;
    }

    public void Interact(DisplayImage currentDisplay) {
        sprite.enabled = !(sprite.enabled);
        displayMessage.Display("Nothing happened");
        soundEffect.clip = Resources.Load<AudioClip>("Audio/LightSwitch");
        soundEffect.Play();
    }
}

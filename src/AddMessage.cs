/*
 * Shows a fixed text when the object is clicked, through the DisplayMessage object found by name
 * at Start. If the object's parent is named Window and a sound source is set, it first plays a
 * glass-tap clip.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class AddMessage : MonoBehaviour, IInteractable
{
    public string message;
    public AudioSource soundEffect;
    private DisplayMessage displayMessage;

    void Start()
    {
        displayMessage = GameObject.Find("DisplayMessage").GetComponent<DisplayMessage>();
    }
    public void Interact(DisplayImage currentDisplay)
    {
        if (transform.parent.gameObject.name == "Window" && soundEffect)
        {
            soundEffect.clip = Resources.Load<AudioClip>("Audio/GlassTap");
            soundEffect.Play();
        }

        displayMessage.Display(message);
    }
}

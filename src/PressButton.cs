/*
 * Treats the object's name as the key label: Enter verifies the code, Back removes a digit, and
 * any other name is parsed as a digit and added, with a click sound on each press.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PressButton : MonoBehaviour, IInteractable
{
    public GameObject inputDisplay;
    public int max;
    private AudioSource soundEffect;
    // Start is called before the first frame update
    void Start()
    {
        soundEffect = GameObject.Find("SoundEffect").GetComponent<AudioSource>();
    }

    public void Interact(DisplayImage currentDisplay) {
        soundEffect.clip = Resources.Load<AudioClip>("Audio/KeypadPress");
        soundEffect.Play();
        int numDigits = inputDisplay.GetComponent<KeypadDisplay>().CurrentDigit;
        if(this.name == "Enter") {
            inputDisplay.GetComponent<KeypadDisplay>().Verify();
        }
        else if(this.name == "Back") {
            inputDisplay.GetComponent<KeypadDisplay>().Remove();
        }
        else {
            inputDisplay.GetComponent<KeypadDisplay>().Add(int.Parse(this.name));
            // numDigits was read before the add, so with max 4 the fourth digit arrives while it
            // is 3 and triggers verification automatically.
            if(numDigits == max - 1)
            {
                inputDisplay.GetComponent<KeypadDisplay>().Verify();
            }
        }
    }
}

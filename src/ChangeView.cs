/*
 * Switches the main display to a close-up sprite when clicked, either freely or only while a named
 * inventory item is selected; with the item, a flashlight sound plays first. Otherwise it shows a
 * message that depends on whether the selected slot holds some other item or nothing. The
 * inventory, message display and sound source are found by object name at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeView : MonoBehaviour, IInteractable
{
    public string spriteName;
    public string itemName;
    private Inventory inventory;
    private DisplayMessage displayMessage;
    private AudioSource soundEffect;

    void Start()
    {
        inventory = GameObject.Find("Inventory").GetComponent<Inventory>();
        displayMessage = GameObject.Find("DisplayMessage").GetComponent<DisplayMessage>();
        soundEffect = GameObject.Find("SoundEffect").GetComponent<AudioSource>();
    }

    public void Interact(DisplayImage currentDisplay)
    {
        bool activate = false;

        // An empty itemName means no item is needed and the view always opens.
        if (itemName == string.Empty)
        {
            activate = true;
        }

        else if (inventory.currSelectedSlot && (inventory.currSelectedSlot.transform.GetChild(0).GetComponent<Image>().sprite).name == itemName)
        {
            soundEffect.clip = Resources.Load<AudioClip>("Audio/Flashlight");
            soundEffect.Play();
            activate = true;
        }

        if (activate)
        {
            currentDisplay.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/" + spriteName);
            currentDisplay.currentState = DisplayImage.State.VIEW;
        }

        else if(inventory.currSelectedSlot && (inventory.currSelectedSlot.transform.GetChild(0).GetComponent<Image>().sprite).name != "EmptySlot")
        {
            // Only a selected slot holding some other item gives this message; no selection or an
            // empty slot falls through to the darkness message.
            displayMessage.Display("Nothing happened");
        }

        else
        {
            displayMessage.Display("I can't see anything, it's too dark");
        }
    }
}

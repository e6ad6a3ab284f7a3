/*
 * A door that needs a named item once. Selecting that item and clicking starts an unlock sequence
 * that plays a sound and consumes the item; after a second it switches the display to the door's
 * sprite in VIEW state. Once unlocked, later clicks go straight to that view with no item.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class Door : MonoBehaviour, IInteractable
{
    public string spriteName;
    public string unlockItem;
    private Inventory inventory;
    private bool unlocked;
    private DisplayMessage displayMessage;
    private AudioSource soundEffect;

    void Start()
    {
        unlocked = false;
        inventory = GameObject.Find("Inventory").GetComponent<Inventory>();
        displayMessage = GameObject.Find("DisplayMessage").GetComponent<DisplayMessage>();
        soundEffect = GameObject.Find("SoundEffect").GetComponent<AudioSource>();
    }
    public void Interact(DisplayImage currentDisplay)
    {
        if(unlocked) display(currentDisplay);
        else if (inventory.currSelectedSlot && (inventory.currSelectedSlot.transform.GetChild(0).GetComponent<Image>().sprite).name == unlockItem)
        {
            StartCoroutine(Unlock(currentDisplay));
        }
        else
        {
            displayMessage.Display("I need a key to unlock it");
        }
    }

    IEnumerator Unlock(DisplayImage currentDisplay)
    {
        // Input stays blocked for the one-second wait, so no other click can act on the slot or
        // the display mid-sequence.
        Interactor.acceptInput = false;
        soundEffect.clip = Resources.Load<AudioClip>("Audio/DoorUnlock");
        soundEffect.Play();
        // Set before the wait, so the door already counts as unlocked while the delay runs.
        unlocked = true;
        // Resets the slot's own image colour to opaque white before the item sprite is cleared.
        inventory.currSelectedSlot.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        inventory.DeleteItem(inventory.currSelectedSlot);
        yield return new WaitForSeconds(1f);
        display(currentDisplay);
        Interactor.acceptInput = true;
    }

    void display(DisplayImage currentDisplay)
    {
        currentDisplay.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/" + spriteName);
        currentDisplay.currentState = DisplayImage.State.VIEW;
    }
}

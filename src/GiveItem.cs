/*
 * Trades a required inventory item for a new one. When the selected slot holds requiredItem, the
 * first free slot gets itemName's sprite and itemType, a message announces it and the required
 * item is removed. After a trade, clicks without the required item report nothing left; before
 * one, the hint depends on whether this object is named PilotRoomKey.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GiveItem : MonoBehaviour, IInteractable
{
    public string itemName;
    public Slot.ItemType itemType;
    public string requiredItem;
    private Inventory inventory;
    private GameObject slots;
    private DisplayMessage displayMessage;
    /// <summary>
    /// Set only after a successful trade, and read only to choose the message for later clicks.
    /// </summary>
    private bool interacted;

    void Start()
    {
        inventory = GameObject.Find("Inventory").GetComponent<Inventory>();
        slots = GameObject.Find("Slots");
        displayMessage = GameObject.Find("DisplayMessage").GetComponent<DisplayMessage>();
        interacted = false;
    }
    public void Interact(DisplayImage currentDisplay)
    {
        Debug.Log("GIVE ITEM SCRIPT");

        if (inventory.currSelectedSlot && (inventory.currSelectedSlot.transform.GetChild(0).GetComponent<Image>().sprite).name == requiredItem)
        {
            // Uses the first slot whose sprite is EmptySlot; if none is free, nothing happens and
            // the required item stays.
            foreach (Transform child in slots.transform)
            {
                Debug.Log("ADDING ITEM TO INVENTORY");
                // Free slots are recognised by sprite name, which Inventory sets to EmptySlot at
                // start and on deletion.
                if ((child.transform.GetChild(0).GetComponent<Image>().sprite).name == "EmptySlot")
                {
                    child.transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("Inventory/" + itemName);
                    child.GetComponent<Slot>().AssignType(itemType);
                    displayMessage.Display("I got a " + itemName + "!");
                    inventory.currSelectedSlot.GetComponent<Image>().color = new Color(1, 1, 1, 1);
                    // The selected slot holds requiredItem rather than EmptySlot, so it can't be
                    // the slot just filled, and deleting it clears only the spent item.
                    inventory.DeleteItem(inventory.currSelectedSlot);
                    interacted = true;
                    break;
                }
            }
        }

        else if(interacted)
        {
            displayMessage.Display("Nothing to find here");
        }

        else
        {
            // The hint is chosen by this object's name, so renaming the PilotRoomKey object
            // changes which message appears.
            if (gameObject.name == "PilotRoomKey")
                displayMessage.Display("I need to find a glove first");

            else
                displayMessage.Display("Theres something in there but I can't reach");
        }
    }
}
